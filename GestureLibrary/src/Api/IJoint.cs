using GestureLibrary.Utils;
using System.IO;

namespace GestureLibrary.Api {
    /// <summary>
    /// Inferred is 0, so a default-initialised state reads as Inferred, not NotTracked.
    /// </summary>
    public enum JointTrackingState {
        /// <summary>The joint's position is being inferred.</summary>
        Inferred=0,
        /// <summary>The joint is not tracked and is not detected.</summary>
        NotTracked,
        /// <summary>The joint is tracked.</summary>
        Tracked,
    }

    public enum WorkStatus { UnWorked, Updated };

    public interface IJoint {
        senseJointType SenseJointType { get; }
        JointTrackingState State { get; }
        long TimeStamp { get; set; }
        float X { get; set; }
        float Y { get; set; }
        float Z { get; set; }
        Vector3 Place { get; }
        ActivitiStatus Status { get; set; }
        /// <summary>
        /// Marks whether the joint has been processed since its last update.
        /// </summary>
        WorkStatus Work { get; set; }
        /// <summary>
        /// Save and Load must read and write the same fields in the same order.
        /// </summary>
        void Save(BinaryWriter writer);
        void Load(BinaryReader reader);
        /// <summary>
        /// Returns a separate IJoint so callers can keep a frame's joint state.
        /// </summary>
        IJoint Copy();
    }
}
