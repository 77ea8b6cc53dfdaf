/*
 * Holds one tracked joint's place, tracking state, time and two status values, and writes or reads
 * them as a fixed binary record; Mark saves and loads its joints through these two methods, in
 * joint order.
 */
using System.IO;
using GestureLibrary.Api;
using GestureLibrary.Utils;

namespace GestureLibrary.Impl
{
    /// <summary>
    /// One joint of a mark: its place in metres, tracking state and time in milliseconds.
    /// </summary>
    public class Joint : IJoint
    {
        private senseJointType _type;
        private JointTrackingState _state;

        /// <summary>
        /// Leaves X, Y, Z and TimeStamp at 0 and the state at its zero value; Mark.NullMark builds
        /// its empty joints this way.
        /// </summary>
        public Joint(senseJointType type)
        {
            _type = type;
        }

        public Joint(senseJointType type, float x, float y, float z, JointTrackingState state, long timeStamp)
        {
            _type = type;
            X = x; Y = y; Z = z;
            _state = state;
            TimeStamp = timeStamp;
        }

        public senseJointType SenseJointType { get { return _type; } }
        public JointTrackingState State { get { return _state; } }
        public long TimeStamp { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }
        /// <summary>
        /// A fresh value on each read, so changing the returned vector leaves X, Y and Z as they
        /// are.
        /// </summary>
        public Vector3 Place { get { return new Vector3(X, Y, Z); } }
        public ActivitiStatus Status { get; set; }
        public WorkStatus Work { get; set; }

        /// <summary>
        /// Writes 36 bytes: type, state, the 8-byte TimeStamp, X, Y, Z, Status and Work; Load must
        /// read them back in this same order.
        /// </summary>
        public void Save(BinaryWriter writer)
        {
            writer.Write((int)_type);
            writer.Write((int)_state);
            writer.Write(TimeStamp);
            writer.Write(X);
            writer.Write(Y);
            writer.Write(Z);
            writer.Write((int)Status);
            writer.Write((int)Work);
        }

        public void Load(BinaryReader reader)
        {
            _type = (senseJointType)reader.ReadInt32();
            _state = (JointTrackingState)reader.ReadInt32();
            TimeStamp = reader.ReadInt64();
            X = reader.ReadSingle();
            Y = reader.ReadSingle();
            Z = reader.ReadSingle();
            Status = (ActivitiStatus)reader.ReadInt32();
            Work = (WorkStatus)reader.ReadInt32();
        }

        public IJoint Copy()
        {
            return (IJoint)MemberwiseClone();
        }
    }
}
