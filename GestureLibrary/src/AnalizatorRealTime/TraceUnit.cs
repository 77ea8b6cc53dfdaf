/*
 * Extends ActionUnit with an inclusive sample range and with display text: the parameter string,
 * the type name and the from-to range. Both constructors pass zero for the duration and parameter
 * to the base, then set LenghtTime from the range. AddedUnit holds a list of further units and
 * stays null until it is set.
 */
using System.Collections.Generic;

namespace GestureLibrary.AnalizatorRealTime
{
    public class TraceUnit:ActionUnit
    {
        int _start=0;
        int _end=0;

        private List<TraceUnit> _addedUnit = null;
      
        public TraceUnit(ActionUnit.TypeAction type, int start, int end)
            : base(type, 0, 0)
        {
            Start = start;
            End = end;
            // The range is inclusive, so Start 5 and End 9 give a length of 5.
            // VectorInfo.LenghtTime instead counts End minus Start.
            LenghtTime = End - Start + 1;
        }

        public TraceUnit(ActionUnit.TypeAction type, int start, int end,float param)
            : base(type, 0, 0)
        {
             Start = start;
            End = end;
            LenghtTime = End - Start + 1;
            ParamA = param;
        }

        public int Start { get { return _start; } set { _start = value; } }

        public int End { get { return _end; } set { _end = value; } }

        /// <summary>
        /// The text depends on the type. Pause shows ParamA, Rotate shows ParamA and ParamB, and
        /// Activies shows the angle for its straight-move subtype. Any other case gives an empty
        /// string.
        /// </summary>
        public string Param()
        {
            if (_type == ActionUnit.TypeAction.Pause) return "power: " + ParamA.ToString();
            else if (_type == ActionUnit.TypeAction.Rotate) 
            {
                return "rotate Z: " + ParamA.ToString("F0")+" - "+ParamB.ToString("F0");
            }
            else if (_type == ActionUnit.TypeAction.Activies)
            {
                if (_subType == SubTypeAction.Undef) return "";
                else if (_subType == SubTypeAction.StrightMoveXY) return "angle: " + AngleXY.ToString("F0");
                else if (_subType == SubTypeAction.StrightMoveZ) return "angle: " + AngleZ.ToString("F0");
                else return "";
            }
            return "";
        }

        /// <summary>
        /// Gives the type name only while the subtype is Undef, and an empty string otherwise.
        /// </summary>
        public string Name()
        {
            if (_subType == SubTypeAction.Undef) return _type.ToString();
            else return "";
        }


        public string FromTo()
        { 
              return Start.ToString()+" - "+End.ToString();
        }

        public List<TraceUnit> AddedUnit
        {
            get
            {
                return _addedUnit;
            }

            set
            {
                _addedUnit = value;
            }
        }


    }
}
