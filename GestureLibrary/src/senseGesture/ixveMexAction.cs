using GestureLibrary.AnalizatorRealTime;

namespace GestureLibrary.senseGesture
{
    /// <summary>
    /// A straight move of a gesture: its direction in the XY and XZ planes in degrees, its
    /// duration in frames and length in millimetres, the arguments in the order VectorInfo.Command
    /// writes them.
    /// </summary>
    public class ixveMexAction : ActionUnit
    {
        public ixveMexAction(float angleXY, float angleZ, int lenghtTime, float lenght, VectorInfo.AxisStatus axis)
            : base(ActionUnit.TypeAction.Activies, lenghtTime)
        {
            AngleXY = angleXY;
            AngleZ = angleZ;
            Lenght = lenght;
            Axis = axis;
        }

        public VectorInfo.AxisStatus Axis { get; private set; }
    }
}
