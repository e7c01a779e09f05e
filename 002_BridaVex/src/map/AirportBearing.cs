using BridaVex.VA;

namespace BridaVex.map
{
    /// <summary>
    /// Pairs an airport with its distance and bearing, so a spoken bearing can be built from the
    /// stored number.
    /// </summary>
    public class AirportBearing
    {
        public string?    Name;
        public double     Distance;
        public double     Bearing;
        public Airport?   Port;

        // 인스턴스 생성자!!(클래스 속성을 생성할 때 반드시 사용!!)
        public AirportBearing(string name, double distance, double bearing, Airport port)
        {
            Name       = name;
            Distance   = distance;
            Bearing    = bearing;
            Port       = port;
        }

        // 각도는 "280도"라고 하지 않고 "2 8 0 도"라고 해 달라고 해서 그렇게 변환해 줍니다.
        public string SayBearing()
        {
            // The bearing is truncated to whole degrees before splitting, so 279.9 is spoken as
            // 279.
            return CommandAttr.SplitBearing((int)Bearing);
        }   // end of SayBearing()
    }
}
