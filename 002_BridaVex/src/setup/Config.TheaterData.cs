using BridaVex.BmsFile.Map;

namespace BridaVex.setup
{
    public static partial class Config
    {
        /// <summary>
        /// Generates the airport data of the simulator's current theater; returns whether it was
        /// made, and the theater.
        /// </summary>
        public static (bool, string) GenTheaterData()
        {
            var theater = GetSimTheater();
            return (TheaterChecker.CheckAndCreate(theater, true), theater);
        }
    }
}
