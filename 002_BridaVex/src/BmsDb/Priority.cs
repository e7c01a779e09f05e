using System.Collections.Generic;

namespace BridaVex.BmsDb
{
    public class Priority
    {
        public Dictionary<string, double> AirThreatPriority()
        {
            // A new dictionary is built on each call, so callers can change it without affecting
            // later calls.
            var prio = new Dictionary<string, double>
            {
                { "MiG-21", 5 },
                { "Rafale", 6 },
                { "F-16", 7 }
            };

            return prio;
        }
    }
}
