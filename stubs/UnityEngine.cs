/*
 * Stand-in for the Unity engine, which these machines lack: only the members that src/ and its
 * example and tests call, doing just enough for the library's code to run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Mathf
    {
        public static int Min(int a, int b) => Math.Min(a, b);
        public static int Max(int a, int b) => Math.Max(a, b);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>From min up to but not including max; min when max is not above it.</summary>
        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine($"Error: {message}");
        public static void LogWarning(object message) => Console.Error.WriteLine($"Warning: {message}");
    }

    public struct LayerMask
    {
        int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class GameObject
    {
        readonly List<Component> components = new List<Component>();
        public int layer;
        public readonly Transform transform;

        public GameObject(string name)
        {
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        internal T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform parent) => parent.children.Add(this);

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }
}
