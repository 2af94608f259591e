/*
 * Extension helpers used across the game: text formatting, delegate invocation, in-place list
 * operations that return the same list for chaining, layer-mask tests and child component lookup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Galnefen
{
    public static class VoExtensions
    {
        /// <summary>
        /// Upper-cases the text and turns each space into a line break, so "game over" becomes
        /// "GAME\nOVER".
        /// </summary>
        public static string Yell(this string str) => str.ToUpper().Replace(" ", "\n");

        public static void WarningInvoke(this Action action)
        {
            // An action with no subscribers is null, so this logs a warning instead of the call
            // throwing.
            if (action is null)
            {
                Debug.LogWarning("action has no listeners");
                return;
            }
            action();
        }

        public static List<T> Shuffle<T>(this List<T> list)
        {
            int i = list.Count;
            // Walks from the last index down, swapping each slot with one at or below it, and
            // shuffles the list in place.
            while (i > 1)
            {
                i--;
                int swapIndex = UnityEngine.Random.Range(0, i + 1);
                T val = list[swapIndex];
                list[swapIndex] = list[i];
                list[i] = val;
            }
            return list;
        }

        public static List<T> AddRangeNoRepeats<T>(this List<T> list, List<T> otherList)
        {
            foreach (var item in otherList)
            {
                // Uses default equality, and because list grows as it goes, a value repeated
                // inside otherList is added only once.
                if (!list.Contains(item))
                {
                    list.Add(item);
                }
            }
            return list;
        }
        
        ///!!WARNING Beware - this does mutate the source list
        public static List<T> Splice<T>(this List<T> list, int index, int howManyToRemove, params T[] itemsToAdd)
        {
            list.RemoveRange(index, howManyToRemove);
            // For [a,b,c,d], Splice(1, 2, x) removes b and c, then inserts x, giving [a,x,d].
            if(itemsToAdd.Length > 0) list.InsertRange(index, itemsToAdd);
            return list;
        }

        /// <summary>
        /// ORing the layer's bit into the mask changes nothing only when that bit is already set:
        /// mask 5 includes layer 2 but not layer 1.
        /// </summary>
        public static bool ContainsLayer(this LayerMask layermask, int layer) => layermask == (layermask | (1 << layer));

        public static bool ContainsObject(this LayerMask layermask, GameObject gameObject) => ContainsLayer(layermask, gameObject.layer);

        public static T[] GetComponentsInDirectChildren<T>(this MonoBehaviour behaviour) where T : MonoBehaviour
        {
            var list = new List<T>();
            // Enumerating a Transform yields only its immediate children, and GetComponent takes
            // at most one T from each.
            foreach (Transform child in behaviour.transform)
            {
                T childComponent = child.GetComponent<T>();
                if (childComponent != null)
                {
                    list.Add(childComponent);
                }
            }
            return list.ToArray();
        }
    }
}
