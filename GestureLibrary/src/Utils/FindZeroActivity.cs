using GestureLibrary.Api;

namespace GestureLibrary.Utils
{
    // статическая библиотека анализа сигналов - включения и отключения датчиков
    // в основном для обнаружения выстрелов
    public static class FindZeroActivity
    {
        // интерпретируется именно этот интервал - выстрелом по идее не даст
        // один непрерывный интервал ниже  порогового уровня
        public static bool extractAction(
           float[] pts // исходный сигнал
           , float threshold // пороговое значение
           , float gisterezis
           , int zeroLenBefore // до распознаваемого действия должно быть достаточно времени тишины - без намека на действие
           , ref int startIndex, ref int endIndex // начало выброшенного датчика - ниже порога (если транкировка будет - корректируется внутри)
            )
        {
            // First sample at or below threshold; the quiet period is measured forward from here.
            int i = FindThrehold(0, pts, threshold, true);
            if (i < 0) return false;
            // перед этим должно быть достаточно времени молчания иначе это пук и ветер
            if (!TestBelowThresholdLenght(i, pts, threshold, zeroLenBefore, true)) return false;

            // нашли краевые точки устойчивой активности
            int iBegin = FindThrehold(i, pts, threshold, false);
            if (iBegin < 0) return false;

            // запаса точек достаточно
            int iEnd = FindThrehold(iBegin, pts, threshold - gisterezis, true);
            if (iEnd < 0) return false;
                      // потом должно быть достаточно времени молчания  - иначе пук
            if (!TestBelowThresholdLenght(iEnd, pts, threshold, 25, true)) return false;

            // The ref outputs are written before the length check, so on a too-long burst the
            // caller still gets changed indices with a false result.
            startIndex = iBegin;
            endIndex = iEnd;
            // Bursts longer than 40 samples are rejected; exactly 40 passes.
            if (endIndex - startIndex > 40) return false;

            return true;
        }
        /// <summary>
        /// Returns the quiet stretch before the first rise: from the first sample at or below
        /// threshold to the first sample above it after that.
        /// </summary>
        public static bool extractPauseAction(float[] pts, float threshold, ref int startIndex, ref int endIndex)
        {
            int i = FindThrehold(0, pts, threshold, true);
            if (i < 0) return false;

            int iBegin = FindThrehold(i, pts, threshold, false);
            if (iBegin < 0) return false;

            // Outputs are set before the length check, so they change even when false is returned.
            startIndex = i;
            endIndex = iBegin;

            if (endIndex - startIndex > 40) return false;

            return true;

        }


        /// <summary>
        /// Returns the first index from start that is at or below (isBelow) or strictly above the
        /// threshold, or -1 if none.
        /// </summary>
        static int FindThrehold(int start, float[] pts, float threshold, bool isBelow)
        {
            for (int i = start; i < pts.Length; i++)
            {
                if (isBelow)
                {
                    if (pts[i] <= threshold)
                        return i;
                }
                else
                {
                    if (pts[i] > threshold)
                        return i;
                }

            }
            return -1;
        }

        // проверка что всё ниже порога до достижения длины минимальной длины
        static bool TestBelowThresholdLenght(int start, float[] pts, float threshold, int minLen, bool up)
        {
            // up walks forward from start, otherwise backward; both count start itself and fail
            // when leaving the array before minLen samples.
            if (up)
            {
                int i = start; // предполаем что текущаая точка - ниже треша
                for (int j = 0; j < minLen; i++, j++)
                {
                    if (i >= pts.Length)
                        return false;
                    if (pts[i] > threshold)
                        return false;
                }
                return true;
            }
            else
            {
                int i = start; // предполаем что текущаая точка - ниже треша
                for (int j = 0; j < minLen; i--, j++)
                {
                    if (i < 0)
                        return false;
                    if (pts[i] > threshold)
                        return false;
                }

                return true;
            }
        }

    }
}
