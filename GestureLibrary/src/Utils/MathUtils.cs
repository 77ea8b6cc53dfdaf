/*
 * Holds math and debug helpers: an angle in degrees taken from one component of a normalized
 * direction, a dump of float arrays to text files, and a 5-point median filter. The public
 * medianfilter pads the signal with mirrored edges before calling MedianFilter, so its output has
 * the same length as its input. deltafilter flattens points where the net movement over the next 8
 * steps is shorter than a limit.
 */
using System;

using System.IO;
using GestureLibrary.Api;

namespace GestureLibrary.Utils
{
    public static class MathUtils
    {

        public static void ClearFile(string name)
        {
            FileInfo fi = new FileInfo(name);
            if (fi.Exists)
                fi.Delete();
        }

        public static float calkAngle(float dx)
        {
            // Arccosine in degrees: dx = 1 gives 0, dx = 0 gives 90, dx = -1 gives 180; input
            // outside [-1, 1] gives NaN from Math.Acos.
            return MathHelper.ToDegrees((float)Math.Acos(dx));

        }
        // расчет угла между отрезком AB в проекции XY и углом четветри
        public static float calkAngleXY(Vector3 A, Vector3 B)
        {
            Vector3 direction = B - A;
            // After normalizing, direction.X is the cosine of the angle between AB and the X axis.
            // Because Z is kept, the result is not a pure XY-plane angle when AB has a Z part.
            direction = Vector3.Normalize(direction);

            return calkAngle(direction.X);
        }


        // расчет угла между отрезком AB в проекции XZ и углом четветри
        public static float calkAngleXZ(Vector3 A, Vector3 B)
        {
            Vector3 direction = B - A;
            direction = Vector3.Normalize(direction);

            // Uses the Z component, so this is the angle between AB and the Z axis.
            return calkAngle(direction.Z);
        }


        /******************************************************************************************************
         *   функции работы с файлами отладки
         * *****************************************************************************************************/

        // сохранить заданный массив данных в файле с заданным именем
        public static void SaveToFile(string name, float[] signal)
        {
            ClearFile(name);
            // The file is deleted first and then opened for appending, so each call leaves a file
            // holding only this signal, one value per line.
            StreamWriter file = new StreamWriter(name, true);
            for (int i = 0; i < signal.Length; i++)
            {
                file.WriteLine(signal[i].ToString());
            }
            file.Close();
        }

        /// <summary>
        /// Expects a signal already padded by two points at each end. For each i from 2 to len-3,
        /// it sorts the first three places of the window signal[i-2..i+2], leaving the median in
        /// slot 2, and stores it at result[i-2]. So result gets len-4 values. Example: window 5, 1,
        /// 9, 3, 7 becomes 1, 3, 5, ..., giving 5.
        /// </summary>
        public static void MedianFilter(float[] signal, float[] result)
        {
            int len = signal.Length;
            for (int i = 2; i < len - 2; i++)
            {
                float[] mediana = new float[5];
                {
                    int j = 0;
                    for (; j < 5; j++)
                        mediana[j] = signal[i - 2 + j];
                }

                {
                    int j1 = 0;
                    int j2 = 0;
                    for (j1 = 0; j1 < 3; j1++)
                    {
                        int min = j1;
                        for (j2 = j1 + 1; j2 < 5; j2++)
                            if (mediana[j2] < mediana[min]) min = j2;
                        float cache = mediana[j1];
                        mediana[j1] = mediana[min];
                        mediana[min] = cache;
                    }
                }
                result[i - 2] = mediana[2];
            }
        }
        // результат в массиве
        public static void medianfilter(float[] signal, float[] result)
        {
            int len = signal.Length;
            if (len < 1)
                return;
            // A single point is copied as it is, because the mirroring below reads signal[1].
            if (len == 1)
                result[0] = signal[0];
            else
            {
                // приготовим массив со вставками
                float[] sigofminus = new float[len + 4];
                {
                    int j = 2;
                    for (; j < len + 2; j++) sigofminus[j] = signal[j - 2];
                }
                {
                    int j = 0;
                    for (; j < 2; j++)
                    {
                        sigofminus[j] = signal[1 - j];
                        sigofminus[len + 2 + j] = signal[len - 1 - j];
                    }
                }
                MedianFilter(sigofminus, result);
            }
        }

        // интегрирование с выбросом точек при резком увеличении длины
        public static void deltafilter(Vector3[] signal, float lenTrick)
        {
            int len = signal.Length;
            // All differences are taken before any point is changed, so later windows still test
            // the original steps.
            Vector3[] delta = new Vector3[len - 1];

            for(int i=0;i<len-1; i++)
            {
                delta[i] = signal[i + 1] - signal[i];
            }

            int lenTest = 8;

            // dSum over 8 steps equals signal[i+8] - signal[i]. If that net shift is shorter than
            // lenTrick, signal[i+1] is set to signal[i]. Only windows with i < len - 9 are tested.
            for (int i = 0; i < len - 1 - lenTest; i++)
            {
                Vector3 dSum=Vector3.Zero;
                for (int j = 0; j < lenTest; j++)
                    dSum += delta[i + j];

                float lgSum = dSum.Length();

                // нашли треволнение - lenTest точек смотрят из одной точки
                if (lgSum < lenTrick)
                {
                    // точку вставляем
                    dSum = Vector3.Zero;
                    for (int j = 0; j < lenTest; j++)
                        dSum += signal[i + j];
                    signal[i + 1] = signal[i];
                }
            }

        }

    }
}
