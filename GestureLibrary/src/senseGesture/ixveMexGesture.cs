namespace GestureLibrary.senseGesture
{
    /// <summary>
    /// Base of every gesture a manager tests: its name, whether a recognition raises the
    /// manager's event, and its kind.
    /// </summary>
    public class ixveMexGesture
    {
        public enum Type { ActionGesture, UnionGesture }

        protected string _name;
        protected bool _genEvent;
        protected ixveMexGesture.Type _type = ixveMexGesture.Type.ActionGesture;

        public ixveMexGesture(string name, bool genEvent)
        {
            _name = name;
            _genEvent = genEvent;
        }

        public string Name { get { return _name; } }
        public bool GenEvent { get { return _genEvent; } }
        public ixveMexGesture.Type GestureType { get { return _type; } }
    }
}
