/*
 * Converts between radians and degrees, computing in double and rounding to float; 180 degrees
 * gives pi.
 */
using System;

namespace GestureLibrary.Utils
{
    public static class MathHelper
    {
        public static float ToDegrees(float radians)
        {
            return (float)(radians * 180.0 / Math.PI);
        }

        public static float ToRadians(float degrees)
        {
            return (float)(degrees * Math.PI / 180.0);
        }
    }
}
