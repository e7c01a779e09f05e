namespace BridaVex.map
{
    /// <summary>
    /// A numbered steerpoint with x, y, distance, bearing and decimal position.
    /// </summary>
    public class SteerPoint
    {
        public int    Num;
        public double X;
        public double Y;
        
        public double DistanceToOwn;
        public double BearingToOwn;
        public double LatDec;
        public double LongDec;

        // 인스턴스 생성자!!(클래스 속성을 생성할 때 반드시 사용!!)
        public SteerPoint(int num, double y, double x, double distanceToOwn = 0.0, double bearingToOwn = 0.0, double latDec = 0.0, double longDec = 0.0)
        {
            Num           = num;
            X             = x;
            Y             = y;
            DistanceToOwn = distanceToOwn;
            BearingToOwn  = bearingToOwn;
            LatDec        = latDec;
            LongDec       = longDec;
        }
    }
}
