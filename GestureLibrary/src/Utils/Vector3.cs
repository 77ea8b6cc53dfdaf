/*
 * Supplies 3D vector arithmetic for joint places: componentwise add, subtract, scale and divide,
 * plus length, normalizing, distance and linear blending built on those operators.
 */
using System;

namespace GestureLibrary.Utils
{
    /// <summary>
    /// The library's own 3D vector: mutable fields, so callers can assign X, Y and Z in place.
    /// </summary>
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x; Y = y; Z = z;
        }

        public static Vector3 Zero { get { return new Vector3(0, 0, 0); } }

        public float Length()
        {
            return (float)Math.Sqrt(X * X + Y * Y + Z * Z);
        }

        /// <summary>
        /// A zero vector divides 0 by 0, giving NaN components.
        /// </summary>
        public static Vector3 Normalize(Vector3 v)
        {
            return v / v.Length();
        }

        /// <summary>
        /// The length of a - b; for example, (1,2,2) and the origin give 3.
        /// </summary>
        public static void Distance(ref Vector3 a, ref Vector3 b, out float result)
        {
            result = (a - b).Length();
        }

        /// <summary>
        /// Not clamped: a=(0,0,0), b=(2,4,6) and amount 0.5 give (1,2,3); amounts beyond 0..1
        /// extrapolate past a or b.
        /// </summary>
        public static void Lerp(ref Vector3 a, ref Vector3 b, float amount, out Vector3 result)
        {
            result = a + (b - a) * amount;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static Vector3 operator *(Vector3 v, float s) { return new Vector3(v.X * s, v.Y * s, v.Z * s); }
        public static Vector3 operator *(float s, Vector3 v) { return v * s; }
        public static Vector3 operator /(Vector3 v, float s) { return new Vector3(v.X / s, v.Y / s, v.Z / s); }
    }
}
