/*
 * Supplies the partial Generate hook by having TheaterChecker build the theater's data.
 */
using BridaVex.BmsFile.Map;

namespace BridaVex.map
{
    public static partial class AirportsData
    {
        static partial void Generate(string theater)
        {
            TheaterChecker.CheckAndCreate(theater, false);
        }
    }
}
