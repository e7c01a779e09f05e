using System.Collections.Generic;
using Briefing_WDP = BridaVex.BmsFile.BMSUtils.Briefing_WDP;
using BridaVex.BmsUnits;
using BridaVex.map;

namespace BridaVex.setup
{
    public static partial class Globals
    {
        public static Dictionary<string, Airport> DraroNoAirportsData = new Dictionary<string, Airport>();
        public static Airport DraroNoRunway;
        public static Briefing_WDP.Support NearestTanker;
        public static Briefing_WDP.DataCard DataCard;
        public static Briefing_WDP.Briefing Briefing;
        public static BmsDbGen BmsDbGen;
    }
}
