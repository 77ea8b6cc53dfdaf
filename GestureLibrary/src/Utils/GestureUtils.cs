/*
 * Finds the centre of the axis-aligned box around joint positions taken from every mark, either
 * from all joints or only from those flagged in _seatJoints. The centre is the midpoint of the
 * box's Max and Min on each axis.
 */
using System.Collections.Generic;

using GestureLibrary.Api;

namespace GestureLibrary.Utils
{
    public static class GestureUtils
    {
        /// <summary>
        /// Indexed by a joint's position in mark.Joints, not by its type. Of the 20 entries,
        /// indices 2 to 11 are true; an index of 20 or more throws IndexOutOfRangeException.
        /// </summary>
        public static bool[] _seatJoints ={false,false,true,true,true,true,true,true,true,true,true,true,false,false,false,false,false,false,false,false};

        public static bool IsJointsSeat(int jointIndex)
        {
            return _seatJoints[jointIndex];
        }        
        public static Vector3 CalkCenterArrayPoints(IMark[] marks, bool seat)
        {
            if (marks.Length <= 0)
                return Vector3.Zero;

            List<Vector3> points = new List<Vector3>(1000);
            foreach (IMark mark in marks)
            {
                IJoint[] joints = mark.Joints;
                int len = joints.Length;
                for (int i = 0; i < len; i++)
                {
                    if (seat)
                    {
                        if (IsJointsSeat(i))
                            points.Add(joints[i].Place);
                    }
                    else
                        points.Add(joints[i].Place);
                }
            }

            BoundingBox bound=BoundingBox.CreateFromPoints(points);

            return new Vector3(Middle(bound.Max.X,bound.Min.X),Middle(bound.Max.Y,bound.Min.Y),Middle(bound.Max.Z,bound.Min.Z));
        }
        public static Vector3 CalkCenterArrayPoints(List<IMark> marks, bool seat)
        {
           return CalkCenterArrayPoints(marks.ToArray(),seat);
        }

        /// <summary>
        /// Returns the value halfway between the two, for example a=10, b=4 gives 4 + 3 = 7.
        /// </summary>
        public static float Middle(float a, float b)
        {
            return b + ((a - b) / 2);
        }
    }
}
