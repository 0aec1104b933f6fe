// Part of the plain stand-in for the Unity engine: colours and renderers, the console, the
// keyboard and the frame clock (both set by the host), and the inspector's attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;
    }

    public class Material
    {
        public Color color;
    }

    public class MeshRenderer : Component
    {
        public Material material { get; } = new Material();
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public enum KeyCode
    {
        Space,
        A,
        D,
        E,
        Q,
        S,
        W,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return heldKeys.Contains(key);
        }

        /// <summary>
        /// Not Unity's own: the host holds a key down, or lets it go, as a keyboard would.
        /// </summary>
        public static void HoldKey(KeyCode key, bool held)
        {
            if (held)
                heldKeys.Add(key);
            else
                heldKeys.Remove(key);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Seconds since the last frame, set by the host before it sends Update.
        /// </summary>
        public static float deltaTime;
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    public class TooltipAttribute : PropertyAttribute
    {
        public readonly string tooltip;

        public TooltipAttribute(string tooltip)
        {
            this.tooltip = tooltip;
        }
    }

    public class RangeAttribute : PropertyAttribute
    {
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }

    public class HideInInspector : Attribute
    {
    }
}
