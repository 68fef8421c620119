// A plain stand-in for the Unity engine, which can't be had here and is not rebuilt. It holds only the
// members that the scripts in src/ and the start (example/Program.cs) call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public static readonly Vector2 zero = new Vector2();

        public float x;
        public float y;

        public float magnitude
        {
            get
            {
                return (float)Math.Sqrt(x * x + y * y);
            }
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3
    {
        public static readonly Vector3 zero = new Vector3();

        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        /// <summary>
        /// Scales this vector to length 1, or sets it to zero when its length is about 0.
        /// </summary>
        public void Normalize()
        {
            float length = (float)Math.Sqrt(x * x + y * y + z * z);
            this = length > 1E-05f ? new Vector3(x / length, y / length, z / length) : zero;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp(t, 0, 1);
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }

    public static class Input
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// The host's part: sets what GetAxis reads for that axis, as a held or released key would.
        /// </summary>
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        public static float GetAxis(string axisName)
        {
            axes.TryGetValue(axisName, out float value);
            return value;
        }
    }

    public static class Time
    {
        public static readonly float deltaTime = 0.02f;
    }

    public static class Screen
    {
        public static bool showCursor = true;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class Transform
    {
        public Vector3 position { get; set; }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get
            {
                return gameObject.transform;
            }
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Collider2D : Component
    {
    }

    public class GameObject
    {
        private static readonly List<GameObject> made = new List<GameObject>();

        private readonly List<Component> components = new List<Component>();

        public string name;
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            made.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(component => component is T);
        }

        /// <summary>
        /// Calls the method of that name, public or not, on each component that has one, passing value
        /// when the method takes an argument.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
                }
            }
        }

        /// <summary>
        /// Every GameObject made with that tag, in the order made.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return made.FindAll(gameObject => gameObject.tag == tag).ToArray();
        }
    }
}
