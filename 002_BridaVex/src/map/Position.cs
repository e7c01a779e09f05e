namespace BridaVex.map
{
    /// <summary>
    /// A point as the keypad takes it: latitude and longitude as Coord (hemisphere from the signs
    /// given, not from the values), elevation and time as digit strings ("" when not entered).
    /// </summary>
    public class Position
    {
        public Coord  Lat;
        public Coord  Long;
        public string Elevation;
        public string Time = "";

        public Position(double latDec, double longDec, string elevation, string nsSign, string ewSign)
        {
            Lat       = new Coord(nsSign, latDec);
            Long      = new Coord(ewSign, longDec);
            Elevation = elevation ?? "";
        }
    }
}
