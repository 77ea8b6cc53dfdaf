/*
 * Defines a tracked skeleton frame: a tracking id, a timestamp, a tracking state and a joint
 * array, with binary save and load, copying, bounding-box calculation and NullMark.
 */
using GestureLibrary.Utils;
using System.IO;

namespace GestureLibrary.Api {
    public enum SkeletonTrackingState {
        NotTracked,
        PositionOnly,
        Tracked,
    }
    public interface IMark {
        int TrackingId { get; }
        long TimeStamp { get; }
        SkeletonTrackingState State { get; }
        IJoint[] Joints { get; }

        void Save(BinaryWriter writer);
        void Load(BinaryReader reader);
        BoundingBox CalkBoundingBox(bool seat);
        IMark Copy();
        void NullMark();
    }
}
