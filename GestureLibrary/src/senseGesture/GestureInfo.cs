namespace GestureLibrary.senseGesture
{
    /// <summary>
    /// One recognition: the gesture's name, its probability and time in milliseconds.
    /// </summary>
    public class GestureInfo
    {
        public GestureInfo(string name, float probability, long time, bool genEvent)
        {
            Name = name;
            Probability = probability;
            TimeStamp = time;
            GenEvent = genEvent;
        }

        public string Name { get; private set; }
        public float Probability { get; private set; }
        public long TimeStamp { get; private set; }
        public bool GenEvent { get; private set; }
    }
}
