using System.Collections.Generic;
using System.Linq;

namespace BridaVex.map
{
    /// <summary>
    /// One airfield of the theater's airport data. Name is lower case and is the key of
    /// Globals.DraroNoAirportsData; frequencies are digit strings as the keypad takes them.
    /// </summary>
    public class Airport
    {
        public string   Name           = "";
        public string   Country        = "";
        public string   Side           = "";
        public string   TacanChannel   = "";
        public string   TacanBand      = "0";
        public string   Runway_course  = "";
        public string   UhfGround      = "";
        public string   UhfTower       = "";
        public string   UhfDeparture   = "";
        public string   UhfApproach    = "";
        public string   VHF_freq       = "";
        public string   ATIS_freq      = "";
        public string   Elevation      = "";
        public double   Lat;
        public double   Long;
        public int      CampId         = -1;
        public Position PointPos       = new Position(0, 0, "", "N", "E");
        public List<ILS> IlsList       = new List<ILS>();

        /// <summary>
        /// Distance in nautical miles and bearing in degrees from the given point to this airport.
        /// </summary>
        public (double, double) GetBearingToAirport(double lat, double lon)
        {
            return (Locations.DistanceBetweenPosNm(lat, lon, Lat, Long), Locations.BearingToPoint(lat, lon, Lat, Long));
        }

        /// <summary>
        /// Frequency for "ground", "tower", "departure", "approach" or "atis" (any other position
        /// gives approach); "0" when the airport has none.
        /// </summary>
        public string GetFreq(string position)
        {
            string freq = position switch
            {
                "ground"    => UhfGround,
                "tower"     => UhfTower,
                "departure" => UhfDeparture,
                "atis"      => ATIS_freq,
                _           => UhfApproach
            };
            return string.IsNullOrEmpty(freq) ? "0" : freq;
        }

        public bool CheckIfILS()
        {
            return IlsList != null && IlsList.Any(ils => ils != null && ils.HasIls);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
