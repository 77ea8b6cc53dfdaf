// Stand-in for the Kinect for Windows SDK 1.x (Microsoft.Kinect): the frame types the sensor
// stand-in raises.
using System;

namespace Microsoft.Kinect
{
    public enum JointType
    {
        HipCenter, Spine, ShoulderCenter, Head, ShoulderLeft, ElbowLeft, WristLeft, HandLeft,
        ShoulderRight, ElbowRight, WristRight, HandRight, HipLeft, KneeLeft, AnkleLeft, FootLeft,
        HipRight, KneeRight, AnkleRight, FootRight
    }

    public enum JointTrackingState { NotTracked, Inferred, Tracked }

    public enum SkeletonTrackingState { NotTracked, PositionOnly, Tracked }

    public struct SkeletonPoint
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }
    }

    public struct Joint
    {
        public JointType JointType { get; internal set; }
        public SkeletonPoint Position { get; internal set; }
        public JointTrackingState TrackingState { get; internal set; }
    }

    public sealed class JointCollection
    {
        private readonly Joint[] _joints = new Joint[20];

        internal JointCollection(float[] frame)
        {
            for (int i = 0; i < _joints.Length; i++)
                _joints[i] = new Joint
                {
                    JointType = (JointType)i,
                    Position = new SkeletonPoint { X = frame[3 * i], Y = frame[3 * i + 1], Z = frame[3 * i + 2] },
                    TrackingState = JointTrackingState.Tracked
                };
        }

        public Joint this[JointType type] { get { return _joints[(int)type]; } }
    }

    public sealed class Skeleton
    {
        public SkeletonTrackingState TrackingState { get; internal set; }
        public int TrackingId { get; internal set; }
        public SkeletonPoint Position { get; internal set; }
        public JointCollection Joints { get; internal set; }
    }

    public sealed class SkeletonFrame : IDisposable
    {
        private readonly float[] _frame;

        internal SkeletonFrame(long timestamp, float[] frame)
        {
            Timestamp = timestamp;
            _frame = frame;
        }

        public long Timestamp { get; private set; }
        public int SkeletonArrayLength { get { return 1; } }

        /// <summary>
        /// One tracked skeleton, placed at its hip centre.
        /// </summary>
        public void CopySkeletonDataTo(Skeleton[] skeletons)
        {
            JointCollection joints = new JointCollection(_frame);
            skeletons[0] = new Skeleton
            {
                TrackingState = SkeletonTrackingState.Tracked,
                TrackingId = 1,
                Joints = joints,
                Position = joints[JointType.HipCenter].Position
            };
        }

        public void Dispose() { }
    }

    public sealed class SkeletonFrameReadyEventArgs : EventArgs
    {
        private readonly SkeletonFrame _frame;

        internal SkeletonFrameReadyEventArgs(SkeletonFrame frame) { _frame = frame; }

        public SkeletonFrame OpenSkeletonFrame() { return _frame; }
    }

    /// <summary>
    /// A blank 640x480 frame of four bytes a pixel.
    /// </summary>
    public sealed class ColorImageFrame : IDisposable
    {
        public int Width { get { return 640; } }
        public int Height { get { return 480; } }
        public int PixelDataLength { get { return Width * Height * 4; } }

        public void CopyPixelDataTo(byte[] pixelData)
        {
            Array.Clear(pixelData, 0, PixelDataLength);
        }

        public void Dispose() { }
    }

    public sealed class ColorImageFrameReadyEventArgs : EventArgs
    {
        private readonly ColorImageFrame _frame;

        internal ColorImageFrameReadyEventArgs(ColorImageFrame frame) { _frame = frame; }

        public ColorImageFrame OpenColorImageFrame() { return _frame; }
    }
}
