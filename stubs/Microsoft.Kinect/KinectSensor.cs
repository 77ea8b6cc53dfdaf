// Stand-in for the Kinect for Windows SDK 1.x (Microsoft.Kinect), a device with no package.
// There is one sensor when the environment variable KINECT_STUB_FRAMES names a frames file (one
// frame a line: X Y Z of the twenty joints in JointType order, in metres), none otherwise.
// Started, the sensor plays the frames about 30 a second, 33 ms apart, each with one tracked
// skeleton and a blank colour frame, on the synchronisation context of the thread that started
// it. It keeps the elevation angle, tracking mode and smoothing parameters it is given.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace Microsoft.Kinect
{
    public enum KinectStatus { Disconnected, Connected }

    public sealed class KinectSensorCollection : ReadOnlyCollection<KinectSensor>
    {
        internal KinectSensorCollection(IList<KinectSensor> sensors) : base(sensors) { }
    }

    public sealed class KinectSensor
    {
        public const int FrameInterval = 33;

        private readonly float[][] _frames;
        private int _next;
        private Timer _timer;
        private SynchronizationContext _context;

        /// <summary>
        /// Read anew on each call, so a test can point KINECT_STUB_FRAMES at another file.
        /// </summary>
        public static KinectSensorCollection KinectSensors
        {
            get
            {
                List<KinectSensor> sensors = new List<KinectSensor>();
                string file = Environment.GetEnvironmentVariable("KINECT_STUB_FRAMES");
                if (!string.IsNullOrEmpty(file) && File.Exists(file))
                    sensors.Add(new KinectSensor(File.ReadAllLines(file)));
                return new KinectSensorCollection(sensors);
            }
        }

        private KinectSensor(string[] lines)
        {
            _frames = lines.Where(l => l.Trim().Length > 0)
                .Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                    .Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray())
                .ToArray();
            SkeletonStream = new SkeletonStream();
            ColorStream = new ColorImageStream();
        }

        public KinectStatus Status { get { return KinectStatus.Connected; } }
        public SkeletonStream SkeletonStream { get; private set; }
        public ColorImageStream ColorStream { get; private set; }
        public int ElevationAngle { get; set; }
        public bool IsRunning { get { return _timer != null; } }

        public event EventHandler<SkeletonFrameReadyEventArgs> SkeletonFrameReady;
        public event EventHandler<ColorImageFrameReadyEventArgs> ColorFrameReady;

        public void Start()
        {
            if (_timer != null)
                return;
            _context = SynchronizationContext.Current;
            _timer = new Timer(Tick, null, FrameInterval, FrameInterval);
        }

        public void Stop()
        {
            if (_timer != null)
                _timer.Dispose();
            _timer = null;
        }

        private void Tick(object state)
        {
            if (_context != null)
                _context.Post(RaiseFrame, null);
            else
                lock (_frames)
                    RaiseFrame(null);
        }

        /// <summary>
        /// Raises the next line as a skeleton frame and a blank colour frame; past the last line
        /// nothing more comes.
        /// </summary>
        private void RaiseFrame(object state)
        {
            if (_timer == null || _next >= _frames.Length)
                return;
            long timestamp = (long)_next * FrameInterval;
            float[] frame = _frames[_next++];

            EventHandler<SkeletonFrameReadyEventArgs> skeletonHandler = SkeletonFrameReady;
            if (skeletonHandler != null && SkeletonStream.IsEnabled)
                skeletonHandler(this, new SkeletonFrameReadyEventArgs(new SkeletonFrame(timestamp, frame)));

            EventHandler<ColorImageFrameReadyEventArgs> colorHandler = ColorFrameReady;
            if (colorHandler != null && ColorStream.IsEnabled)
                colorHandler(this, new ColorImageFrameReadyEventArgs(new ColorImageFrame()));
        }
    }

    public enum SkeletonTrackingMode { Default, Seated }

    public struct TransformSmoothParameters
    {
        public float Smoothing { get; set; }
        public float Correction { get; set; }
        public float Prediction { get; set; }
        public float JitterRadius { get; set; }
        public float MaxDeviationRadius { get; set; }
    }

    public sealed class SkeletonStream
    {
        public bool IsEnabled { get; private set; }
        public SkeletonTrackingMode TrackingMode { get; set; }
        public TransformSmoothParameters SmoothParameters { get; private set; }

        public void Enable(TransformSmoothParameters parameters)
        {
            SmoothParameters = parameters;
            IsEnabled = true;
        }
    }

    public enum ColorImageFormat { RgbResolution640x480Fps30 }

    public sealed class ColorImageStream
    {
        public bool IsEnabled { get; private set; }

        public void Enable(ColorImageFormat format)
        {
            IsEnabled = true;
        }
    }
}
