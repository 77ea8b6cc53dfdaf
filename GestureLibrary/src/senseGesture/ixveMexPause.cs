using GestureLibrary.AnalizatorRealTime;

namespace GestureLibrary.senseGesture
{
    /// <summary>
    /// A pause of a gesture: at least minLenPause frames within a sphere pauseRadius millimetres
    /// across, the arguments in the order VectorInfo.Param writes them.
    /// </summary>
    public class ixveMexPause : ActionUnit
    {
        public ixveMexPause(int minLenPause, int pauseRadius)
            : base(ActionUnit.TypeAction.Pause, minLenPause, pauseRadius)
        {
        }

        public int MinLenPause { get { return LenghtTime; } }
        public int PauseRadius { get { return (int)ParamA; } }
    }
}
