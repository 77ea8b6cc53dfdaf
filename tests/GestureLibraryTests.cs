/*
 * Unit tests for the gesture library's parts. VectorSmart and RotatorSmart split joint paths into
 * pauses and moves, and MarkProcessor smooths copies of marks. Helpers cover median filtering,
 * burst extraction, centres, bounding boxes, mark serialisation, symmetry, the bounded store of
 * recent marks and angle arithmetic. Input comes from Marks.At or plain float arrays, so each
 * expected number can be traced by hand.
 */
using System.IO;
using System.Linq;
using GestureLibrary.AnalizatorRealTime;
using GestureLibrary.Api;
using GestureLibrary.Impl;
using GestureLibrary.Utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class GestureLibraryTests
    {
        // 20 frames still at 0, 10 frames moving 0.3 m along X, 20 frames still.
        static float PathX(int k)
        {
            // Worked values: k = 20 gives 0.03 and k = 29 gives 0.3, so the move spans samples 20
            // to 29.
            if (k < 20) return 0;
            if (k < 30) return 0.3f * (k - 19) / 10;
            return 0.3f;
        }

        [Fact]
        public void VectorSmartSplitsPathIntoPausesAndMove()
        {
            VectorSmart smart = new VectorSmart();
            for (int k = 0; k < 50; k++)
                smart.Set(new Vector3(PathX(k), 0, 0), k * 33);

            VectorInfo[] infos = smart.Test(60, 6, true);

            Assert.Equal(new[] { "Pause", "Increase", "Pause" }, infos.Select(i => i.Name));
            Assert.InRange(infos[1].Start, 20, 23);
            Assert.InRange(infos[1].End, 27, 29);
            // X is negated on the way in, so a move along +X points at 180 degrees.
            Assert.Equal(180, infos[1].AngleXY, 0);
            // The path covers 0.3 m, so a length near 300 means lengths are in millimetres.
            Assert.InRange(infos[1].Lenght, 270, 300);
            // The first pause ends at sample 20, the last within the sphere, and keeps sample 0's time.
            Assert.Equal(20, infos[0].End);
            Assert.Equal(0, infos[0].TimeStamp);
            // The last pause's time is that of its start sample, its index times 33.
            Assert.Equal(infos[2].Start * 33, infos[2].TimeStamp);
            // Newest first, the last pause ends at the oldest stored sample.
            Assert.Equal(49, smart.Test(60, 6, false).Last().End);
            // An empty buffer still yields one entry.
            Assert.Single(new VectorSmart().Test(60, 6, true));
        }

        [Fact]
        public void VectorSmartKeepsOnlyLast300Samples()
        {
            VectorSmart smart = new VectorSmart();
            for (int k = 0; k < 310; k++)
                smart.Set(Vector3.Zero, k);
            // After 310 samples, the oldest 10 are dropped.
            Assert.Equal(300, smart.SizeBuffer);
            smart.Clear();
            Assert.Equal(0, smart.SizeBuffer);
        }

        [Fact]
        public void RotatorSmartSplitsTurnIntoStillAndRotation()
        {
            RotatorSmart smart = new RotatorSmart();
            for (int k = 0; k < 60; k++)
            {
                bool turned = k >= 20 && k < 40;
                // A stays at the origin while B swings from (0.3, 0, 0.05) to (0.2, 0, 0.2) for
                // samples 20 to 39, then back.
                Vector3 b = turned ? new Vector3(0.2f, 0, 0.2f) : new Vector3(0.3f, 0, 0.05f);
                smart.Set(Vector3.Zero, b, k * 33);
            }

            VectorInfo[] infos = smart.Test(0, 0, true);

            Assert.Equal(3, infos.Length);
            Assert.Equal(VectorInfo.StatusVector.Pause, infos[0].Status);
            Assert.Equal(VectorInfo.StatusVector.Rotator, infos[1].Status);
            // The rotation zone is reported from 19 to 40, one sample either side of the changed
            // frames.
            Assert.Equal(19, infos[1].Start);
            Assert.Equal(40, infos[1].End);
            Assert.Equal(-35, infos[1].Roll, 0);
            Assert.Equal("Roll", infos[1].AxisInfo);
            // The zone after the turn runs to the newest sample.
            Assert.Equal(VectorInfo.StatusVector.Pause, infos[2].Status);
            // Here 60 is the sample count, not the last index 59.
            Assert.Equal(60, infos[2].End);
            Assert.Equal(60, smart.Test(0, 0, false).Last().End);
        }

        [Fact]
        public void MarkProcessorSmoothsCopiesAndKeepsSource()
        {
            // Only mark 4 has HandRight X at 1, a one-sample spike among zeros.
            Mark[] marks = Enumerable.Range(0, 9).Select(k => Marks.At(k, 0, 0, 0, senseJointType.HandRight, k == 4 ? 1f : 0f, 0, 0)).ToArray();
            MarkProcessor processor = new MarkProcessor();
            processor.Set(marks);

            IMark[] smooth = processor.GetMarks(true);
            IMark[] raw = processor.GetMarks(false);

            // Smoothing removes the spike in its copy, while the raw copy and the caller's marks
            // keep it.
            Assert.Equal(0, smooth[4].Joints[(int)senseJointType.HandRight].X);
            Assert.Equal(1, raw[4].Joints[(int)senseJointType.HandRight].X);
            Assert.Equal(1, marks[4].Joints[(int)senseJointType.HandRight].X);
        }

        [Fact]
        public void MedianFilterMirrorsEdges()
        {
            float[] result = new float[5];
            MathUtils.medianfilter(new float[] { 5, 1, 1, 1, 9 }, result);
            // The outliers 5 and 9 sit at the ends, where the window runs past the array, and both
            // still come out as 1.
            Assert.Equal(new float[] { 1, 1, 1, 1, 1 }, result);
        }

        static float[] Burst(int quietBefore, int burst, int quietAfter)
        {
            // For example, Burst(30, 10, 30) is 70 values with ones at indices 30 to 39.
            return Enumerable.Repeat(0f, quietBefore).Concat(Enumerable.Repeat(1f, burst)).Concat(Enumerable.Repeat(0f, quietAfter)).ToArray();
        }

        [Fact]
        public void ExtractActionFindsIsolatedBurst()
        {
            int start = -1, end = -1;
            Assert.True(FindZeroActivity.extractAction(Burst(30, 10, 30), 0.5f, 0.1f, 20, ref start, ref end));
            Assert.Equal(30, start);
            // The end is exclusive: ones at 30 to 39 give end 40.
            Assert.Equal(40, end);
        }

        [Fact]
        public void ExtractActionRefusesLongBurstAndShortQuiet()
        {
            int start = -1, end = -1;
            Assert.False(FindZeroActivity.extractAction(Burst(30, 50, 30), 0.5f, 0.1f, 20, ref start, ref end));
            // A 50-frame burst is refused, yet start and end are still written.
            Assert.Equal(50, end - start);
            // Quiet runs of 10 before or after the burst are refused, where runs of 30 passed
            // above.
            Assert.False(FindZeroActivity.extractAction(Burst(10, 10, 30), 0.5f, 0.1f, 20, ref start, ref end));
            Assert.False(FindZeroActivity.extractAction(Burst(30, 10, 10), 0.5f, 0.1f, 20, ref start, ref end));
        }

        [Fact]
        public void CenterOfMarksIsMiddleOfTheirBox()
        {
            IMark[] marks = { Marks.At(0, 0, 0, 0, senseJointType.FootLeft, 4, 4, 4), Marks.At(1, 2, 2, 2) };
            Vector3 all = GestureUtils.CalkCenterArrayPoints(marks, false);
            Vector3 seat = GestureUtils.CalkCenterArrayPoints(marks, true);
            Assert.Equal(2, all.X);
            // Mark 0 has FootLeft at 4 and everything else at 0, and mark 1 sits at 2. All joints
            // give a box from 0 to 4 with centre 2. With the seat flag FootLeft drops out, so the
            // box is 0 to 2 and the centre 1. No marks give 0.
            Assert.Equal(1, seat.X);
            Assert.Equal(0, GestureUtils.CalkCenterArrayPoints(new IMark[0], false).X);
        }

        [Fact]
        public void MarkSaveLoadRoundTrip()
        {
            Mark mark = Marks.At(1234, 0.1f, 0.2f, 0.3f, senseJointType.HandRight, 0.5f, 0.6f, 0.7f);
            MemoryStream stream = new MemoryStream();
            mark.Save(new BinaryWriter(stream));
            stream.Position = 0;
            Mark loaded = new Mark();
            loaded.Load(new BinaryReader(stream));

            // Load must consume exactly what Save wrote.
            Assert.Equal(stream.Length, stream.Position);
            // 7 is the tracking id Marks.At always uses.
            Assert.Equal(7, loaded.TrackingId);
            Assert.Equal(1234, loaded.TimeStamp);
            Assert.Equal(SkeletonTrackingState.Tracked, loaded.State);
            IJoint hand = loaded.Joints[(int)senseJointType.HandRight];
            Assert.Equal(senseJointType.HandRight, hand.SenseJointType);
            Assert.Equal(JointTrackingState.Tracked, hand.State);
            Assert.Equal(0.6f, hand.Y);
        }

        [Fact]
        public void MarkCopyIsDeepAndBoxHonoursSeat()
        {
            Mark mark = Marks.At(0, 1, 1, 1, senseJointType.FootRight, 5, -5, 0);
            IMark copy = mark.Copy();
            copy.Joints[0].X = 9;
            // Changing the copy leaves the original at 1, so joints are copied, not shared.
            Assert.Equal(1, mark.Joints[0].X);

            Assert.Equal(5, mark.CalkBoundingBox(false).Max.X);
            Assert.Equal(-5, mark.CalkBoundingBox(false).Min.Y);
            // FootRight at (5, -5, 0) sets the box's max X and min Y. With the seat flag it is
            // left out, and max X falls back to 1.
            Assert.Equal(1, mark.CalkBoundingBox(true).Max.X);

            mark.NullMark();
            Assert.Equal(0, mark.Joints[(int)senseJointType.FootRight].X);
            Assert.Equal(SkeletonTrackingState.NotTracked, mark.State);
        }

        [Fact]
        public void SymmetricBoneSwapsSidesAndKeepsMiddle()
        {
            Assert.Equal(senseJointType.HandRight, senseJointType.HandLeft.FindSymmetricBone());
            Assert.Equal(senseJointType.KneeLeft, senseJointType.KneeRight.FindSymmetricBone());
            Assert.Equal(senseJointType.Head, senseJointType.Head.FindSymmetricBone());
        }

        [Fact]
        public void MarkArrayKeepsNewestFirstWithinCapacity()
        {
            MarkArray array = new MarkArray(3, "test");
            for (int k = 0; k < 5; k++)
                array.Set(Marks.At(k, k, 0, 0));
            Assert.Equal(3, array.SizeBuffer);
            Vector3[] path = array.GetPathBone(senseJointType.Head);
            // Capacity 3 keeps the last three of five marks, newest first; a start of 1 skips the
            // newest.
            Assert.Equal(new float[] { 4, 3, 2 }, path.Select(p => p.X));
            Assert.Equal(new float[] { 3, 2 }, array.GetPathBone(senseJointType.Head, 1).Select(p => p.X));
        }

        [Fact]
        public void AngleHelpersWrapAroundZero()
        {
            Assert.Equal(270, VectorUtils.CalkAngle2d(new Vector2(0, -1)), 3);
            Assert.Equal(90, VectorUtils.DeltaAngle(315, 45));
            // 315 to 45 is 90 degrees across zero, and their middle is reported as 360 rather than
            // 0.
            Assert.Equal(360, VectorUtils.MidleAngle(315, 45));
        }
    }
}
