using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using GestureLibrary.Api;
using SkeletonTrackingMode = Microsoft.Kinect.SkeletonTrackingMode;
using sense.KinectLibrary.Impl;
using Xunit;

namespace Tests
{
    public class SensorTests
    {
        /// <summary>
        /// Writes a frames file (every joint at x, y, z plus its index in millimetres on X) and
        /// points the Kinect stand-in at it.
        /// </summary>
        public static string UseFrames(IEnumerable<float[]> frames)
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, frames.Select(f => string.Join(" ", f.Select(v => v.ToString(CultureInfo.InvariantCulture)))));
            Environment.SetEnvironmentVariable("KINECT_STUB_FRAMES", file);
            // Frames then come through the message loop that Pump runs, as in a program, and no
            // late frame leaves xunit waiting, which would move the next tests to another thread.
            SynchronizationContext.SetSynchronizationContext(new System.Windows.Forms.WindowsFormsSynchronizationContext());
            return file;
        }

        /// <summary>
        /// Frames come on the synchronisation context of the thread that started the sensor (a
        /// form's, once a test made one), so the test pumps messages while it waits.
        /// </summary>
        public static bool Pump(Func<bool> done)
        {
            DateTime until = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < until)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(5);
            }
            return done();
        }

        static float[] Frame(float x)
        {
            return Enumerable.Range(0, 20).SelectMany(i => new[] { x + i / 1000f, 0.5f, 2f }).ToArray();
        }

        [Fact]
        public void FramesFileArrivesAsMarks()
        {
            UseFrames(new[] { Frame(0), Frame(0.1f), Frame(0.2f) });
            KinectDriver driver = new KinectDriver();
            List<IMark> marks = new List<IMark>();
            List<Image> images = new List<Image>();
            driver.Init();
            driver.VideoProvider.OnNewFrame += image => images.Add(image);
            driver.SkeletonTracker.OnSkeletonEvent += mark => marks.Add(mark);

            Assert.True(Pump(() => marks.Count == 3));
            driver.Stop();

            Assert.Equal(new long[] { 0, 33, 66 }, marks.Select(m => m.TimeStamp));
            IJoint hand = marks[1].Joints[(int)senseJointType.HandRight];
            Assert.Equal(senseJointType.HandRight, hand.SenseJointType);
            Assert.Equal(0.111f, hand.X, 4);
            Assert.Equal(2f, hand.Z);
            Assert.Equal(JointTrackingState.Tracked, hand.State);
            Assert.Equal(SkeletonTrackingState.Tracked, marks[1].State);
            float x = 0, y = 0, z = 0;
            driver.SkeletonTracker.getSceletonPos(marks[2].TrackingId, ref x, ref y, ref z);
            Assert.Equal(0.2f, x, 4);
            Assert.Equal(640, images[0].Width);
        }

        [Fact]
        public void SeatAndSmoothReachTheSensor()
        {
            UseFrames(new[] { Frame(0) });
            KinectDriver driver = new KinectDriver();
            driver.Init();
            driver.SetSeat(true);
            driver.SetSmooth(KinectDriver.SmoothLevel.Smooth);
            driver.Stop();
            Assert.Equal(SkeletonTrackingMode.Seated, driver.Kinect.SkeletonStream.TrackingMode);
            Assert.Equal(0.7f, driver.Kinect.SkeletonStream.SmoothParameters.Smoothing);
        }

        [Fact]
        public void NoFramesFileGivesNoSensor()
        {
            Environment.SetEnvironmentVariable("KINECT_STUB_FRAMES", null);
            KinectDriver driver = new KinectDriver();
            driver.Init();
            Assert.Null(driver.Kinect);
            Assert.Null(driver.VideoProvider);
            Assert.NotNull(driver.SkeletonTracker);
            driver.SetSeat(true);
            driver.Stop();
        }
    }
}
