using GestureLibrary.AnalizatorRealTime;

namespace GestureLibrary.senseGesture
{
    /// <summary>
    /// A turn of a gesture's joint pair: its roll and yaw in degrees as RotatorSmart gives them and
    /// its duration in frames, the arguments in the order VectorInfo.Command writes them.
    /// </summary>
    public class ixveMexRotate : ActionUnit
    {
        public ixveMexRotate(float roll, float yaw, int lenghtTime, VectorInfo.AxisStatus axis)
            : base(ActionUnit.TypeAction.Rotate, lenghtTime, roll)
        {
            ParamB = yaw;
        }
    }
}
