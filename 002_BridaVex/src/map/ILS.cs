using System.Collections.Generic;
using System.Linq;
using BridaVex.setup;

namespace BridaVex.map
{
    /// <summary>
    /// The localizer of one runway end: Runway "09", LeftRight "left", "right" or "" (as spoken),
    /// Frequency "10990" (MHz x 100), Course "094" (magnetic).
    /// </summary>
    public class ILS
    {
        public string Runway    = "";
        public string LeftRight = "";
        public string Frequency = "";
        public string Course    = "";
        public bool   HasIls;

        public override string ToString()
        {
            var side = LeftRight == "" ? "" : LeftRight.Substring(0, 1).ToUpper();
            return HasIls ? $"{Runway}{side} {Frequency.Substring(0, 3)}.{Frequency.Substring(3)} {Course}" : $"{Runway}{side}";
        }

        /// <summary>
        /// Speaks the ILS frequency and course of every runway end of the airport that has one.
        /// </summary>
        public static void SayILS(Airport airport)
        {
            foreach (var ils in airport.IlsList.Where(i => i != null && i.HasIls))
            {
                var side = ils.LeftRight == "" ? "" : " " + ils.LeftRight;
                Config.SaySomething($"Runway {ils.Runway}{side}, ILS {ils.Frequency.Substring(0, 3)} point {ils.Frequency.Substring(3)}, course {ils.Course}");
            }
        }

        /// <summary>
        /// The sides ("left", "right", or "" for a single runway) that the runway has an ILS on;
        /// ["NA"] when it has none.
        /// </summary>
        public static List<string> GetRwyLeftRight(List<ILS> ilsList, string runway)
        {
            var sides = ilsList.Where(i => i != null && i.HasIls && i.Runway == runway).Select(i => i.LeftRight).ToList();
            return sides.Count > 0 ? sides : new List<string> { "NA" };
        }

        /// <summary>
        /// [frequency, course] of the runway end's ILS; ["", ""] when there is none.
        /// </summary>
        public static string[] GetIlsData(List<ILS> ilsList, string runway, string side)
        {
            var ils = ilsList.FirstOrDefault(i => i != null && i.HasIls && i.Runway == runway && i.LeftRight == side);
            return ils == null ? new[] { "", "" } : new[] { ils.Frequency, ils.Course };
        }
    }
}
