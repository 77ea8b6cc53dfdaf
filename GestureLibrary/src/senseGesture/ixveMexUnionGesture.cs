using System;
using System.Collections.Generic;
using System.Linq;
using GestureLibrary.Api;

namespace GestureLibrary.senseGesture
{
    /// <summary>
    /// Combines several named gestures into one when all were recognized with close enough
    /// timestamps.
    /// </summary>
    public class ixveMexUnionGesture : ixveMexGesture
    {
        int _maxDispersion;
        int _minDispersion;
        // содержит имена жестов подходящих под юнион-жест
        string[] _events = null;

        // максимально возможное отличие во времени срабатывания в миллисекундах
        public ixveMexUnionGesture(string name, bool genRecognizeEvent, string[] events, int minDispersion, int maxDispersion)
            :base(name, genRecognizeEvent)
        {
            _type = ixveMexGesture.Type.UnionGesture;
            _events = events;
            _maxDispersion = maxDispersion;
            _minDispersion = minDispersion;
        }

        // gestures: the latest recognition of each gesture; every name in _events must be among them
        public GestureInfo TestGesture(List<GestureInfo> gestures)
        {
            
            // Every name in _events must be present in gestures; a list shorter than _events can
            // never hold them all, so it is rejected before any lookup.
            int n=_events.Length ;
            if (gestures.Count >= n)
            {
                // здесь предполагаем что имена в gestures - уникальны
                bool ok = true;
                long min = long.MaxValue;
                long max = long.MinValue;
                long delta;
                foreach (string name in _events)
                {
                    // Only the first gesture with a matching name is used, so duplicate names in
                    // gestures are not considered.
                    GestureInfo gi = FindGesture(name, gestures);
                    if (gi == null)
                        return null;
                    min = Math.Min(min, gi.TimeStamp);
                    max = Math.Max(max, gi.TimeStamp);
                }
                // расстояние между максимально и минимально распознанных событий в кадрах
                delta = (max - min) / 32;
                // The comparison is strict: a delta equal to _maxDispersion fails; _minDispersion
                // is never checked here.
                if (_maxDispersion > delta)
                    return new GestureInfo(_name, 1.0f, min + (max - min) / 2, _genEvent);
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Linear scan by exact, case-sensitive name; returns null when no gesture matches.
        /// </summary>
        GestureInfo FindGesture(string name, List<GestureInfo> gestures)
        {
            foreach (GestureInfo gi in gestures)
                if (gi.Name == name)
                    return gi;
            return null;
        }

    }
}
