/*
 * Static helpers that project 3D points onto the XY or XZ plane and turn them into planar lengths
 * and direction angles in degrees. Segment directions go through CalkAngle2d, which yields values
 * in [0, 360). MidleAngle and DeltaAngle then average or subtract such angles, with special
 * handling when the pair straddles the 0/360 boundary. No state is shared between calls.
 */
using System;

namespace GestureLibrary.Utils {
    public static class VectorUtils {

        /// <summary>
        /// Builds the point at distance dist in direction angle, with the angle in degrees measured
        /// from +X; for example, dist 4 and angle 90 give about (0, 4).
        /// </summary>
        public static Vector2 CreatePoint(float dist, float angle) {
            double rRad = MathHelper.ToRadians(angle);
            float x1 = dist * (float)Math.Cos(rRad);
            float y1 = dist * (float)Math.Sin(rRad);
            return new Vector2(x1, y1);
        }
        public enum Axis { XY, XZ };
        

        /// <summary>
        /// Any axis value other than XY keeps Z in place of Y.
        /// </summary>
        public static Vector2 Vector3ToVector2(Vector3 point, VectorUtils.Axis axis) {
            if (axis == VectorUtils.Axis.XY)
                return new Vector2(point.X, point.Y);
            return new Vector2(point.X, point.Z);
        }
        /// <summary>
        /// Sums the planar segment lengths along the polyline, so arrays with fewer than two points
        /// give 0.
        /// </summary>
        public static float CalkLenByAxis(Vector3[] points,VectorUtils.Axis axis) {
            float len = 0;
            for (int i = 0; i < points.Length - 1; i++) {
                Vector2 pt1 = Vector3ToVector2(points[i], axis);
                Vector2 pt2 = Vector3ToVector2(points[i + 1], axis);
                Vector2 dim = pt2 - pt1;
                len += dim.Length();
            }
            return len;
        }
        public static void Circle() {
            for (int i = 0; i < 13; i++) {
                int angle = 31 * i;
                Vector2 pt = CreatePoint(4f, angle);
                float angl = CalkAngle2d(pt);
            }
        }



        // ===================== Utils ==================================

        public static float MidleAngle(float a1, float a2) {
            float q1 = Math.Max(a1, a2);
            float q2 = Math.Min(a1, a2);

            // Wrap case: half the gap across 0 is added to the larger angle; for example, 350 and
            // 30 give a gap of 40, so 350 + 20 = 370, which wraps to 10, while 315 and 45 give 360
            // rather than 0.
            if (q1 > 270 && q2 < 90)      //  если углы находятся вокруг границы 0-360 (315 и 45)
            {
                float deltaangle360 = 360 - q1;
                float deltaangle = q2 + deltaangle360;
                deltaangle *= 0.5f;
                q1 += deltaangle;
                if (q1 > 360)
                    q1 -= 360;
                return q1;
            }
            else
                return (q1 + q2) * 0.5f;
        }

        /// <summary>
        /// Unsigned gap between two angles, e.g. 300 and 10 wrap to 70, while 200 and 10 give 190
        /// because 200 is not above 270.
        /// </summary>
        public static float DeltaAngle(float a1, float a2) {
            float q1 = Math.Max(a1, a2);
            float q2 = Math.Min(a1, a2);

            if (q1 > 270 && q2 < 90)      //  если углы находятся вокруг границы 0-360 (315 и 45)
            {
                float deltaangle360 = 360 - q1;
                float deltaangle = q2 + deltaangle360;
                return deltaangle;
            }
            else
                return q1 - q2;
        }


        /// <summary>
        /// Folds from 0, averaging the running value with each element from start up to end
        /// (exclusive), so later elements weigh more; for example, {90, 270} gives 45 and then
        /// 157.5, not an arithmetic mean.
        /// </summary>
        public static float Midle(float[] data, int start, int end) {
            float angl = 0;
            for (int i = start; i < end; i++)
                angl = VectorUtils.MidleAngle(data[i], angl);
            return angl;
        }

        /// <summary>
        /// Same fold over the whole array; an empty array returns 0.
        /// </summary>
        public static float Midle(float[] data) {
            float angl = 0;
            for (int i = 0; i < data.Length; i++)
                angl = VectorUtils.MidleAngle(data[i], angl);
            return angl;
        }


        /// <summary>
        /// Direction from pointsA[i] to pointsB[i] for each index, so pointsB must be at least as
        /// long as pointsA.
        /// </summary>
        public static float[] calk2dAngle(Vector3[] pointsA, Vector3[] pointsB, VectorUtils.Axis axis) {
            int count = pointsA.Length;
            float[] result = new float[count];
            for (int i = 0; i < count; i++) {
                Vector2 vect0 = VectorUtils.Vector3ToVector2(pointsA[i], axis);
                Vector2 vect1 = VectorUtils.Vector3ToVector2(pointsB[i], axis);
                Vector2 vect = vect1 - vect0;
                result[i] = CalkAngle2d(vect);
            }
            return result;
        }

        /// <summary>
        /// n points give n - 1 segment angles; with an empty array the length is -1 and the
        /// allocation throws.
        /// </summary>
        public static float[] calk2dAngle(Vector3[] points, VectorUtils.Axis axis) {
            int count = points.Length - 1;
            float[] result = new float[count];
            for (int i = 0; i < count; i++) {
                Vector2 vect0 = VectorUtils.Vector3ToVector2(points[i], axis);
                Vector2 vect1 = VectorUtils.Vector3ToVector2(points[i + 1], axis);
                Vector2 vect = vect1 - vect0;
                result[i] = CalkAngle2d(vect);
            }
            return result;
        }


        /// <summary>
        /// Both points are projected first, so the result is a planar direction in [0, 360).
        /// </summary>
        public static float calk3dAngle(Vector3 ptStart, Vector3 ptEnd, VectorUtils.Axis axis) {
                Vector2 vect0 = VectorUtils.Vector3ToVector2(ptStart, axis);
                Vector2 vect1 = VectorUtils.Vector3ToVector2(ptEnd, axis);
                return CalkAngle2d(vect1 - vect0);
        }



        /// <summary>
        /// Same polyline length as CalkLenByAxis, and 0 for fewer than two points.
        /// </summary>
        public static float calk2dLen(Vector3[] points, VectorUtils.Axis axis) {
            int count = points.Length - 1;
            float len = 0;
            for (int i = 0; i < count; i++) {
                Vector2 vect0 = VectorUtils.Vector3ToVector2(points[i], axis);
                Vector2 vect1 = VectorUtils.Vector3ToVector2(points[i + 1], axis);
                Vector2 vect = vect1 - vect0;
                len += vect.Length();
            }
            return len;
        }


        /// <summary>
        /// Normalizes the vector, then takes acos of X, which only spans 0 to 180 degrees, so the
        /// lower half-plane is handled by a flip.
        /// </summary>
        public static float CalkAngle2d(Vector2 v) {
            v = Vector2.Normalize(v);
            bool flip = false;
            // Negating both components rotates the vector by 180 degrees into the upper half; for
            // example, (0, -1) becomes (0, 1), acos gives 90, and adding 180 yields 270.
            if (v.Y < 0) {
                v.Y = v.Y * -1;
                v.X = v.X * -1;
                flip = true;
            }

            double rRad = Math.Acos(v.X);
            float result = MathHelper.ToDegrees((float)rRad);
            if (flip)
                result += 180;
            return result;
        }


    }
}
