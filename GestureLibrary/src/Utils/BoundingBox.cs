using System;
using System.Collections.Generic;

namespace GestureLibrary.Utils
{
    /// <summary>
    /// Axis-aligned box; the default box has Min and Max at the origin.
    /// </summary>
    public struct BoundingBox
    {
        public Vector3 Min;
        public Vector3 Max;

        public BoundingBox(Vector3 min, Vector3 max)
        {
            Min = min; Max = max;
        }

        /// <summary>
        /// The smallest box holding every point; no points give the default box.
        /// </summary>
        public static BoundingBox CreateFromPoints(IEnumerable<Vector3> points)
        {
            bool first = true;
            BoundingBox box = new BoundingBox();
            foreach (Vector3 p in points)
            {
                if (first)
                {
                    box.Min = box.Max = p;
                    first = false;
                    continue;
                }
                box.Min = new Vector3(Math.Min(box.Min.X, p.X), Math.Min(box.Min.Y, p.Y), Math.Min(box.Min.Z, p.Z));
                box.Max = new Vector3(Math.Max(box.Max.X, p.X), Math.Max(box.Max.Y, p.Y), Math.Max(box.Max.Z, p.Z));
            }
            return box;
        }
    }
}
