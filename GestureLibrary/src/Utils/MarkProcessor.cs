/*
 * Keeps its own set of marks, taken through Copy() in Set, and hands out fresh copies through
 * GetMarks, optionally median-smoothed over time. Smoothing works joint type by joint type:
 * GetTrace pulls one joint's position out of each mark in order, Smooth(ref) runs a 5-point median
 * filter over X, Y and Z separately, and SetTrace writes the results back into the same marks. Set
 * must be called before GetMarks, since _marksBase starts as null.
 */
using GestureLibrary.Api;
using GestureLibrary.Utils;
using GestureLibrary.AnalizatorRealTime;
namespace GestureLibrary.Utils
{
    // позволяет изменять данные внутри доступного вектора - изменения проявляются и снаружи
    public class MarkProcessor
    {
        IMark[] _marksBase=null;

        // закрепляет за собой источник меток
        public void Set(IMark[] marks)
        {
            _marksBase = new IMark[marks.Length];
            for (int i = 0; i < marks.Length; i++)
                _marksBase[i] = marks[i].Copy();
        }

        public void Smooth()
        { }

        // применяет сглаживание к возвращенному вектору меток - возвращает копию 
        // (если нет сглаживания - то просто делает копию переданного - чтобы не портить оригинал)
        public IMark[] GetMarks(bool smooted)
        {
            // Smoothing below writes through marksCopy, so the marks stored by Set are not passed
            // to it.
            IMark[] marksCopy = new IMark[_marksBase.Length];
            for (int i = 0; i < _marksBase.Length; i++)
                marksCopy[i] = _marksBase[i].Copy();

            if (smooted)
            {
                // All 20 joint types are smoothed, each one independently along the time axis of
                // the mark array.
                Smooth(marksCopy, senseJointType.HipCenter);
                Smooth(marksCopy, senseJointType.Spine);
                Smooth(marksCopy, senseJointType.ShoulderCenter);
                Smooth(marksCopy, senseJointType.Head);
                Smooth(marksCopy, senseJointType.ShoulderLeft);
                Smooth(marksCopy, senseJointType.ElbowLeft);
                Smooth(marksCopy, senseJointType.WristLeft);
                Smooth(marksCopy, senseJointType.HandLeft);
                Smooth(marksCopy, senseJointType.ShoulderRight);
                Smooth(marksCopy, senseJointType.ElbowRight);
                Smooth(marksCopy, senseJointType.WristRight);
                Smooth(marksCopy, senseJointType.HandRight);
                Smooth(marksCopy, senseJointType.HipLeft);
                Smooth(marksCopy, senseJointType.KneeLeft);
                Smooth(marksCopy, senseJointType.AnkleLeft);
                Smooth(marksCopy, senseJointType.FootLeft);
                Smooth(marksCopy, senseJointType.HipRight);
                Smooth(marksCopy, senseJointType.KneeRight);
                Smooth(marksCopy, senseJointType.AnkleRight);
                Smooth(marksCopy, senseJointType.FootRight);
            }
            return marksCopy;
        }

        /// <summary>
        /// Pairs res[i] with marks[i], so res must have at least marks.Length entries.
        /// </summary>
        public void SetTrace(IMark[] marks, Vector3[] res, senseJointType type)
        {
            for (int i = 0; i < marks.Length; i++)
                SetJoint(marks[i], res[i], type);
        }

        /// <summary>
        /// Only the first joint whose type matches is changed; if no joint matches, the mark is
        /// left as it was.
        /// </summary>
        public void SetJoint(IMark mark, Vector3 newValue, senseJointType type)
        {
            IJoint[] joints = mark.Joints;
            foreach (IJoint joint in joints)
            {
                if (joint.SenseJointType == type)
                {
                    joint.X = newValue.X;
                    joint.Y = newValue.Y;
                    joint.Z = newValue.Z;
                    return;
                }
            }
        }

        public Vector3[] GetTrace(IMark[] marks, senseJointType type)
        {
            Vector3[] ret = new Vector3[marks.Length];
            for (int i = 0; i < marks.Length; i++)
            {
                IJoint givenJoint = MarkArray.FindJoint(marks[i], type);
                ret[i] = givenJoint.Place;
            }
            return ret;
        }

        public void Smooth(IMark[] marks, senseJointType type)
        {
            // The trace has one point per mark in array order, so the filter smooths the joint's
            // path through time.
            Vector3[] trace = GetTrace(marks, type);
            Smooth(ref trace);
            SetTrace(marks, trace, type);
        }

        // сглаживает заданный массив точек
        public void Smooth(ref  Vector3[] points)
        {
            // Each axis is copied into its own array, filtered into the shared pointFilter, and
            // written back before the next axis refills pointFilter. Writing points[i].X changes
            // the array element in place, which is why the caller sees the result. Example on X:
            // 0, 0, 9, 0, 0 becomes 0, 0, 0, 0, 0, so a lone spike is removed. An empty array
            // passes through unchanged.
            int len = points.Length;
            float[] pointFilter = new float[len];
            float[] pointLine = new float[len];
            int i = 0;
            for (; i < len; i++) pointLine[i] = points[i].X;
            MathUtils.medianfilter(pointLine, pointFilter);
            i = 0;
            for (; i < len; i++) points[i].X = pointFilter[i];

            float[] pointLiney = new float[len];
            i = 0;
            for (; i < len; i++) pointLiney[i] = points[i].Y;
            MathUtils.medianfilter(pointLiney, pointFilter);
            i = 0;
            for (; i < len; i++) points[i].Y = pointFilter[i];

            float[] pointLinez = new float[len];
            i = 0;
            for (; i < len; i++) pointLinez[i] = points[i].Z;
            MathUtils.medianfilter(pointLinez, pointFilter);
            i = 0;
            for (; i < len; i++) points[i].Z = pointFilter[i];
        }
    }
}
