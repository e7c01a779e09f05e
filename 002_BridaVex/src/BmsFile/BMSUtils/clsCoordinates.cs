using System;
using System.Globalization;
using BridaVex.BmsDb;
using GeographicLib.Projections;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// Turns campaign feet (north, east of the theater origin) into latitude and longitude,
    /// either on the sphere the theater's origin sets or, with the new terrain, through the
    /// theater's transverse Mercator projection.
    /// </summary>
    public class clsCoordinates
    {
        public double FALCON_ORIGIN_LAT;
        public double FALCON_ORIGIN_LONG;
        public double CampW;
        public double CampH;
        public double FeetPerPixel;
        public bool EnableNewTerrain;
        public F4Structs.TransverseMercatorMeta TransverseMercatorMeta;
        private readonly clsPhyconst P = new clsPhyconst();

        public clsCoordinates(FalconArea area)
        {
            FALCON_ORIGIN_LAT = area.FALCON_ORIGIN_LAT;
            FALCON_ORIGIN_LONG = area.FALCON_ORIGIN_LONG;
            CampW = area.CampW;
            CampH = area.CampH;
        }

        /// <summary>Both coordinates in decimal degrees, "lat;long", for GetNorthDeg/GetEastDeg.</summary>
        public string FeetToCoordsBoth(double feetNorth, double feetEast)
        {
            double lat;
            double lon;
            if (EnableNewTerrain && TransverseMercatorMeta.theaterSizeInMeters > 0)
            {
                (lat, lon) = Reverse(feetEast / P.FEET_PER_METER + TransverseMercatorMeta.offsetX, feetNorth / P.FEET_PER_METER + TransverseMercatorMeta.offsetY);
            }
            else
            {
                double phi = (FALCON_ORIGIN_LAT * P.FT_PER_DEGREE + feetNorth) / P.EARTH_RADIUS_FT;
                double cphi = Math.Cos(phi);
                lat = phi * 180.0 / Math.PI;
                lon = (FALCON_ORIGIN_LONG * Math.PI / 180.0 * P.EARTH_RADIUS_FT * cphi + feetEast) / (P.EARTH_RADIUS_FT * cphi) * 180.0 / Math.PI;
            }
            return lat.ToString("R", CultureInfo.InvariantCulture) + ";" + lon.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>Projection metres to latitude and longitude on the theater's meridian.</summary>
        private (double, double) Reverse(double x, double y)
        {
            return TransverseMercator.UTM.Reverse(TransverseMercatorMeta.Meridian, x, y);
        }

        /// <summary>The latitude as "DD MM.MMM", with a leading '-' for south.</summary>
        public string GetNorthDeg(string both) => DegMin(Part(both, 0), "00");

        /// <summary>The longitude as "DDD MM.MMM", with a leading '-' for west.</summary>
        public string GetEastDeg(string both) => DegMin(Part(both, 1), "000");

        private static double Part(string both, int i)
        {
            return double.Parse(both.Split(';')[i], CultureInfo.InvariantCulture);
        }

        private static string DegMin(double value, string degFormat)
        {
            double abs = Math.Abs(value);
            int deg = (int)Math.Floor(abs);
            double min = Math.Round((abs - deg) * 60.0, 3);
            if (min >= 60.0)
            {
                deg += 1;
                min = 0.0;
            }
            return (value < 0 ? "-" : "") + deg.ToString(degFormat) + " " + min.ToString("00.000");
        }
    }
}
