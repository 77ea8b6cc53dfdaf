using GestureLibrary.Api;

namespace SceletonXNA
{
    /// <summary>
    /// A link between two joints. Both ends start as End until the constructor sets them.
    /// </summary>
    public sealed class ManBone
    {
        bool _seat; //Указывает является ли данная часть частью верхнего или нижнего скилетов 
        private senseJointType _from = senseJointType.End;
        private senseJointType _to = senseJointType.End;

        public ManBone(senseJointType from, senseJointType to, bool seat)
        {
            _from = from;
            _to = to;
            _seat = seat;
        }
        public bool Seat
        {
            get { return _seat; }
            set { _seat = value; }
        }
        public senseJointType From
        {
            get { return _from; }
            set { _from = value; }
        }
        public senseJointType To
        {
            get { return _to; }
            set { _to = value; }
        }
    }
}
