using System.Collections.Generic;
using BridaVex.map;

namespace BridaVex.setup
{
    public static partial class Globals
    {
        public static Dictionary<string, Airport> DraroNoAirportsData = new Dictionary<string, Airport>();

        /// <summary>
        /// The selected airport; an empty Airport (Name "") until one is chosen.
        /// </summary>
        public static Airport DraroNoRunway = new Airport();
    }
}
