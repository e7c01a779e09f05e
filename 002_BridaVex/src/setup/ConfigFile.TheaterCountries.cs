using System;
using System.Collections.Generic;
using System.Linq;

namespace BridaVex.setup
{
    public partial class ConfigFile
    {
        /// <summary>
        /// The chosen countries of the current theater, among the countries of its airports.
        /// </summary>
        public static List<string> GetSelectedTheaterCountries()
        {
            var countries = Globals.DraroNoAirportsData.Values
                .Select(a => a.Country)
                .Where(c => !string.IsNullOrWhiteSpace(c))
                .Distinct(StringComparer.OrdinalIgnoreCase);
            return GetSelectedTheaterCountries(Globals.DraroNoTheater, countries);
        }
    }
}
