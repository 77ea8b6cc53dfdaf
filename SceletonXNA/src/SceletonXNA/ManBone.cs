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

        /// <summary>
        /// f and t become From and To, and s becomes Seat.
        /// </summary>
        public ManBone(senseJointType f, senseJointType t, bool s)
        {
            _from = f;
            _to = t;
            _seat = s;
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
