/*
 * Holds one step of a gesture as plain settable data: a main type and a subtype, a duration and a
 * length, two free parameters, two angles and an on flag. Nothing here checks or links the values.
 * The two constructors fill only the type, the duration and, in the first, ParamA, and every other
 * field keeps its default until a caller sets it. TraceUnit builds on it by adding a sample range.
 */
using System;


namespace GestureLibrary.AnalizatorRealTime
{
    public class ActionUnit
    {
        public enum SubTypeAction
        { 
           Undef=0,
           StrightMoveXY,
           StrightMoveZ
        }

        public enum TypeAction
        {
           Undef=0,
           Pause,
           Activies,
           RotateLeft,
           RotateRight,
           Rotate
        }

        private int _lenghtTime = 0;
        private float _lenght = 0;
        /// <summary>
        /// Pause is only the field default, because both constructors overwrite it with their type
        /// argument.
        /// </summary>
        protected ActionUnit.TypeAction _type = ActionUnit.TypeAction.Pause;
        protected ActionUnit.SubTypeAction _subType = ActionUnit.SubTypeAction.Undef;
        private float _paramA = 0;
        private float _paramB = 0;
        private float _angleXY = 0;
        private float _angleZ = 0;
        private bool _on = true;


        public ActionUnit(TypeAction type, int lenght, float param) 
        {
            _type = type; LenghtTime = lenght;
            ParamA = param;
        }

        public ActionUnit(TypeAction type, int lenght) { _type = type; LenghtTime = lenght; }

        public int LenghtTime { get { return _lenghtTime; } set { _lenghtTime = value; } }
        public float Lenght { get { return _lenght; } set { _lenght = value; } }
        public float ParamA { get { return _paramA; } set { _paramA = value; } }
        public float ParamB { get { return _paramB; } set { _paramB = value; } }
        public float AngleXY { get { return _angleXY; } set { _angleXY = value; } }
        public float AngleZ { get { return _angleZ; } set { _angleZ = value; } }

        public ActionUnit.TypeAction Type { get { return _type; } set { _type = value; } }
        public ActionUnit.SubTypeAction SubType { get { return _subType; } set { _subType = value; } }

        /// <summary>
        /// Gives a short label for the subtype: "XY" or "Z" for the two straight moves, and "__"
        /// for Undef or any other value.
        /// </summary>
        public string SubTypeName()
        {
            if (_subType == SubTypeAction.StrightMoveXY) return "XY";
            else if (_subType == SubTypeAction.StrightMoveZ) return "Z";
            else return "__";
        }

        public bool On { get { return _on; } set { _on = value; } }

    }
}
