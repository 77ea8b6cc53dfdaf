/*
 * Stores a recording's joint selection, seated flag, record count and two hand poses, and writes
 * or reads them as one binary header. A selected joint is marked by byte 0 and any other value
 * means unselected; GetSelectedBones turns that mask back into joint types.
 */
using System.Collections.Generic;
using System.IO;
using GestureLibrary.Api;
using GestureLibrary.Impl;

namespace EditorMotionLibrary
{
    /// <summary>
    /// A record's header: one byte a joint in senseJointType order (0 when the joint is selected),
    /// the seated flag, the number of marks that follow and the two hands' poses.
    /// </summary>
    public class MaskSceleton
    {
        private byte[] _bones = new byte[Mark.JointCount];
        private FingerType _fingerLeft;
        private FingerType _fingerRight;

        /// <summary>
        /// Leaves every byte 0, so all twenty joints count as selected.
        /// </summary>
        public MaskSceleton()
        {
        }

        /// <summary>
        /// Seat and NumberRecords are not set here and stay false and 0.
        /// </summary>
        public MaskSceleton(bool b0, bool b1, bool b2, bool b3, bool b4, bool b5, bool b6, bool b7, bool b8, bool b9,
            bool b10, bool b11, bool b12, bool b13, bool b14, bool b15, bool b16, bool b17, bool b18, bool b19,
            FingerType fingerLeft, FingerType fingerRight)
        {
            bool[] flags = { b0, b1, b2, b3, b4, b5, b6, b7, b8, b9, b10, b11, b12, b13, b14, b15, b16, b17, b18, b19 };
            for (int i = 0; i < flags.Length; i++)
                _bones[i] = (byte)(flags[i] ? 0 : 1);
            _fingerLeft = fingerLeft;
            _fingerRight = fingerRight;
        }

        public byte[] Bones { get { return _bones; } }
        public bool Seat { get; set; }
        public int NumberRecords { get; set; }

        /// <summary>
        /// Writes 33 bytes: the 20 joint bytes, Seat as one byte, then NumberRecords and the two
        /// hand poses as ints.
        /// </summary>
        public void Save(BinaryWriter writer)
        {
            writer.Write(_bones);
            writer.Write(Seat);
            writer.Write(NumberRecords);
            writer.Write((int)_fingerLeft);
            writer.Write((int)_fingerRight);
        }

        public void Load(BinaryReader reader)
        {
            _bones = reader.ReadBytes(_bones.Length);
            Seat = reader.ReadBoolean();
            NumberRecords = reader.ReadInt32();
            _fingerLeft = (FingerType)reader.ReadInt32();
            _fingerRight = (FingerType)reader.ReadInt32();
        }

        /// <summary>
        /// The joints whose byte is 0, in index order.
        /// </summary>
        public static senseJointType[] GetSelectedBones(byte[] mask)
        {
            List<senseJointType> selected = new List<senseJointType>();
            // A mask with 0 at indices 3 and 7 gives Head and HandLeft.
            for (int i = 0; i < mask.Length; i++)
                if (mask[i] == 0)
                    selected.Add((senseJointType)i);
            return selected.ToArray();
        }
    }
}
