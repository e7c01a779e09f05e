/*
 * Shares the nearest tanker's Briefing_WDP support entry, the data card and the briefing as static
 * fields.
 */
using Briefing_WDP = BridaVex.BmsFile.BMSUtils.Briefing_WDP;

namespace BridaVex.setup
{
    public static partial class Globals
    {
        public static Briefing_WDP.Support NearestTanker;
        public static Briefing_WDP.DataCard DataCard;
        public static Briefing_WDP.Briefing Briefing;
    }
}
