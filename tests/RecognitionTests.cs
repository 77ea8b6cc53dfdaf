/*
 * Tests gesture recognition on built sensor frames. Strokes makes flat arrays of 20 joints times
 * XYZ, in which one joint draws straight strokes between still holds. ToMark turns each array into
 * a mark, and Play feeds the marks to an ixveMexGestureManager, calling TestGesture after each
 * one. Recognitions arrive on the manager's static sighSenseRecognizerTarget event, which the
 * constructor subscribes to and Dispose unsubscribes from, collecting names in _events. Gesture
 * builds the expected action gesture from the same stroke triples, so a gesture and its frames
 * match.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GestureLibrary.AnalizatorRealTime;
using GestureLibrary.Api;
using GestureLibrary.senseGesture;
using IxveMex.Tests;
using Xunit;

namespace Tests
{
    public class RecognitionTests : IDisposable
    {
        // SampleRecognize's "hello": angle in the XY plane, length in mm, frames.
        public static readonly float[][] Hello = { new float[] { 9, 305, 10 }, new float[] { 192, 373, 14 }, new float[] { 339, 497, 18 } };

        /// <summary>
        /// Names of recognised gestures, in firing order; each test gets a new, empty list.
        /// </summary>
        readonly List<string> _events = new List<string>();

        public RecognitionTests()
        {
            ixveMexGestureManager.sighSenseRecognizerTarget += OnRecognized;
        }

        public void Dispose()
        {
            ixveMexGestureManager.sighSenseRecognizerTarget -= OnRecognized;
        }

        void OnRecognized(string name, float probability, long time) { _events.Add(name); }

        /// <summary>
        /// Frames of a body standing still, the right hand held out at shoulder height, while the
        /// joint draws the strokes (held still before, between and after them). VectorSmart
        /// mirrors X, so a stroke at angle a moves the joint along (-cos a, sin a).
        /// </summary>
        public static List<float[]> Strokes(IEnumerable<float[]> strokes, int gap = 15, int joint = (int)senseJointType.WristRight)
        {
            List<float[]> frames = new List<float[]>();
            // This is where the drawing joint starts. hold reads x and y when called, so each
            // frame records the position reached so far.
            float x = 0.3f, y = 0.2f;
            Action hold = () =>
            {
                // Every joint is at (0, 0, 2), with ShoulderCenter lifted to Y 0.4 and HandRight
                // at (0.5, 0.4). The drawing joint is written last, so it wins if it is one of
                // those.
                float[] f = Enumerable.Range(0, 20).SelectMany(i => new[] { 0f, 0f, 2f }).ToArray();
                f[3 * (int)senseJointType.ShoulderCenter + 1] = 0.4f;
                f[3 * (int)senseJointType.HandRight] = 0.5f;
                f[3 * (int)senseJointType.HandRight + 1] = 0.4f;
                f[3 * joint] = x;
                f[3 * joint + 1] = y;
                frames.Add(f);
            };
            for (int i = 0; i < 30; i++) hold();
            foreach (float[] s in strokes)
            {
                double a = s[0] * Math.PI / 180;
                for (int i = 0; i < s[2]; i++)
                {
                    // Each of the s[2] frames moves s[1]/1000/s[2] metres. For Hello[0], 305 mm
                    // over 10 frames at 9 degrees, x drops about 0.0301 and y rises about 0.0048
                    // per frame.
                    x -= (float)(Math.Cos(a) * s[1] / 1000 / s[2]);
                    y += (float)(Math.Sin(a) * s[1] / 1000 / s[2]);
                    hold();
                }
                for (int i = 0; i < gap; i++) hold();
            }
            // Hello makes 30 + (10+15) + (14+15) + (18+15) + 30 = 147 frames.
            for (int i = 0; i < 30; i++) hold();
            return frames;
        }

        static IMark ToMark(float[] f, int k)
        {
            // The mark is stamped k*33 ms, then every joint is overwritten from the array, three
            // floats per joint.
            IMark mark = Marks.At(k * 33, 0, 0, 0);
            for (int i = 0; i < 20; i++)
            {
                mark.Joints[i].X = f[3 * i];
                mark.Joints[i].Y = f[3 * i + 1];
                mark.Joints[i].Z = f[3 * i + 2];
            }
            return mark;
        }

        static void Play(ixveMexGestureManager manager, List<float[]> frames)
        {
            for (int k = 0; k < frames.Count; k++)
            {
                manager.Set(ToMark(frames[k], k));
                // Recognition is tested after every frame, so a gesture can fire on the frame that
                // completes it.
                manager.TestGesture();
            }
        }

        static ixveMexActionGesture Gesture(string name, senseJointType joint, float[][] strokes)
        {
            ixveMexActionGesture gesture = new ixveMexActionGesture(name, joint);
            gesture.SetScatter(ixveMexActionGesture.Scatter.L);
            gesture.SetDirection(ixveMexActionGesture.Direction.VERT);
            gesture.SetBreakGestureTime(ixveMexActionGesture.BreakGesture.Middle);
            // An opening pause, then each stroke as an action (angle, 0, frame count, length)
            // followed by another pause, laid out the way Strokes lays out frames.
            gesture.AddAction(new ixveMexPause(6, 60));
            foreach (float[] s in strokes)
            {
                gesture.AddAction(new ixveMexAction(s[0], 0, (int)s[2], s[1], VectorInfo.AxisStatus.PLUS));
                gesture.AddAction(new ixveMexPause(6, 60));
            }
            return gesture;
        }

        [Fact]
        public void SampleRecognizeShowsHelloForFramesFromTheSensor()
        {
            SensorTests.UseFrames(Strokes(Hello));
            using (IxveMex.Tests.SampleRecognize form = new IxveMex.Tests.SampleRecognize())
            {
                form.Show();
                TextBox word = (TextBox)SceneTests.Field(form, "textBoxGesture");
                Stopwatch watch = Stopwatch.StartNew();
                // Waits up to 15 s, pumping messages, for the form to show its word.
                while (word.Text != "Hello!" && watch.ElapsedMilliseconds < 15000)
                    Application.DoEvents();
                Assert.Equal("Hello!", word.Text);
                Assert.Equal("Sensor connected", ((Label)SceneTests.Field(form, "labelSensorStatus")).Text);

                CheckBox enabled = (CheckBox)SceneTests.Field(form, "checkBoxRecognitionEnabled");
                enabled.Checked = false;
                // Unchecking recognition changes the text at once.
                Assert.Equal("Gestures OFF", word.Text);
                ((Button)SceneTests.Field(form, "buttonClose")).PerformClick();
            }
            Environment.SetEnvironmentVariable("KINECT_STUB_FRAMES", null);
            // Nulls the static event's field, dropping any handler still attached from the form.
            typeof(ixveMexGestureManager).GetField("sighSenseRecognizerTarget", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }

        [Fact]
        public void GesturePerformedFiresOnce()
        {
            ixveMexGestureManager manager = new ixveMexGestureManager();
            manager.AddGesture(Gesture("hello", senseJointType.WristRight, Hello));
            Play(manager, Strokes(Hello));
            // The whole gesture fires once across 147 frames, not on every frame after it
            // completes.
            Assert.Equal(new[] { "hello" }, _events);
        }

        [Fact]
        public void WrongOrderAngleOrLongPauseDoesNotFire()
        {
            ixveMexGestureManager manager = new ixveMexGestureManager();
            manager.AddGesture(Gesture("hello", senseJointType.WristRight, Hello));
            // One manager gets three runs: strokes out of order, a first stroke 60 degrees off,
            // and 45-frame gaps instead of 15. None may fire.
            Play(manager, Strokes(new[] { Hello[0], Hello[2], Hello[1] }));
            Play(manager, Strokes(new[] { new float[] { 69, 305, 10 }, Hello[1], Hello[2] }));
            Play(manager, Strokes(Hello, 45));
            Assert.Empty(_events);
        }

        [Fact]
        public void UnionGestureFiresOnItsParts()
        {
            float[][] stroke = { Hello[0] };
            // The left wrist ends the stroke leftDelay frames after the right one, the right elbow
            // (not a part of the union) two frames after the left.
            Func<int, List<string>> play = leftDelay =>
            {
                ixveMexGestureManager manager = new ixveMexGestureManager();
                manager.AddGesture(Gesture("right", senseJointType.WristRight, stroke));
                manager.AddGesture(Gesture("left", senseJointType.WristLeft, stroke));
                manager.AddGesture(Gesture("elbow", senseJointType.ElbowRight, stroke));
                // A union named both over right and left; the asserts show it fires at delays 0
                // and 3 but not 8.
                manager.AddGesture(new ixveMexUnionGesture("both", true, new[] { "right", "left" }, 0, 5));
                List<float[]> frames = Strokes(stroke);
                foreach (int[] part in new[] { new[] { (int)senseJointType.WristLeft, leftDelay }, new[] { (int)senseJointType.ElbowRight, leftDelay + 2 } })
                {
                    // The same stroke drawn by this part's joint. Its X and Y replace the base
                    // frames' values, delayed by part[1] frames, with Math.Max repeating frame 0
                    // until the delay runs out.
                    List<float[]> moved = Strokes(stroke, 15, part[0]);
                    for (int k = 0; k < frames.Count; k++)
                        for (int c = 0; c < 2; c++)
                            frames[k][3 * part[0] + c] = moved[Math.Max(0, k - part[1])][3 * part[0] + c];
                }
                _events.Clear();
                Play(manager, frames);
                // Copied, because the next run clears _events.
                return _events.ToList();
            };
            Assert.Equal(new[] { "right", "left", "both", "elbow" }, play(0));
            Assert.Equal(new[] { "right", "left", "both", "elbow" }, play(3));
            // With the left wrist 8 frames late, the parts still fire but the union does not.
            Assert.Equal(new[] { "right", "left", "elbow" }, play(8));
        }

        [Fact]
        public void GetJointLooksBackFromTheNewestMark()
        {
            ixveMexGestureManager manager = new ixveMexGestureManager();
            Assert.Null(manager.ixveMexGetJoint(senseJointType.Head, 0));
            manager.Set(Marks.At(0, 1, 0, 0));
            manager.Set(Marks.At(33, 2, 0, 0));
            Assert.Equal(2, manager.ixveMexGetJoint(senseJointType.Head, 0).X);
            Assert.Equal(1, manager.ixveMexGetJoint(senseJointType.Head, 1).X);
            // Index 0 is the newest mark and 1 the one before; going past the oldest gives null.
            Assert.Null(manager.ixveMexGetJoint(senseJointType.Head, 2));

            ixveMexUtils utils = manager;
            manager.Set(Marks.At(66, 0, 0, 0, senseJointType.HandRight, 0, 0, 1));
            manager.Set(Marks.At(99, 0, 0, 0, senseJointType.HandRight, 0.5f, 0.866f, 0));
            // After the four marks, Head X newest first is 0, 0, 2, 1. Starting at 1 for four
            // entries runs past the end, which gives null.
            IJoint[] path = utils.ixveMexGetArrayJoint(senseJointType.Head, 1, 4);
            Assert.Equal(new float?[] { 0, 2, 1, null }, path.Select(j => j == null ? (float?)null : j.X));
            // The newest hand sits at (0.5, 0.866, 0) from a ShoulderCenter at the origin, 60
            // degrees up in XY. An index with no mark gives 0.
            Assert.Equal(60, utils.ixveMexAngleXY(senseJointType.ShoulderCenter, senseJointType.HandRight, 0), 1);
            Assert.Equal(90, utils.ixveMexAngleXZ(senseJointType.ShoulderCenter, senseJointType.HandRight, 0), 1);
            Assert.Equal(90, utils.ixveMexAngleXY(senseJointType.ShoulderCenter, senseJointType.HandRight, 1), 1);
            Assert.Equal(0, utils.ixveMexAngleXZ(senseJointType.ShoulderCenter, senseJointType.HandRight, 1), 1);
            Assert.Equal(0, utils.ixveMexAngleXY(senseJointType.ShoulderCenter, senseJointType.HandRight, 4));
            // Accepted values run from 60 - 10 to 60 + 5, ends included.
            Assert.True(utils.signSensTestInRange(50, 60, 10, 5));
            Assert.True(utils.signSensTestInRange(65, 60, 10, 5));
            Assert.False(utils.signSensTestInRange(49.9f, 60, 10, 5));
            Assert.False(utils.signSensTestInRange(65.1f, 60, 10, 5));
        }

        [Fact]
        public void CalibrationNeedsSkeletonWithArmOut()
        {
            ixveMexGestureManager manager = new ixveMexGestureManager();
            Calibrator calibrator = new Calibrator();
            calibrator.Calibrate(manager);
            Assert.False(calibrator.bCalibrated);

            manager.Set(Marks.At(0, 0, 0.4f, 2, senseJointType.HandRight, 0.1f, 0, 2));
            // A hand 0.1 out in X does not calibrate, while the hold frame's 0.5 does.
            calibrator.Calibrate(manager);
            Assert.False(calibrator.bCalibrated);

            manager.Set(ToMark(Strokes(new float[0][])[0], 1));
            calibrator.Calibrate(manager);
            Assert.True(calibrator.bCalibrated);
            // 0.5 is HandRight's X in the hold frame, whose ShoulderCenter X is 0.
            Assert.Equal(Screen.PrimaryScreen.Bounds.Width / 0.5f, calibrator.ratioX, 2);
            Assert.Equal(Screen.PrimaryScreen.Bounds.Height - 1, calibrator.yScreenMax);
        }
    }
}
