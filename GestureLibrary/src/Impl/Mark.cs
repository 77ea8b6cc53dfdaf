/*
 * Groups one frame's twenty joints with its tracking id, time and state, and writes or reads them
 * as one binary record: a header followed by each joint's own record. The parameterless
 * constructor goes through NullMark, so a fresh mark already owns twenty joints that Load can
 * fill. Copy duplicates every joint, and CalkBoundingBox passes joint places to BoundingBox.
 */
using System.Collections.Generic;
using System.IO;
using GestureLibrary.Api;
using GestureLibrary.Utils;

namespace GestureLibrary.Impl
{
    /// <summary>
    /// One skeleton frame: twenty joints in senseJointType order, the time in milliseconds, the
    /// tracking id and state.
    /// </summary>
    public class Mark : IMark
    {
        public const int JointCount = 20;

        private int _trackingId;
        private long _timeStamp;
        private SkeletonTrackingState _state;
        private IJoint[] _joints;

        public Mark()
        {
            NullMark();
        }

        /// <summary>
        /// Keeps the caller's array itself, not a copy, so later changes to that array show in this
        /// mark.
        /// </summary>
        public Mark(int trackingId, long timeStamp, SkeletonTrackingState state, IJoint[] joints)
        {
            _trackingId = trackingId;
            _timeStamp = timeStamp;
            _state = state;
            _joints = joints;
        }

        public int TrackingId { get { return _trackingId; } }
        public long TimeStamp { get { return _timeStamp; } }
        public SkeletonTrackingState State { get { return _state; } }
        public IJoint[] Joints { get { return _joints; } }

        /// <summary>
        /// Writes a 16-byte header, then each joint; no joint count is stored, so the reader must
        /// already hold as many joints.
        /// </summary>
        public void Save(BinaryWriter writer)
        {
            writer.Write(_trackingId);
            writer.Write(_timeStamp);
            writer.Write((int)_state);
            foreach (IJoint joint in _joints)
                joint.Save(writer);
        }

        /// <summary>
        /// Reads into the joints already held, in place; their count decides how many joint records
        /// are consumed.
        /// </summary>
        public void Load(BinaryReader reader)
        {
            _trackingId = reader.ReadInt32();
            _timeStamp = reader.ReadInt64();
            _state = (SkeletonTrackingState)reader.ReadInt32();
            foreach (IJoint joint in _joints)
                joint.Load(reader);
        }

        /// <summary>
        /// With seat set, only the joints GestureUtils counts as seated are boxed.
        /// </summary>
        public BoundingBox CalkBoundingBox(bool seat)
        {
            List<Vector3> points = new List<Vector3>(JointCount);
            // IsJointsSeat gets the array index i; if no joint passes, the result is the default
            // box at the origin.
            for (int i = 0; i < _joints.Length; i++)
                if (!seat || GestureUtils.IsJointsSeat(i))
                    points.Add(_joints[i].Place);
            return BoundingBox.CreateFromPoints(points);
        }

        public IMark Copy()
        {
            IJoint[] joints = new IJoint[_joints.Length];
            for (int i = 0; i < joints.Length; i++)
                joints[i] = _joints[i].Copy();
            return new Mark(_trackingId, _timeStamp, _state, joints);
        }

        public void NullMark()
        {
            _trackingId = 0;
            _timeStamp = 0;
            _state = SkeletonTrackingState.NotTracked;
            _joints = new IJoint[JointCount];
            for (int i = 0; i < JointCount; i++)
                _joints[i] = new Joint((senseJointType)i);
        }
    }
}
