using System;

namespace GestureLibrary.Utils
{
    /// <summary>
    /// The library's own 2D vector, for angles in a projection plane.
    /// </summary>
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x; Y = y;
        }

        public float Length()
        {
            return (float)Math.Sqrt(X * X + Y * Y);
        }

        public static Vector2 Normalize(Vector2 v)
        {
            float len = v.Length();
            return new Vector2(v.X / len, v.Y / len);
        }

        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.X - b.X, a.Y - b.Y); }
    }
}
