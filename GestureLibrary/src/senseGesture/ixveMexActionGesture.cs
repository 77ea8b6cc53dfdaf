using System;
using System.Collections.Generic;
using GestureLibrary.AnalizatorRealTime;
using GestureLibrary.Api;
using GestureLibrary.Utils;

namespace GestureLibrary.senseGesture
{
    /// <summary>
    /// A gesture of one joint: pauses and moves in order. The manager feeds the joint's place into
    /// Smart, and the gesture matches when the newest segments match its actions. A gesture with
    /// rotations is fed instead the joint and its symmetric joint into Rotator, whose zones it
    /// matches the same way.
    /// </summary>
    public class ixveMexActionGesture : ixveMexGesture
    {
        /// <summary>
        /// Tolerance of lengths and durations (a share of the defined value) and of angles.
        /// </summary>
        public enum Scatter { S, M, L }

        /// <summary>
        /// The plane whose angle is compared: VERT the XY plane that faces the sensor, HORZ the XZ
        /// plane.
        /// </summary>
        public enum Direction { VERT, HORZ }

        /// <summary>
        /// The longest a pause inside the gesture may last.
        /// </summary>
        public enum BreakGesture { Short, Middle, Long }

        private static readonly float[] ScatterShares = { 0.15f, 0.3f, 0.5f };
        private static readonly int[] BreakFrames = { 15, 30, 60 };

        private readonly senseJointType _joint;
        private readonly List<ActionUnit> _actions = new List<ActionUnit>();
        private readonly VectorSmart _smart = new VectorSmart();
        private readonly RotatorSmart _rotator = new RotatorSmart();
        private Scatter _scatter = Scatter.M;
        private Direction _direction = Direction.VERT;
        private BreakGesture _breakGesture = BreakGesture.Middle;

        public ixveMexActionGesture(string name, senseJointType joint)
            : base(name, true)
        {
            _joint = joint;
        }

        public senseJointType Joint { get { return _joint; } }
        public VectorSmart Smart { get { return _smart; } }
        public RotatorSmart Rotator { get { return _rotator; } }
        public bool Rotates { get { return _actions.Exists(a => a.Type == ActionUnit.TypeAction.Rotate); } }

        public void AddAction(ActionUnit action) { _actions.Add(action); }
        public void SetScatter(Scatter scatter) { _scatter = scatter; }
        public void SetDirection(Direction direction) { _direction = direction; }
        public void SetBreakGestureTime(BreakGesture breakGesture) { _breakGesture = breakGesture; }

        /// <summary>
        /// Splits the joint's path with the radius and length of the gesture's first pause and
        /// matches the newest segments with the actions, pause for pause and move for move. The
        /// last pause must have lasted its minimal length, so a move still under way never
        /// matches.
        /// </summary>
        public bool Test()
        {
            ixveMexPause pause = _actions.Find(a => a is ixveMexPause) as ixveMexPause;
            if (pause == null)
                return false;
            VectorInfo[] infos = Rotates ? _rotator.Test(pause.PauseRadius, pause.MinLenPause, true) : _smart.Test(pause.PauseRadius, pause.MinLenPause, true);
            int n = _actions.Count;
            if (infos.Length < n)
                return false;
            VectorInfo last = infos[infos.Length - 1];
            if (last.End - last.Start + 1 < pause.MinLenPause)
                return false;
            int first = infos.Length - n;
            for (int i = 0; i < n; i++)
                if (!Matches(_actions[i], infos[first + i], i == 0 || i == n - 1))
                    return false;
            return true;
        }

        private bool Matches(ActionUnit action, VectorInfo info, bool outer)
        {
            if (action.Type == ActionUnit.TypeAction.Pause)
                return info.Status == VectorInfo.StatusVector.Pause && (outer || info.End - info.Start <= BreakFrames[(int)_breakGesture]);
            float share = ScatterShares[(int)_scatter];
            if (action.Type == ActionUnit.TypeAction.Rotate)
                return info.Status == VectorInfo.StatusVector.Rotator
                    && Math.Abs(info.Roll - action.ParamA) <= 60 * share
                    && Math.Abs(info.Yaw - action.ParamB) <= 60 * share
                    && Math.Abs(info.LenghtTime - action.LenghtTime) <= share * action.LenghtTime;
            if (info.Status != VectorInfo.StatusVector.Increase)
                return false;
            float angle = _direction == Direction.VERT ? info.AngleXY : info.AngleZ;
            float refAngle = _direction == Direction.VERT ? action.AngleXY : action.AngleZ;
            return VectorUtils.DeltaAngle(angle, refAngle) <= 60 * share
                && Math.Abs(info.Lenght - action.Lenght) <= share * action.Lenght
                && Math.Abs(info.LenghtTime - action.LenghtTime) <= share * action.LenghtTime;
        }
    }
}
