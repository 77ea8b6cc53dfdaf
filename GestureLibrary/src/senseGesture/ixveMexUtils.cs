using GestureLibrary.Api;
using GestureLibrary.AnalizatorRealTime;
using GestureLibrary.Utils;

namespace GestureLibrary.senseGesture
{
    public class ixveMexUtils
    {
        protected readonly MarkArray _marks = new MarkArray(300, "manager");

        // получение координат сустава в указанный момент времени
        // нулевое время - последний отсчет
        public IJoint ixveMexGetJoint(senseJointType joint, long time)
        {
            return MarkArray.FindJoint(_marks.Get((int)time), joint);
        }

        // получение массива положений сустава в диапазоне времени
        // индекс задает номер 40 миллисекундных интервалов
        // 0 - назад. Может быть
        public IJoint[] ixveMexGetArrayJoint(senseJointType joint, long time, int numberTicks)
        {
            IJoint[] joints = new IJoint[numberTicks];
            for (int i = 0; i < numberTicks; i++)
                joints[i] = ixveMexGetJoint(joint, time + i);
            return joints;
        }

        // расчет угла между отрезком AB в проекции XY и углом четветри
        public float ixveMexAngleXY(senseJointType jointA, senseJointType jointB, long time)
        {
            IMark mark = _marks.Get((int)time);
            if (mark == null) return 0.0f;
            return MathUtils.calkAngleXY(MarkArray.FindJoint(mark, jointA).Place, MarkArray.FindJoint(mark, jointB).Place);
        }

        // расчет угла между отрезком AB в проекции XZ и углом четветри
        public float ixveMexAngleXZ(senseJointType jointA, senseJointType jointB, long time)
        {
            IMark mark = _marks.Get((int)time);
            if (mark == null) return 0.0f;
            return MathUtils.calkAngleXZ(MarkArray.FindJoint(mark, jointA).Place, MarkArray.FindJoint(mark, jointB).Place);
        }

        // проверка вхождения угла в заданный диапазон, плюс допускается неточность
        public bool signSensTestInRange(float angle, float refAngle, float borderMin, float borderMax)
        { return angle >= refAngle - borderMin && angle <= refAngle + borderMax; }
    }
}
