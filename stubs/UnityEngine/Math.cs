// Stand-in for the Unity engine (no registry serves it): the vector, rotation and colour types
// that src/ uses, with Unity's left-handed axes (forward is +z, a positive x angle looks down).
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public static Vector2 zero => default;

        public static Vector2 operator *(Vector2 a, float d) => new Vector2 { x = a.x * d, y = a.y * d };
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0f, 0f, 1f);
        /// <summary>
        /// Here magnitude is internal, while Unity's Vector3.magnitude is public.
        /// </summary>
        internal float magnitude => MathF.Sqrt(Dot(this, this));
        /// <summary>
        /// A zero vector gives NaN components here, unlike Unity, which returns the zero vector
        /// when a vector is too small to normalize.
        /// </summary>
        internal Vector3 normalized => this / magnitude;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(u, v) * 2f;
            return v + t * q.w + Vector3.Cross(u, t);
        }

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        /// <summary>Degrees about z, then x, then y, as Unity applies them.</summary>
        public static Quaternion Euler(Vector3 euler) => Axis(0f, 1f, 0f, euler.y) * Axis(1f, 0f, 0f, euler.x) * Axis(0f, 0f, 1f, euler.z);

        /// <summary>Looks along forward with the world's up kept up.</summary>
        public static Quaternion LookRotation(Vector3 forward) => Euler(new Vector3(
            -MathF.Atan2(forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z)) * 180f / MathF.PI,
            MathF.Atan2(forward.x, forward.z) * 180f / MathF.PI, 0f));

        static Quaternion Axis(float x, float y, float z, float degrees)
        {
            float s = MathF.Sin(degrees * MathF.PI / 360f);
            return new Quaternion(x * s, y * s, z * s, MathF.Cos(degrees * MathF.PI / 360f));
        }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;

        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color red => new Color { r = 1f, a = 1f };
    }
}
