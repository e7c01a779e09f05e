using System;
using System.Drawing;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// Physical constants and plane geometry on campaign feet. Reached through instance fields
    /// (MyCamp.P and others), so the members are instance members.
    /// </summary>
    public class clsPhyconst
    {
        public readonly float FEET_PER_METER = 3.2808399f;
        public readonly float FEET_PER_KM = 3280.8399f;
        public readonly float KM_TO_FT = 3280.8399f;
        public readonly float NM_TO_FT = 6076.11549f;
        public readonly float DTR = (float)(Math.PI / 180.0);
        public readonly float RTD = (float)(180.0 / Math.PI);
        public readonly double EARTH_RADIUS_FT = 20925646.3;
        public readonly double FT_PER_DEGREE = 20925646.3 * Math.PI / 180.0;

        /// <summary>
        /// True course in degrees (0 to 360, clockwise from north) from one point to another;
        /// X is north and Y is east, as in the campaign's feet.
        /// </summary>
        public double Track(PointF from, PointF to)
        {
            double north = to.X - from.X;
            double east = to.Y - from.Y;
            double deg = Math.Atan2(east, north) * 180.0 / Math.PI;
            return deg < 0 ? deg + 360.0 : deg;
        }

        public double Distance(ref PointF from, PointF to)
        {
            double dx = to.X - from.X;
            double dy = to.Y - from.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
