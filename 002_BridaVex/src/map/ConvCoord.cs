namespace BridaVex.map
{
    /// <summary>
    /// Holds a latitude and a longitude pair.
    /// </summary>
    public class ConvCoord
    {
        // 인스턴스 생성자!!(클래스 속성을 생성할 때 반드시 사용!!)
        public double Xlat;
        public double YLong;

        public ConvCoord(double xLat,  double yLong)
        {
            Xlat  = xLat;
            YLong = yLong;
        }
    }
}
