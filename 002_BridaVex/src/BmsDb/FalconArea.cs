/*
 * Holds a map area's origin latitude and longitude plus a width and height, all set by the
 * constructor into public fields.
 */
namespace BridaVex.BmsDb
{
    public class FalconArea
    {
        public double FALCON_ORIGIN_LAT;
        public double FALCON_ORIGIN_LONG;
        public double CampW;
        public double CampH;

        public FalconArea(double origin_lat, double origin_long, double w, double h)
        {
            FALCON_ORIGIN_LAT = origin_lat;
            FALCON_ORIGIN_LONG = origin_long;
            CampW = w;
            CampH = h;
        }
    }
}
