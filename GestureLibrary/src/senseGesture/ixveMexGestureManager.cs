using System.Collections.Generic;
using GestureLibrary.AnalizatorRealTime;
using GestureLibrary.Api;

namespace GestureLibrary.senseGesture
{
    /// <summary>
    /// Keeps the latest marks, feeds each action gesture its joint and tests the gestures on each
    /// frame. A recognition raises the static sighSenseRecognizerTarget event.
    /// </summary>
    public class ixveMexGestureManager : ixveMexUtils
    {
        public delegate void sighSenseRecognizerHandler(string name, float probability, long time);

        public static event sighSenseRecognizerHandler sighSenseRecognizerTarget;

        private readonly List<ixveMexActionGesture> _actionGestures = new List<ixveMexActionGesture>();
        private readonly List<ixveMexUnionGesture> _unionGestures = new List<ixveMexUnionGesture>();
        private readonly Dictionary<string, GestureInfo> _latest = new Dictionary<string, GestureInfo>();
        private readonly Dictionary<ixveMexUnionGesture, long> _unionTimes = new Dictionary<ixveMexUnionGesture, long>();

        public void AddGesture(ixveMexGesture gesture)
        {
            if (gesture.GestureType == ixveMexGesture.Type.UnionGesture)
                _unionGestures.Add((ixveMexUnionGesture)gesture);
            else
                _actionGestures.Add((ixveMexActionGesture)gesture);
        }

        /// <summary>
        /// Keeps a copy of the mark and feeds each action gesture its joint's place relative to
        /// ShoulderCenter, or, for a gesture with rotations, its joint and the symmetric joint.
        /// </summary>
        public void Set(IMark mark)
        {
            _marks.Set(mark);
            IJoint center = MarkArray.FindJoint(mark, senseJointType.ShoulderCenter);
            foreach (ixveMexActionGesture gesture in _actionGestures)
                if (gesture.Rotates)
                    gesture.Rotator.Set(MarkArray.FindJoint(mark, gesture.Joint).Place, MarkArray.FindJoint(mark, gesture.Joint.FindSymmetricBone()).Place, mark.TimeStamp);
                else
                    gesture.Smart.Set(MarkArray.FindJoint(mark, gesture.Joint).Place - center.Place, mark.TimeStamp);
        }

        /// <summary>
        /// A matched action gesture starts afresh, so one performance is recognised once. In a frame
        /// with a recognition, union gestures are tested on each gesture's latest recognition; a
        /// union does not fire twice on the same parts (the same time).
        /// </summary>
        public void TestGesture()
        {
            IMark mark = _marks.Get(0);
            if (mark == null)
                return;
            List<GestureInfo> recognised = new List<GestureInfo>();
            foreach (ixveMexActionGesture gesture in _actionGestures)
            {
                if (!gesture.Test())
                    continue;
                gesture.Smart.Clear();
                gesture.Rotator.Clear();
                recognised.Add(new GestureInfo(gesture.Name, 1.0f, mark.TimeStamp, gesture.GenEvent));
            }
            foreach (GestureInfo info in recognised)
                _latest[info.Name] = info;
            if (recognised.Count > 0)
                foreach (ixveMexUnionGesture union in _unionGestures)
                {
                    GestureInfo info = union.TestGesture(new List<GestureInfo>(_latest.Values));
                    long fired;
                    if (info == null || (_unionTimes.TryGetValue(union, out fired) && fired == info.TimeStamp))
                        continue;
                    _unionTimes[union] = info.TimeStamp;
                    _latest[info.Name] = info;
                    recognised.Add(info);
                }
            foreach (GestureInfo info in recognised)
                if (info.GenEvent && sighSenseRecognizerTarget != null)
                    sighSenseRecognizerTarget(info.Name, info.Probability, info.TimeStamp);
        }
    }
}
