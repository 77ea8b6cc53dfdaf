/*
 * Records two angles per sample, derived from a pair of points, and finds runs where the roll
 * angle stays small. Set mirrors X on both points, computes one angle with Z flattened and one
 * with Y flattened, and pushes them with a timestamp onto 300-slot histories, newest at index 0.
 * Test hands those histories, optionally reversed to oldest first, to findPauseZone. findPauseZone
 * marks each sample as still or moving and cuts the series into alternating zones. Still zones are
 * labelled Pause, and moving zones get their peak roll and yaw from SetActivityParam.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GestureLibrary.Utils;

namespace GestureLibrary.AnalizatorRealTime
{
    public class RotatorSmart
    {
        private const int _sizeArray = 300;
        private bool _fullBuffer = false;

        private float[] _anglesXY = null;
        private float[] _anglesZ = null;
        private long[] _timeStamp = null;
        private int _sizeBuffer = 0;

        public RotatorSmart()
        {
           _anglesXY = new float[_sizeArray];
           _anglesZ = new float[_sizeArray];
           _timeStamp = new long[_sizeArray];          
        }

        public void Set(Vector3 markA,Vector3 markB, long timeStamp)
        {
            // X is negated on both points before any angle is taken.
            Vector3 point0 = new Vector3(-markA.X, markA.Y, markA.Z);
            Vector3 point1 = new Vector3(-markB.X, markB.Y, markB.Z);

            // The three arrays shift together so that an index means the same sample in each. The
            // oldest sample, at 299, is dropped.
            int j = _sizeArray - 1;
            for (int i = 0; i < _sizeArray - 1; i++)
            {
                _anglesXY[j] = _anglesXY[j - 1];
                _anglesZ[j] = _anglesZ[j - 1];
                _timeStamp[j] = _timeStamp[j - 1];
                j--;
            }

            // Zeroing Z gives the angle in the X-Y plane. The points are rebuilt before Y is
            // zeroed for the second angle, because the first pair was changed. Both angles are
            // offset by 80.
            point1.Z = point0.Z = 0;
            _anglesXY[0] = MathUtils.calkAngleXZ(point0, point1) - 80;
            point1 = new Vector3(-markB.X, markB.Y, markB.Z);
            point0 = new Vector3(-markA.X, markA.Y, markA.Z);
            point0.Y = point1.Y = 0;
            _anglesZ[0] = MathUtils.calkAngleXZ(point0, point1) - 80;
            _timeStamp[0] = timeStamp;
            if (!_fullBuffer)
            {
                _sizeBuffer++;

                if (_sizeBuffer >= _sizeArray)
                {
                    _fullBuffer = true;
                    _sizeBuffer = _sizeArray;
                }
            }
        }

        public int SizeBuffer
        {
            get
            {
                return _sizeBuffer;
            }
        }

        public void Clear()
        {
            _fullBuffer = false;

            for (int i = 0; i < _sizeBuffer; i++)
            {
                _anglesXY[i] = 0;
                _timeStamp[i] = 0;
                _anglesZ[i] = 0;
            }

            _sizeBuffer = 0;
        }

        /// <summary>
        /// Within [Start, End), picks the sample with the largest absolute value in each array and
        /// stores its signed value, so a zone peaking at -30 reports Roll -30. Start must be less
        /// than End, or the index stays -1 and reading the array throws. Axis is set to Z, which
        /// VectorInfo.AxisInfo shows as Roll.
        /// </summary>
        private void SetActivityParam(ref float[] anglesXY, ref float[] anglesZ,ref VectorInfo info)
        {

            info.Status = VectorInfo.StatusVector.Rotator;

            float maxXY = float.MinValue;
            float maxZ = float.MinValue;
            int iMaxXY = -1;
            int iMaxZ = -1;

            for (int i = info.Start; i < info.End; i++)
            {
                if (Math.Abs(anglesZ[i]) > maxZ) { iMaxZ = i; maxZ = Math.Abs(anglesZ[i]); }
                if (Math.Abs(anglesXY[i]) > maxXY) { iMaxXY = i; maxXY = Math.Abs(anglesXY[i]); }
            }

            info.Roll = anglesZ[iMaxZ];
            info.Yaw = anglesXY[iMaxXY];
            info.Axis = VectorInfo.AxisStatus.Z;

        }

        private VectorInfo[] findPauseZone(ref float[] anglesXY, ref float[] anglesZ)
        {
            List<VectorInfo> list = new List<VectorInfo>();
            int len = _sizeBuffer;

            // The array is sized to the whole history, not just the filled part. The last filled
            // slot is never written by the loop below, so it stays false.
            bool[] still = new bool[anglesZ.Length];

            for (int i = 0; i < len - 1; i++)
            {
                float borderROLL=6f;
                float borderYAW=8;

                // A sample counts as still when its own Z angle is under 6 and the next sample's
                // is under 8. For example, 5 followed by 7 is still, but 5 followed by 9 is not.
                still[i] = Math.Abs(anglesZ[i]) < borderROLL && Math.Abs(anglesZ[i + 1]) < borderYAW;
            }

            
            VectorInfo tp = new VectorInfo();
            int start = 0;

            // A zone ends where the still flag flips. Flips in the last 10 samples are not looked
            // for, so those samples join the final zone. tp is a struct, so each Add stores a copy
            // and reusing tp does not change earlier entries.
            for (int i = 1; i < len-10; i++)
            {
                if (still[i] != still[i - 1])
                {
                    tp.Start = start;
                    tp.End = i;

                    if (still[i - 1]) tp.Status = VectorInfo.StatusVector.Pause; else SetActivityParam(ref anglesXY, ref anglesZ, ref tp);
                    start = i;
                    list.Add(tp);
                }
            }

            // The zone after the last flip runs to the end, with the state of its first sample.
            if (len > 0)
            {
                tp.Start = start;
                tp.End = len;
                if (still[start]) tp.Status = VectorInfo.StatusVector.Pause; else SetActivityParam(ref anglesXY, ref anglesZ, ref tp);
                list.Add(tp);
            }

            return list.ToArray();
        }

        /// <summary>
        /// Copies the first sizeBuffer values in reverse order, turning newest-first into
        /// oldest-first.
        /// </summary>
        public float[] Reverse(float[] src, int sizeBuffer)
        {
            float[] re = new float[sizeBuffer];

            int j = sizeBuffer-1;
            for (int i = 0; i < sizeBuffer; i++)
            {
                 re[i] = src[j];
                j--;
            }

            return re;
        }

        /// <summary>
        /// With revers set, the filled samples are analysed oldest first; otherwise newest first.
        /// </summary>
        public VectorInfo[] Test(int pauseRadius, int minLenPause, bool revers)
        {
            VectorInfo[] list=null;
            
            // Without revers, the live arrays are passed directly, so findPauseZone reads them in
            // place, newest first.
            if (revers)
            {
                float[] reAnglesXY = Reverse(_anglesXY, _sizeBuffer);
                float[] reAnglesZ = Reverse(_anglesZ, _sizeBuffer);
                list = findPauseZone(ref reAnglesXY, ref reAnglesZ);
            }
            else list = findPauseZone(ref _anglesXY, ref _anglesZ);
    
            return list.ToArray();
        }

      
    }
}
