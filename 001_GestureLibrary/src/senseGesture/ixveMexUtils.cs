using GestureLibrary.Api;
using GestureLibrary.AnalizatorRealTime;

namespace GestureLibrary.senseGesture
{
    public class ixveMexUtils
    {
        // получение координат сустава в указанный момент времени
        // нулевое время - последний отсчет
        public IJoint ixveMexGetJoint(senseJointType joint, long time)
        {
            // Returns null for every input, so callers must handle a null joint.
            return null;
        }

        // получение массива положений сустава в диапазоне времени
        // индекс задает номер 40 миллисекундных интервалов
        // 0 - назад. Может быть
        public IJoint[] ixveMexGetArrayJoint(senseJointType joint, long time, int numberTicks)
        {
            // Returns null for every input, not an empty array.
            return null;
        }

        // расчет угла между отрезком AB в проекции XY и углом четветри
        public float ixveMexAngleXY(senseJointType jointA, senseJointType jointB, long time)
        {
            // Always returns 0 regardless of the joints or time given.
            return 0.0f;
        }

        // расчет угла между отрезком AB в проекции XZ и углом четветри
        public float ixveMexAngleXZ(senseJointType jointA, senseJointType jointB, long time)
        {
            // Always returns 0 regardless of the joints or time given.
            return 0.0f;
        }

        // проверка вхождения угла в заданный диапазон, плюс допускается неточность
        public bool signSensTestInRange(float angle, float refAngle, float borderMin, float borderMax)
        { return false; }
    }
}
