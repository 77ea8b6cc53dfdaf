/*
 * Describes one zone of a recorded path: its sample range, its kind (pause, increase, reduction or
 * rotator), its axis, its start and end points, a center, the pause settings and the roll and yaw
 * peaks. Length, duration, speed and the two angles are computed on each read from the stored
 * points and range rather than stored. The string properties turn a zone into display text and
 * into a source-code line that calls gesture.AddAction. Because it is a struct, it is copied on
 * assignment, so a changed copy taken from a list must be written back.
 */
using GestureLibrary.Utils;

namespace GestureLibrary.AnalizatorRealTime
{
    public struct VectorInfo
    {
        public enum AxisStatus
        { XY,Z,XYZ,Roll,Yaw,PLUS}

        public enum StatusVector
        {
             Pause,Increase,Reduction,Rotator
        }

        AxisStatus _axis;
        int _start;
        int _end;
        bool _checked;
        long _timeStamp;
        Vector3 _center;
        int _pauseRadius;
        int _minLenPause;
        Vector3 _startPoint;
        Vector3 _endPoint;
   
        public AxisStatus Axis { get { return _axis; } set { _axis = value; } }

        public string AxisInfo
        {
            get
            {
                // A Rotator zone reads Yaw when Axis is XY and Roll for every other axis. Other
                // moving kinds show the axis name, and pauses show nothing.
                if (Status == StatusVector.Pause) return "";
                else if (Status == StatusVector.Rotator) { if (Axis == AxisStatus.XY) return "Yaw"; else return "Roll"; }
                return Axis.ToString();
            }
        }

        public string Name
        {
            get
            {
                if (Status == StatusVector.Pause) return "Pause";
                else if (Status == StatusVector.Increase) return "Increase";
                else if (Status == StatusVector.Reduction) return "Reduction";
                else if (Status == StatusVector.Rotator) return "Rotator";
                return "Undef";
            }
        }

        public string FromTo
        {
            get
            {
                return Start.ToString() + " : " + End.ToString();
            }
        }

        public string Param
        {
            get
            {
                // The values shown depend on the kind: pause settings for Pause, roll and yaw for
                // Rotator, and the two direction angles for the rest. Command embeds this text as
                // constructor arguments.
                if (Status == StatusVector.Pause) return MinLenPause.ToString()+" , "+PauseRadius.ToString();
                else if (Status == StatusVector.Rotator) return Roll.ToString("F00") + " , " + Yaw.ToString("F00");
                return AngleXY.ToString("F00")+" , "+ AngleZ.ToString("F00");
            }
        }

        public int Start { get { return _start; } set { _start = value; } }
        public int End { get { return _end; } set { _end = value; } }

        public string Command
        {
            get
            {
                string code;

                // Builds one line of C# source text. A Rotator line adds the duration and axis,
                // and a moving zone's line also adds the length, all formatted from the properties
                // below.
                if (Status == StatusVector.Pause) code = "  gesture.AddAction( new ixveMexPause(" + Param + "));";
                else
                    if (Status == StatusVector.Rotator) code = "  gesture.AddAction( new ixveMexRotate(" + Param + " , " + LenghtTime.ToString() + " , VectorInfo.AxisStatus." + AxisInfo + "));";
                    else
                        code = "  gesture.AddAction( new ixveMexAction(" + Param + " , " + LenghtTime.ToString() + " , " + Lenght.ToString("F00") + " , VectorInfo.AxisStatus." + AxisInfo + "));";
                return code;
            }
        }

        public float Speed
        {
            get 
            {
                // A zero-length range gives speed 0 instead of dividing by zero. For example,
                // Start 10, End 30 and points 0.05 apart give Lenght 50 and Speed 2.5.
                if (LenghtTime == 0) return 0;
                return Lenght / LenghtTime; 
            }
        }

        public bool Checked { get { return _checked; } set { _checked = value; } }

        /// <summary>
        /// Counts End minus Start, so a pause with Start equal to End has duration 0.
        /// </summary>
        public int LenghtTime { get { return _end-_start; } }
        /// <summary>
        /// Takes the straight-line distance between StartPoint and EndPoint and multiplies it by
        /// 1000. The path between the two points is not measured.
        /// </summary>
        public float Lenght { get { return  1000*(EndPoint - StartPoint).Length(); } }


        private StatusVector _status;

        public StatusVector Status
        {
            get
            {
                return _status;
            }

            set
            {
                _status = value;
            }
        }

        public long TimeStamp
        {
            get
            {
                return _timeStamp;
            }

            set
            {
                _timeStamp = value;
            }
        }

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

        public int PauseRadius
        {
            get
            {
                return _pauseRadius;
            }

            set
            {
                _pauseRadius = value;
            }
        }

        public int MinLenPause
        {
            get
            {
                return _minLenPause;
            }

            set
            {
                _minLenPause = value;
            }
        }

        public Vector3 StartPoint
        {
            get
            {
                return _startPoint;
            }

            set
            {
                _startPoint = value;
            }
        }

        public Vector3 EndPoint
        {
            get
            {
                return _endPoint;
            }

            set
            {
                _endPoint = value;
            }
        }

        /// <summary>
        /// Gives the direction of the step from A to B projected on X and Y, as returned by
        /// VectorUtils.CalkAngle2d.
        /// </summary>
        private float angleXY(Vector3 pt3A,Vector3 pt3B)
        {
        
            Vector2 pt0 = new Vector2(pt3A.X, pt3A.Y);
            Vector2 pt1 = new Vector2(pt3B.X, pt3B.Y);
            return VectorUtils.CalkAngle2d(pt1 - pt0);
        }

        /// <summary>
        /// Works like angleXY but projects on X and Z.
        /// </summary>
        private float angleZ(Vector3 pt3A, Vector3 pt3B)
        {
            Vector2 pt0 = new Vector2(pt3A.X, pt3A.Z);
            Vector2 pt1 = new Vector2(pt3B.X, pt3B.Z);
            return VectorUtils.CalkAngle2d(pt1 - pt0);
        }

        public float AngleXY
        {
            get 
            {
                return angleXY(StartPoint,EndPoint);
            }
        }

        public float AngleZ
        {
            get
            {
                return angleZ(StartPoint, EndPoint); 
            }
        }

        float _roll;
        public float Roll
        {
            get
            {
                return _roll;
            }

            set
            {
                _roll = value;
            }
        }

        float _yaw;
        public float Yaw
        {
            get
            {
                return _yaw;
            }

            set
            {
                _yaw = value;
            }
        }
    }
}
