/*
 * Keeps the most recent marks in a fixed-size history, newest at index 0, and reads back the path
 * of one joint across them. Set copies each incoming mark and shifts the array down one slot, so
 * once the array is full the oldest mark falls off the end. SizeBuffer counts the filled slots and
 * stops at the array size. GetPathBone and Get read only those filled slots, and Clear empties
 * them so that filling restarts from zero.
 */
using GestureLibrary.Api;
using GestureLibrary.Utils;

namespace GestureLibrary.AnalizatorRealTime
{
    public class MarkArray
    {
        private int _sizeArray = 100;
        private string _name;
        private IMark[] _marks = null;
        private int _sizeBuffer = 0;
        private bool _fullBuffer = false;

        public MarkArray(int sizeArray,string name)
        {
              _sizeArray = sizeArray;
              Name = name;
              _marks = new IMark[_sizeArray];
        }

        public string Name { get { return _name; } set { _name = value; } }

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

            // Only the filled slots can hold marks, so nulling up to _sizeBuffer clears every
            // reference.
            for (int i = 0; i < _sizeBuffer; i++)
                _marks[i] = null;
 
            _sizeBuffer = 0;
        }

        public void Set(IMark imark)
        {
             // The mark is copied so that later changes to the caller's object do not alter the
             // history. A null argument throws here.
             IMark newMark=imark.Copy();

             // Shifts every slot down by one, starting from the end and dropping the last. With a
             // size of 100, slot 99 takes slot 98's mark, and so on down to slot 1.
             int j=_sizeArray-1;
             for (int i = 0; i < _sizeArray-1; i++)
             {

                 _marks[j] = _marks[j-1];
                 j--;
             }

             _marks[0] = newMark;

             if (!_fullBuffer)
             {
                 _sizeBuffer++;
                 if (_sizeBuffer >= _sizeArray) _fullBuffer = true;
             }

        }

        public Vector3[] GetPathBone(senseJointType type)
        {
            if (_sizeBuffer == 0) return null;

            // Points run newest first. Every filled mark must contain a joint of this type, since
            // a missing one leaves ij null and reading Place then throws.
            Vector3[] path = new Vector3[_sizeBuffer];

            for (int i = 0; i < _sizeBuffer; i++)
            {
                IJoint ij = FindJoint(_marks[i], type);
                path[i] = ij.Place;
            }

            return path;
        }

        public Vector3[] GetPathBone(senseJointType type,int start)
        {
             if (_sizeBuffer == 0) return null;

            // start must lie in 0.._sizeBuffer. With 10 filled slots and start 4, the result has 6
            // points taken from indices 4 to 9.
            Vector3[] path = new Vector3[_sizeBuffer - start];

            for (int i = start; i < _sizeBuffer; i++)
            {
                IJoint ij = FindJoint(_marks[i], type);
                path[i - start] = ij.Place;
            }

            return path;
        }



        /// <summary>
        /// The mark index places back, 0 the newest; null past the filled slots.
        /// </summary>
        public IMark Get(int index)
        {
            if (index < 0 || index >= _sizeBuffer) return null;
            return _marks[index];
        }

        /// <summary>
        /// Does a linear search and returns the first joint of the given type, or null when the
        /// mark is null or has no such joint.
        /// </summary>
        public static IJoint FindJoint(IMark mark, senseJointType type)
        {
            if (mark == null) return null;
            foreach (IJoint i in mark.Joints)
            {
                if (i.SenseJointType == type) return i;
            }

            return null;
        
        }
     }
}
