// Stand-in for the Unity engine's math types (Vector2, Vector3, Quaternion, Color, Mathf, Random):
// only the members that the game's scripts and the other stand-ins use. Quaternion keeps its Euler
// angles, which is all that the scripts set and read.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;
        public static Vector2 zero = new Vector2(0, 0);

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
        /// <summary>
        /// zero, one and the Color constants are writable static fields here, unlike Unity's
        /// read-only properties, so assigning to one changes it for every later use.
        /// </summary>
        public static Vector3 zero = new Vector3(0, 0, 0);
        public static Vector3 one = new Vector3(1, 1, 1);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Mathf.Clamp01(t);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        /// <summary>
        /// The default struct holds zero Euler angles, so it serves as identity here, unlike Unity,
        /// where a default Quaternion has all four components zero and is not the identity.
        /// </summary>
        public static Quaternion identity = new Quaternion();

        public static Quaternion Euler(Vector3 euler)
        {
            return new Quaternion { eulerAngles = euler };
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;
        public static Color white = new Color(1, 1, 1, 1);
        public static Color red = new Color(1, 0, 0, 1);
        public static Color green = new Color(0, 1, 0, 1);
        public static Color yellow = new Color(1, 0.92f, 0.016f, 1);
        public static Color cyan = new Color(0, 1, 1, 1);

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color Lerp(Color from, Color to, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Min(float a, float b) { return Math.Min(a, b); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        public static float Clamp01(float f) { return Math.Clamp(f, 0, 1); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>An int from min up to, but not including, max.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}
