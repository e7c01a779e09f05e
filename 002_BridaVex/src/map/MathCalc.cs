using System;

namespace BridaVex.map
{
    internal class MathCalc
    {
        /// <summary>
        /// Example: 180 degrees gives π radians.
        /// </summary>
        public static double Deg2Rad(double deg)
        {
            return deg * (Math.PI / 180);
        }

    }
}
