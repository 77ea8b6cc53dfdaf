/*
 * Segments a stream of 3D points into pauses and movements. Set mirrors X and pushes each point
 * with its timestamp onto a 300-slot history, newest at index 0. Test walks the filled samples,
 * optionally reversed to oldest first, and grows a bounding sphere from each position with
 * CalkSphere. Runs that stay within pauseRadius for at least minLenPause samples become pauses,
 * and a seed pause at sample 0 plus a possible closing one are added. MergePauses then joins
 * pauses separated by fewer than 3 samples, and CreateActivies fills each gap with Increase zones,
 * splitting a gap with an extra pause when the path goes out and comes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GestureLibrary.Utils;

namespace GestureLibrary.AnalizatorRealTime
{
    /// <summary>
    /// A plain center and radius pair, filled by CreateFromPoints.
    /// </summary>
    public struct BoundingSpherePure
    {
        private Vector3 _center;

        private float _radius;

        public Vector3 Center
        {
            get
            {
                return _center;
            }

            set
            {
                _center = value;
            }
        }

        public float Radius
        {
            get
            {
                return _radius;
            }

            set
            {
                _radius = value;
            }
        }
    }
    
    public class VectorSmart
    {
        private const int _sizeArray=300;
        Vector3[] _playJointsA=null;
        long[] _timeStamp=null;
        int _sizeBuffer=0;
        private bool _fullBuffer= false;

        public VectorSmart()
        {
             _playJointsA = new Vector3[_sizeArray];
             _timeStamp = new long[_sizeArray];
        }

        public void Set(Vector3 markA,long timeStamp) 
        {
            // Only X is negated, which mirrors the point left to right.
            Vector3 point0 = new Vector3(-markA.X, markA.Y, markA.Z);
            int j=_sizeArray-1;
            for (int i = 0; i < _sizeArray - 1; i++)
            {
                _playJointsA[j] = _playJointsA[j - 1];
                _timeStamp[j] = _timeStamp[j-1];
                j--;
            }
            _playJointsA[0] = point0;
            _timeStamp[0] = timeStamp;
            
            // Counts filled samples up to 300. After that the count stays at 300 while the oldest
            // samples drop off.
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
            get { return _sizeBuffer; }
        }

        public void Clear()
        {
            _fullBuffer = false;
            
            for (int i = 0; i < _sizeBuffer; i++)
            {
                _playJointsA[i] = Vector3.Zero;
                _timeStamp[i] = 0;
            }

            _sizeBuffer = 0;
        }

        /// <summary>
        /// Replaces infos with a new list in which any zone starting fewer than maxDistatnce
        /// samples after the previous zone's end is folded into the last kept zone by moving its
        /// End. For example, with 3, zones 0..0 and 2..10 become one zone 0..10 that keeps the
        /// first zone's Center and points. The gap is measured from infos[i], not from the merged
        /// zone. Lists with fewer than 2 entries are left as they are.
        /// </summary>
        private void MergePauses(ref List<VectorInfo> infos,int maxDistatnce)
        {
             if (infos.Count < 2) return;
             List<VectorInfo> newInfos = new List<VectorInfo>();
             newInfos.Add(infos[0]);

             for (int i = 0; i < infos.Count - 1; i++)
             {
                 int dist = infos[i + 1].Start - infos[i].End;
                 if (dist < maxDistatnce)
                 {
                     // VectorInfo is a struct, so the last entry is copied, changed and then put
                     // back in place of the old one.
                     VectorInfo tempoInfo = newInfos.Last();
                     tempoInfo.End = infos[i + 1].End;
                     newInfos.RemoveAt(newInfos.Count - 1);
                     newInfos.Add(tempoInfo);
                 }
                 else newInfos.Add(infos[i + 1]);
             }

             infos = newInfos;

        }

        /// <summary>
        /// Rebuilds infos so that between each pair of neighbouring pauses an Increase zone runs
        /// from the first pause's End to the next pause's Start, using the pause centers as its end
        /// points. When CalkMonotonicaly finds a turning point in the gap, the gap is split into
        /// Increase, Pause and Increase around it. The result keeps the first pause and alternates
        /// movement and pause from there.
        /// </summary>
        private void CreateActivies(ref List<VectorInfo> infos, ref  Vector3[] points)
        {
            if (infos.Count < 2) return;
             List<VectorInfo> newInfos = new List<VectorInfo>();
             newInfos.Add(infos[0]);

             for (int i = 1; i <infos.Count; i++)
             {
                 int start = infos[i-1].End;
                 int end = infos[i].Start;
                 VectorInfo pauseInfo = new VectorInfo();
                 Vector3 pausePlace = Vector3.Zero;
                 // Returns the sample index of a turning point inside the gap, or -1 if there is
                 // none. pausePlace receives that sample's position.
                 int newPause = CalkMonotonicaly(ref points, start, end, ref pausePlace);

                 if (newPause > 0)
                 {
                     pauseInfo.Status = VectorInfo.StatusVector.Pause;
                     pauseInfo.Start = newPause;
                     pauseInfo.End = newPause;
                     pauseInfo.StartPoint = pauseInfo.EndPoint = pausePlace;
                 }
                 VectorInfo incInfo = new VectorInfo();
                 incInfo.Status = VectorInfo.StatusVector.Increase;

                 if (newPause <= 0)
                 {
                     incInfo.Start = start;
                     incInfo.End = end;
                     incInfo.StartPoint = infos[i - 1].Center;
                     incInfo.EndPoint = infos[i].Center;
                     newInfos.Add(incInfo);
                     newInfos.Add(infos[i]);
                 }
                 else
                 {
                     incInfo.Start = start;
                     incInfo.End = newPause;
                     incInfo.StartPoint = infos[i - 1].Center;
                     incInfo.EndPoint = pausePlace;
                     newInfos.Add(incInfo);
                     newInfos.Add(pauseInfo);

                     // incInfo was already added as a copy, so reusing it for the second half does
                     // not change the first half.
                     incInfo.Start = newPause;
                     incInfo.End = end;
                     incInfo.StartPoint = pausePlace;
                     incInfo.EndPoint = infos[i].Center;

                     newInfos.Add(incInfo);
                     newInfos.Add(infos[i]);



                 }


             }

             infos = newInfos;

        }

        public Vector3[] Reverse(Vector3[] src, int sizeBuffer)
        {
            Vector3[] re = new Vector3[sizeBuffer];

            int j = sizeBuffer - 1;
            for (int i = 0; i < sizeBuffer; i++)
            {
                re[i] = src[j];
                j--;
            }

            return re;
        }

        public  VectorInfo[] Test(int pauseRadius, int minLenPause, bool revers)
        {
            // Without revers, the live arrays are read in place, newest first.
            Vector3[] points = _playJointsA;
            long[] times = _timeStamp;
            // An empty buffer has nothing to reverse; the timestamps are reversed with the points.
            if (revers && _sizeBuffer > 0)
            {
                points = Reverse(_playJointsA, _sizeBuffer);
                times = _timeStamp.Take(_sizeBuffer).Reverse().ToArray();
            }

            List<VectorInfo> infos = new List<VectorInfo>();

            // Adds a seed pause at sample 0, using that sample as its place. A pause found
            // starting near 0 is merged into it later by MergePauses.
            VectorInfo info = CreatePause(0, 0, times[0], points[0], pauseRadius, minLenPause);
            infos.Add(info);

            int lastPause = -1;

            for (int i = 0; i < _sizeBuffer;)
            {
                Vector3 center = Vector3.Zero;
                // Gets the length of the run from i that fits within pauseRadius. A single point
                // has radius 0, so with a non-negative radius the run is at least 1 sample and i
                // always advances.
                int lenPause = CalkSphere(points, i, pauseRadius, ref center);
                
                // Runs too short to be a pause are skipped whole, so the next sphere starts right
                // after them.
                if (lenPause < minLenPause)
                {
                    i = i + lenPause;
                    continue;
                }
                
                lastPause=i+lenPause-1;
                info = CreatePause(i, lastPause, times[i], center,pauseRadius,minLenPause);
                infos.Add(info);


                // The sample right after a pause is skipped as well. For example, a pause over
                // 10..19 gives lastPause 19, and the scan resumes at 21.
                i = i + lenPause + 1;
            }

            // When the last pause ends more than 5 samples before the end, a one-sample pause is
            // placed at the last filled sample so the final movement has an end. lastPause is -1
            // when no pause was found, so any buffer of 5 or more samples qualifies.
            if ((_sizeBuffer - lastPause) > 5 && infos.Count>0) 
            {
                info = CreatePause(_sizeBuffer - 1, _sizeBuffer - 1, times[_sizeBuffer-1], points[_sizeBuffer-1], pauseRadius, minLenPause);
                infos.Add(info);
            }

            // Merging runs first so that CreateActivies works on the final pauses, since it reads
            // the gaps between them.
            MergePauses(ref infos, 3);
            CreateActivies(ref infos, ref points);

            return infos.ToArray();
        }

        /// <summary>
        /// Grows a window over the stored samples from start until the sphere's radius times 2000
        /// exceeds borderRadius, and returns how many samples fit. The center, of the last sphere
        /// that fits, is scaled by 1000 and then back, so it comes out in input units.
        /// </summary>
        private int CalkSphere(Vector3[] points,int start,float borderRadius,ref Vector3 center)
        {
            // end counts the fitting samples. The sphere is rebuilt from scratch for every larger
            // window, so the cost grows with the square of the run length.
            int end = 0;
            int len = _sizeBuffer;

            for (int i = start; i < len; i++)
            {
                BoundingSpherePure sphere = CreateFromPoints(points, start, i + 1);
                // CreateFromPoints excludes its end, so this sphere covers [start, i].
                float radius = sphere.Radius * 2000;

                // Radius times 2000 is the diameter times 1000. For example, a radius of 0.01
                // gives 20, which breaks the window when borderRadius is below 20.
                if (radius > borderRadius)
                {
                    break;
                }

                center = sphere.Center * 1000;
                end++;

            }

            // If the first window already breaks, center is never set here, and the caller's value
            // is simply divided by 1000.
            center = center / 1000;

            return end;
        }
        
        /// <summary>
        /// Returns the largest distance from referPoint to any sample in [start, end), along with
        /// its index. An empty range returns float.MinValue and index -1.
        /// </summary>
        private float CalkMaximumDistance(ref Vector3[] points,Vector3 referPoint, int start, int end,out int index)
        {
            index = -1;
            float maxDist = float.MinValue;
            for (int i = start; i < end; i++)
            {
                float dist = (points[i] - referPoint).Length();
                if (dist > maxDist)
                {
                    maxDist = dist;
                    index = i;
                }
            }

            return maxDist;
        }

        /// <summary>
        /// Looks for an out-and-back path in the gap. The test passes when the sample farthest from
        /// the start and the sample farthest from the end both lie more than three times the
        /// start-to-end distance away, and neither is within 3 samples of its own end. It then
        /// returns the midpoint index between the two and sets center to that sample. For example,
        /// a gap from (0,0,0) to (0.01,0,0) that reaches x 0.1 exceeds 0.03 from both ends, so it
        /// passes. Gaps under 6 samples return -1.
        /// </summary>
        private int CalkMonotonicaly(ref Vector3[] points, int start, int end, ref Vector3 center)
        {
            int len = end - start;
            if (len < 6) return -1;

            // points[end] is read, so end must be a filled index. It is the start of the following
            // pause.
            float distEnds = (points[end] - points[start]).Length();

            int stepA=-1;
            float maxDistA = CalkMaximumDistance(ref points, points[start], start, end, out stepA);
            int stepB = -1;
            float maxDistB = CalkMaximumDistance(ref points, points[end], start, end, out stepB);
            float borderA=3;
            
            if ((stepA - start) < 3)
                return -1;

            if ((end - stepB) < 3)
                return -1;

            if ((maxDistA > (distEnds * borderA)) && (maxDistB > (distEnds * borderA)))
            { 
               int pause=stepA+(stepB-stepA)/2;
               center = points[pause];
               return pause;
            }
            return -1;

        }

        /// <summary>
        /// Builds an enclosing sphere for the points in [start, end). It picks the axis whose
        /// extreme points lie farthest apart and starts with the sphere between them. It then grows
        /// the sphere for each point still left outside. The result encloses every point in the
        /// range but need not be the smallest such sphere, and an empty range gives radius 0.
        /// </summary>
        public BoundingSpherePure CreateFromPoints(Vector3[] points, int start, int end)
        {

            BoundingSpherePure result = new BoundingSpherePure();
            // Each extreme is kept as a whole point, so the spread along an axis below is the full
            // distance between the two points, not just the distance along that axis.
            Vector3 minX = points[start];
            Vector3 maxX = points[start];
            Vector3 minY = points[start];
            Vector3 maxY = points[start];
            Vector3 minZ = points[start];
            Vector3 maxZ = points[start];

            for (int i = start; i < end; i++)
            {
                if (points[i].X < minX.X) minX = points[i];
                if (points[i].X > maxX.X) maxX = points[i];
                if (points[i].Y < minY.Y) minY = points[i];
                if (points[i].Y > maxY.Y) maxY = points[i];
                if (points[i].Z < minZ.Z) minZ = points[i];
                if (points[i].Z > maxZ.Z) maxZ = points[i];


            }

            float distX;
            float distY;
            float distZ;
            Vector3 center;
            Vector3.Distance(ref maxX, ref minX, out distX);
            Vector3.Distance(ref maxY, ref minY, out distY);
            Vector3.Distance(ref maxZ, ref minZ, out distZ);

            // set initial sphere size
            if (distX > distY)
            {
                if (distX > distZ)
                {
                    // use min/max in x direction
                    Vector3.Lerp(ref maxX, ref minX, 0.5f, out center);
                    result.Radius = distX * 0.5f;
                }
                else
                {
                    // use min/max in z direction
                    Vector3.Lerp(ref maxZ, ref minZ, 0.5f, out center);
                    result.Radius = distZ * 0.5f;
                }
            }
            else if (distY > distZ)
            {
                // use min/max in y direction
                Vector3.Lerp(ref maxY, ref minY, 0.5f, out center);
                result.Radius = distY * 0.5f;
            }
            else
            {
                // use min/max in z direction
                Vector3.Lerp(ref maxZ, ref minZ, 0.5f, out center);
                result.Radius = distZ * 0.5f;
            }

            // Increase the radius of the bounding sphere to fit all points.
            for (int i = start; i < end; i++)
            {
                Vector3 diff = new Vector3();
                diff.X = points[i].X - center.X;
                diff.Y = points[i].Y - center.Y;
                diff.Z = points[i].Z - center.Z;

                float distance = diff.Length();
                if (distance > result.Radius)
                {
                    // Widens the sphere just enough to reach the outside point. The new radius is
                    // midway between the old radius and the distance, and the center moves toward
                    // the point along diff. For example, radius 1 and a point 3 away give radius 2
                    // and a center shift of one third of diff, which is 1 unit.
                    result.Radius = (result.Radius + distance) * 0.5f;
                    center += (1 - result.Radius / distance) * diff;
                }
            }

            result.Center = center;

            return result;
        }


        /// <summary>
        /// Creates a pause at a single place: Center, StartPoint and EndPoint all equal that place,
        /// so its Lenght is 0. The pause settings are recorded for display.
        /// </summary>
        private VectorInfo CreatePause(int start, int end, long timeStamp, Vector3 place,int pauseRadius,int minLenPause)
        {
            return new VectorInfo { Start = start, End = end, Status = VectorInfo.StatusVector.Pause, TimeStamp = timeStamp, Center = place, EndPoint = place, StartPoint = place, PauseRadius = pauseRadius, MinLenPause = minLenPause };
        }


    }
}
