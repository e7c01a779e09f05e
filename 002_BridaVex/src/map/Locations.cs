using System;
using System.Linq;

namespace BridaVex.map
{
    internal class Locations
    {
        public static double DistanceBetweenPosNm(double lat1, double long1, Position pos)
        {
            
            return DistanceBetweenPosNm(lat1, long1, pos.Lat.PosDecimal, pos.Long.PosDecimal);
        }
        public static double DistanceBetweenPosNm(double lat1, double long1, double lat2, double long2)
        {

            
            // Points closer than 0.01 degree on both axes count as the same spot and return
            // exactly 0, so tiny offsets never yield a small nonzero distance.
            if (Math.Abs(lat1 - lat2) < 0.01 && Math.Abs(long1 - long2) < 0.01)
            {
                return 0;
            }
            else
            {
                // Haversine result is in km here, then divided by 1.852 km per nautical mile
                // below.
                double R = 6371; // Radius of the earth in km
                double dLat = MathCalc.Deg2Rad(lat2 - lat1);  
                double dLon = MathCalc.Deg2Rad(long2 - long1); 
                lat1 = MathCalc.Deg2Rad(lat1);
                lat2 = MathCalc.Deg2Rad(lat2);

                double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Sin(dLon / 2) * Math.Sin(dLon / 2) * Math.Cos(lat1) * Math.Cos(lat2);
                double c = 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
                // Example: a quarter-circle arc of about 10007.5 km gives about 5403.6 Nm.
                double d = (R * c)/1.852; // Distance in Nm
                return d;
            }

        }
        public static double GetDistanceToPos(double lat1, double long1, double lat2, double long2)
        {
            //get distance from these corrds
            double dist = GetDistanceTo(lat1, long1, lat2, long2);

            //return as Nm
            return m2Nm(dist);
        }

        /// <summary>
        /// Multiplies by about 1/1852, e.g. 1852 m gives about 1.0 Nm.
        /// </summary>
        public static double m2Nm(double m)
        {
            return m * 0.000539957;
        }

        /// <summary>
        /// Parsing uses the current culture, so the decimal separator in the text must match it or
        /// conversion throws.
        /// </summary>
        public static double BearingToPoint(string from_Lat, string from_Long, string lat2, string long2)
        {
            double d_From_Lat = Convert.ToDouble(from_Lat);
            double d_To_Lat = Convert.ToDouble(lat2);
            double d_From_Lon = Convert.ToDouble(from_Long);
            double d_To_Lon = Convert.ToDouble(long2);
            return BearingToPoint(d_From_Lat, d_From_Lon, d_To_Lat, d_To_Lon);
        }

        public static double BearingToPoint(double from_Lat, double from_Long, Position pos)
        {
            return BearingToPoint(from_Lat, from_Long, pos.Lat.PosDecimal, pos.Long.PosDecimal);
        }


        /// <summary>
        /// Returns the initial great-circle bearing in degrees, 0 = north, clockwise.
        /// </summary>
        public static double BearingToPoint(double from_Lat, double from_Long, double lat2, double long2)
        {
            double y = Math.Cos(DegreesToRadians(from_Lat)) * Math.Sin(DegreesToRadians(lat2)) - Math.Sin(DegreesToRadians(from_Lat)) * Math.Cos(DegreesToRadians(lat2)) * Math.Cos(DegreesToRadians(long2 - from_Long));
            double x = Math.Sin(DegreesToRadians(long2 - from_Long)) * Math.Cos(DegreesToRadians(lat2));

            // Atan2 yields -π..π; adding 2π and taking the remainder maps it to 0..360, e.g. -90°
            // becomes 270°.
            return (Math.Atan2(x, y) + (Math.PI * 2)) % (Math.PI * 2) * 180.0 / Math.PI;
        }

        public static double DegreesToRadians(double angle)
        {
            ///  Degrees to radians = angle * Math.PI / 180
            return (angle * Math.PI) / 180;
        }

        public static double DistanceBetweenPosDeg(double lat1, double long1, double lat2, double long2)
        {
            //get distance from these corrds
            double dist = GetDistanceTo( lat1, long1, lat2, long2);

            //return as Nm
            return m2Nm(dist);
        }

        /// <summary>
        /// Same haversine as DistanceBetweenPosNm but in meters and with no near-equal shortcut, so
        /// identical points give 0 from the formula itself.
        /// </summary>
        public static double GetDistanceTo(double lat1, double lon1, double lat2, double lon2)
        {
            // Radius of Earth in meters
            double R = 6371 * 1000; // Mean radius
            //phase 1: convert lat and long to radiant
            double φ_1 = lat1 * (Math.PI / 180);
            double φ_2 = lat2 * (Math.PI / 180);
            double Δ_φ = (lat2 - lat1) * (Math.PI / 180);
            double Δ_λ = (lon2 - lon1) * (Math.PI / 180);
            //phase 2: calc formula
            double a = Math.Sin(Δ_φ / 2) * Math.Sin(Δ_φ / 2) + Math.Cos(φ_1) * Math.Cos(φ_2) * Math.Sin(Δ_λ / 2) * Math.Sin(Δ_λ / 2);
            // Atan2 form keeps c accurate for very short and near-antipodal distances.
            double c = 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
            //final: result in meters
            return R * c; // in meters
        }

    }
}
