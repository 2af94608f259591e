/*
 * Holds an integer range with inclusive bounds and draws random values from it using Unity's
 * random generator; PickWrapped first reads negative bounds as offsets back from a given end
 * value.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Galnefen
{
    [Serializable]
    public class IntRange
    {
        public int min;
        public int max;
        
        public IntRange(int mi, int ma)
        {
            min = Mathf.Min(mi, ma);
            max = Mathf.Max(mi, ma);
        }

        /// <summary>
        /// Counts steps rather than values, so 2..5 gives 3 even though Pick can return 4 different
        /// values.
        /// </summary>
        public int length { get { return max - min; } }
        
        public int Pick()
        {
            if (max < min)
            {
                Debug.LogError($"Trying to pick from invalid random range (min:{min} max:{max})! Did you mean to use PickWrapped()?");
            }
            // The int overload of Random.Range excludes its upper bound, so adding 1 makes max
            // reachable: 2..5 yields 2, 3, 4 or 5.
            return Random.Range(min, max + 1);
        }
        
        public int PickWrapped(int maxValue)
        {
            int min = this.min;
            if (this.min < 0)
            {
                // With maxValue 10 and min -2, the lower bound becomes 8.
                min = maxValue + this.min;
            }     
            int max = this.max;
            if (this.max < 0)
            {
                max = maxValue + this.max;
            }
            return Random.Range(min, max + 1);
        }

        public IntRange Copy()
        {
            return (IntRange)MemberwiseClone();
        }
    }
}
