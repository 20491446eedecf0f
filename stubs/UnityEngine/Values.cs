// Stand-in for the Unity engine (vectors, rotations, colours, maths, random numbers): a plain
// replacement that runs the game here.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 one => new Vector3(1f, 1f, 1f);
        public static Vector3 up => new Vector3(0f, 1f, 0f);
        public static Vector3 forward => new Vector3(0f, 0f, 1f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        internal static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    [Serializable]
    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        /// <summary>
        /// Turns z degrees about Z, then x about X, then y about Y.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) => Axis(0f, 1f, 0f, y) * Axis(1f, 0f, 0f, x) * Axis(0f, 0f, 1f, z);

        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

        private static Quaternion Axis(float x, float y, float z, float degrees)
        {
            float half = degrees * MathF.PI / 360f, sin = MathF.Sin(half);
            return new Quaternion(x * sin, y * sin, z * sin, MathF.Cos(half));
        }

        /// <summary>
        /// The angles that Euler turns back into this rotation, each in [0, 360).
        /// </summary>
        public Vector3 eulerAngles => new Vector3(
            Degrees(MathF.Asin(Math.Clamp(2f * (w * x - y * z), -1f, 1f))),
            Degrees(MathF.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y))),
            Degrees(MathF.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z))));

        private static float Degrees(float radians)
        {
            float degrees = radians * 180f / MathF.PI;
            return degrees < 0f ? degrees + 360f : degrees;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var axis = new Vector3(q.x, q.y, q.z);
            var t = Vector3.Cross(axis, v) * 2f;
            return v + t * q.w + Vector3.Cross(axis, t);
        }

        internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
    }

    [Serializable]
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color clear => new Color(0f, 0f, 0f, 0f);
        public static Color white => new Color(1f, 1f, 1f, 1f);
        public static Color green => new Color(0f, 1f, 0f, 1f);
        public static Color red => new Color(1f, 0f, 0f, 1f);

        public static Color operator /(Color c, float d) => new Color(c.r / d, c.g / d, c.b / d, c.a / d);

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Min(float a, float b) => Math.Min(a, b);
        public static float Max(float a, float b) => Math.Max(a, b);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Clamp01(float value) => Clamp(value, 0f, 1f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

        public static float SmoothStep(float from, float to, float t)
        {
            t = Clamp01(t);
            t = -2f * t * t * t + 3f * t * t;
            return to * t + from * (1f - t);
        }

        /// <summary>
        /// The shortest turn from current to target, in [-180, 180].
        /// </summary>
        public static float DeltaAngle(float current, float target)
        {
            float delta = (target - current) % 360f;
            if (delta < 0f)
                delta += 360f;
            return delta > 180f ? delta - 360f : delta;
        }
    }

    public static class Random
    {
        private static System.Random _random = new System.Random();

        /// <summary>
        /// A seed gives the sequence of System.Random, so the numbers drawn after InitState differ
        /// from those Unity gives for the same seed.
        /// </summary>
        public static void InitState(int seed) => _random = new System.Random(seed);

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)_random.NextDouble() * (maxInclusive - minInclusive);
    }
}
