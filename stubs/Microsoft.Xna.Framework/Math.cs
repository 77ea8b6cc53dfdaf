// Stand-in for XNA 4.0's math types (Microsoft.Xna.Framework), which are not served for .NET
// Framework. They do their real math, in XNA's conventions: row vectors, right-handed
// coordinates, matrices multiplied left to right.
using System;

namespace Microsoft.Xna.Framework
{
    public static class MathHelper
    {
        public const float Pi = (float)Math.PI;
        public const float PiOver2 = (float)(Math.PI / 2);
        public const float TwoPi = (float)(Math.PI * 2);
    }

    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y) { X = x; Y = y; }

        public float Length() { return (float)Math.Sqrt(X * X + Y * Y); }
    }

    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

        public static Vector3 Zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 One { get { return new Vector3(1, 1, 1); } }
        public static Vector3 Up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 Down { get { return new Vector3(0, -1, 0); } }

        public float Length() { return (float)Math.Sqrt(Dot(this, this)); }

        public static Vector3 Normalize(Vector3 v) { return v / v.Length(); }

        public static float Dot(Vector3 a, Vector3 b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static Vector3 operator -(Vector3 v) { return new Vector3(-v.X, -v.Y, -v.Z); }
        public static Vector3 operator *(Vector3 v, float s) { return new Vector3(v.X * s, v.Y * s, v.Z * s); }
        public static Vector3 operator *(float s, Vector3 v) { return v * s; }
        public static Vector3 operator /(Vector3 v, float s) { return new Vector3(v.X / s, v.Y / s, v.Z / s); }
    }

    public struct Quaternion
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Quaternion(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }

        public static Quaternion Identity { get { return new Quaternion(0, 0, 0, 1); } }

        public void Normalize()
        {
            float len = (float)Math.Sqrt(X * X + Y * Y + Z * Z + W * W);
            X /= len; Y /= len; Z /= len; W /= len;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.X * b.W + b.X * a.W + (a.Y * b.Z - a.Z * b.Y),
                a.Y * b.W + b.Y * a.W + (a.Z * b.X - a.X * b.Z),
                a.Z * b.W + b.Z * a.W + (a.X * b.Y - a.Y * b.X),
                a.W * b.W - (a.X * b.X + a.Y * b.Y + a.Z * b.Z));
        }
    }

    public struct Matrix
    {
        public float M11, M12, M13, M14;
        public float M21, M22, M23, M24;
        public float M31, M32, M33, M34;
        public float M41, M42, M43, M44;

        public static Matrix Identity
        {
            get { return new Matrix { M11 = 1, M22 = 1, M33 = 1, M44 = 1 }; }
        }

        public static Matrix CreateTranslation(float x, float y, float z)
        {
            Matrix m = Identity;
            m.M41 = x; m.M42 = y; m.M43 = z;
            return m;
        }

        public static Matrix CreateTranslation(Vector3 position)
        {
            return CreateTranslation(position.X, position.Y, position.Z);
        }

        public static Matrix CreateScale(float scale)
        {
            return new Matrix { M11 = scale, M22 = scale, M33 = scale, M44 = 1 };
        }

        public static Matrix CreateFromQuaternion(Quaternion q)
        {
            return new Matrix
            {
                M11 = 1 - 2 * (q.Y * q.Y + q.Z * q.Z), M12 = 2 * (q.X * q.Y + q.Z * q.W), M13 = 2 * (q.X * q.Z - q.Y * q.W),
                M21 = 2 * (q.X * q.Y - q.Z * q.W), M22 = 1 - 2 * (q.X * q.X + q.Z * q.Z), M23 = 2 * (q.Y * q.Z + q.X * q.W),
                M31 = 2 * (q.X * q.Z + q.Y * q.W), M32 = 2 * (q.Y * q.Z - q.X * q.W), M33 = 1 - 2 * (q.X * q.X + q.Y * q.Y),
                M44 = 1
            };
        }

        /// <summary>
        /// Yaw turns about Y, pitch about X, roll about Z.
        /// </summary>
        public static Matrix CreateFromYawPitchRoll(float yaw, float pitch, float roll)
        {
            double sy = Math.Sin(yaw / 2), cy = Math.Cos(yaw / 2);
            double sp = Math.Sin(pitch / 2), cp = Math.Cos(pitch / 2);
            double sr = Math.Sin(roll / 2), cr = Math.Cos(roll / 2);
            return CreateFromQuaternion(new Quaternion(
                (float)(cy * sp * cr + sy * cp * sr),
                (float)(sy * cp * cr - cy * sp * sr),
                (float)(cy * cp * sr - sy * sp * cr),
                (float)(cy * cp * cr + sy * sp * sr)));
        }

        public static Matrix CreateLookAt(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
        {
            Vector3 z = Vector3.Normalize(cameraPosition - cameraTarget);
            Vector3 x = Vector3.Normalize(Vector3.Cross(cameraUpVector, z));
            Vector3 y = Vector3.Cross(z, x);
            return new Matrix
            {
                M11 = x.X, M12 = y.X, M13 = z.X,
                M21 = x.Y, M22 = y.Y, M23 = z.Y,
                M31 = x.Z, M32 = y.Z, M33 = z.Z,
                M41 = -Vector3.Dot(x, cameraPosition), M42 = -Vector3.Dot(y, cameraPosition), M43 = -Vector3.Dot(z, cameraPosition),
                M44 = 1
            };
        }

        public static Matrix CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float nearPlaneDistance, float farPlaneDistance)
        {
            // No argument is checked here. A field of view outside 0 to pi, or near and far planes
            // that are not positive with near below far, give a skewed or infinite matrix, whereas
            // XNA throws ArgumentOutOfRangeException.
            float yScale = (float)(1 / Math.Tan(fieldOfView / 2));
            return new Matrix
            {
                M11 = yScale / aspectRatio,
                M22 = yScale,
                M33 = farPlaneDistance / (nearPlaneDistance - farPlaneDistance),
                M34 = -1,
                M43 = nearPlaneDistance * farPlaneDistance / (nearPlaneDistance - farPlaneDistance)
            };
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            float[] x = a.ToArray(), y = b.ToArray(), r = new float[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i * 4 + j] += x[i * 4 + k] * y[k * 4 + j];
            return new Matrix
            {
                M11 = r[0], M12 = r[1], M13 = r[2], M14 = r[3],
                M21 = r[4], M22 = r[5], M23 = r[6], M24 = r[7],
                M31 = r[8], M32 = r[9], M33 = r[10], M34 = r[11],
                M41 = r[12], M42 = r[13], M43 = r[14], M44 = r[15]
            };
        }

        private float[] ToArray()
        {
            return new[] { M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44 };
        }
    }

    public struct BoundingBox
    {
        public Vector3 Min;
        public Vector3 Max;

        public BoundingBox(Vector3 min, Vector3 max) { Min = min; Max = max; }

        public static BoundingBox CreateMerged(BoundingBox a, BoundingBox b)
        {
            return new BoundingBox(
                new Vector3(Math.Min(a.Min.X, b.Min.X), Math.Min(a.Min.Y, b.Min.Y), Math.Min(a.Min.Z, b.Min.Z)),
                new Vector3(Math.Max(a.Max.X, b.Max.X), Math.Max(a.Max.Y, b.Max.Y), Math.Max(a.Max.Z, b.Max.Z)));
        }
    }

    public struct Color
    {
        public byte R, G, B, A;

        public Color(float r, float g, float b, float a)
        {
            R = ToByte(r); G = ToByte(g); B = ToByte(b); A = ToByte(a);
        }

        private static byte ToByte(float v) { return (byte)Math.Round(Math.Max(0, Math.Min(1, v)) * 255); }

        public static Color Black { get { return new Color(0, 0, 0, 1); } }
        public static Color White { get { return new Color(1, 1, 1, 1); } }
        public static Color Red { get { return new Color(1, 0, 0, 1); } }
        public static Color Green { get { return new Color(0, 128 / 255f, 0, 1); } }
        public static Color Yellow { get { return new Color(1, 1, 0, 1); } }

        public Vector3 ToVector3() { return new Vector3(R / 255f, G / 255f, B / 255f); }
    }
}
