using GestureLibrary.Api;
using GestureLibrary.Impl;

namespace Tests
{
    /// <summary>
    /// Builds marks for the tests: every joint at one place, one joint moved elsewhere.
    /// </summary>
    static class Marks
    {
        public static Mark At(long time, float x, float y, float z, senseJointType moved = senseJointType.End, float mx = 0, float my = 0, float mz = 0)
        {
            IJoint[] joints = new IJoint[Mark.JointCount];
            for (int i = 0; i < joints.Length; i++)
            {
                bool m = (senseJointType)i == moved;
                joints[i] = new Joint((senseJointType)i, m ? mx : x, m ? my : y, m ? mz : z, JointTrackingState.Tracked, time);
            }
            return new Mark(7, time, SkeletonTrackingState.Tracked, joints);
        }
    }
}
