using GestureLibrary.Api;
using GestureLibrary.Impl;
using Microsoft.Kinect;
using sense.KinectLibrary.Api.Skeleton;
using sense.KinectLibrary.API.Skeleton;
using JointTrackingState = GestureLibrary.Api.JointTrackingState;
using SkeletonTrackingState = GestureLibrary.Api.SkeletonTrackingState;

namespace sense.KinectLibrary.Impl
{
    /// <summary>
    /// Turns the first tracked skeleton of each skeleton frame into a Mark while tracking is on.
    /// </summary>
    public class SkeletonTracker : ISkeletonTracker
    {
        private bool _tracking;
        private Skeleton[] _skeletons = new Skeleton[0];

        public event SkeletonEventHandler OnSkeletonEvent;

        public void StartTracking() { _tracking = true; }

        public void StopTracking() { _tracking = false; }

        public void getSceletonPos(int id, ref float x, ref float y, ref float z)
        {
            foreach (Skeleton skeleton in _skeletons)
            {
                if (skeleton != null && skeleton.TrackingId == id)
                {
                    x = skeleton.Position.X;
                    y = skeleton.Position.Y;
                    z = skeleton.Position.Z;
                    return;
                }
            }
        }

        internal void OnSkeletonFrameReady(object sender, SkeletonFrameReadyEventArgs e)
        {
            long timestamp;
            using (SkeletonFrame frame = e.OpenSkeletonFrame())
            {
                if (frame == null)
                    return;
                Skeleton[] skeletons = new Skeleton[frame.SkeletonArrayLength];
                frame.CopySkeletonDataTo(skeletons);
                _skeletons = skeletons;
                timestamp = frame.Timestamp;
            }

            SkeletonEventHandler handler = OnSkeletonEvent;
            if (!_tracking || handler == null)
                return;
            foreach (Skeleton skeleton in _skeletons)
            {
                if (skeleton != null && skeleton.TrackingState == Microsoft.Kinect.SkeletonTrackingState.Tracked)
                {
                    handler(ToMark(skeleton, timestamp));
                    return;
                }
            }
        }

        private static IMark ToMark(Skeleton skeleton, long timestamp)
        {
            IJoint[] joints = new IJoint[Mark.JointCount];
            for (int i = 0; i < joints.Length; i++)
            {
                Microsoft.Kinect.Joint joint = skeleton.Joints[(JointType)i];
                JointTrackingState state = joint.TrackingState == Microsoft.Kinect.JointTrackingState.Tracked ? JointTrackingState.Tracked
                    : joint.TrackingState == Microsoft.Kinect.JointTrackingState.Inferred ? JointTrackingState.Inferred : JointTrackingState.NotTracked;
                joints[i] = new GestureLibrary.Impl.Joint((senseJointType)i, joint.Position.X, joint.Position.Y, joint.Position.Z, state, timestamp);
            }
            return new Mark(skeleton.TrackingId, timestamp, (SkeletonTrackingState)(int)skeleton.TrackingState, joints);
        }
    }
}
