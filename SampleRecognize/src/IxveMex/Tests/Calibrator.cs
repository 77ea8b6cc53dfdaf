using System;
using System.Drawing;
using System.Windows.Forms;
using GestureLibrary.Api;
using GestureLibrary.senseGesture;

namespace IxveMex.Tests
{
    /// <summary>
    /// Maps the right hand's offset from the shoulder centre onto the screen. In the T-pose the
    /// hand's reach spans the screen's width, and the same reach below the shoulder its height.
    /// </summary>
    public class Calibrator
    {
        /// <summary>
        /// The shortest reach, in metres, that counts as an arm held out.
        /// </summary>
        private const float MinReach = 0.3f;

        public bool bCalibrated;
        public float ratioX;
        public float ratioY;
        public int xScreenMax;
        public int yScreenMax;

        /// <summary>
        /// Fails when no skeleton is there or the right arm isn't out at shoulder height.
        /// </summary>
        public void Calibrate(ixveMexGestureManager manager)
        {
            bCalibrated = false;
            IJoint hand = manager.ixveMexGetJoint(senseJointType.HandRight, 0);
            IJoint shoulder = manager.ixveMexGetJoint(senseJointType.ShoulderCenter, 0);
            if (hand == null || shoulder == null)
                return;
            float reach = hand.X - shoulder.X;
            if (reach < MinReach || Math.Abs(hand.Y - shoulder.Y) > reach / 4)
                return;

            Rectangle screen = Screen.PrimaryScreen.Bounds;
            xScreenMax = screen.Width - 1;
            yScreenMax = screen.Height - 1;
            ratioX = screen.Width / reach;
            ratioY = screen.Height / reach;
            bCalibrated = true;
        }
    }
}
