namespace GestureLibrary.Api
{
    /// <summary>
    /// The twenty skeleton joints in the order a mark holds them; End means no joint.
    /// </summary>
    public enum senseJointType
    {
        HipCenter, Spine, ShoulderCenter, Head,
        ShoulderLeft, ElbowLeft, WristLeft, HandLeft,
        ShoulderRight, ElbowRight, WristRight, HandRight,
        HipLeft, KneeLeft, AnkleLeft, FootLeft,
        HipRight, KneeRight, AnkleRight, FootRight,
        End
    }

    public static class senseJointTypeExtensions
    {
        /// <summary>
        /// A left joint gives its right twin and back; a joint on the middle line gives itself.
        /// </summary>
        public static senseJointType FindSymmetricBone(this senseJointType joint)
        {
            int i = (int)joint;
            if ((i >= 4 && i <= 7) || (i >= 12 && i <= 15))
                return joint + 4;
            if ((i >= 8 && i <= 11) || (i >= 16 && i <= 19))
                return joint - 4;
            return joint;
        }
    }
}
