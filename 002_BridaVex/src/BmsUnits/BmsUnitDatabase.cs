using System;
using System.Collections.Generic;
using System.Linq;
using BridaVex.BmsFile.BMSUtils;
using BridaVex.setup;

namespace BridaVex.BmsUnits
{
    /// <summary>
    /// The units of one campaign read, searched around the own position and returned nearest
    /// first. A name of null or "All" sets no name filter, "Fighter" picks the fighter category,
    /// any other name matches unit names containing it (ignoring case). A side "red" or "blue"
    /// keeps the team colours chosen in the settings for that side; null keeps both.
    /// </summary>
    public class BmsUnitDatabase
    {
        private readonly BmsFile.BMSUtils.BmsFile _bmsFile;
        private readonly List<MyUnit> _units;
        private readonly UnitClassifier _classifier;

        public BmsUnitDatabase(BmsFile.BMSUtils.BmsFile bmsFile, List<MyUnit> units)
        {
            _bmsFile = bmsFile;
            _units = units ?? new List<MyUnit>();
            _classifier = new UnitClassifier(bmsFile);
        }

        public void SetOwnPosition(double lat, double lon)
        {
            foreach (var unit in _units)
            {
                unit.SetDistance(lat, lon);
            }
        }

        /// <summary>
        /// The team colours of a side. Red: with useRedBlueCountryNames the colours of the teams named
        /// in redCountry1-4, otherwise the colours ticked as SelectRed, SelectGray, ...; blue: the
        /// other colours.
        /// </summary>
        public List<int> GetSelectedColors(string side)
        {
            var red = new List<int>();
            if (ConfigFile.IsTrue("useRedBlueCountryNames"))
            {
                var countries = new[] { "redCountry1", "redCountry2", "redCountry3", "redCountry4" }
                    .Select(key => ConfigFile.GetEntry(key).Trim())
                    .Where(country => country != "" && country != "None")
                    .ToList();
                foreach (var team in _bmsFile?.MyCamp?.TeamTable ?? new Team[0])
                {
                    if (team != null && countries.Contains((team.name ?? "").Trim(), StringComparer.OrdinalIgnoreCase))
                    {
                        red.Add(team.teamColor);
                    }
                }
            }
            else
            {
                foreach (UnitColor.TColor color in Enum.GetValues(typeof(UnitColor.TColor)))
                {
                    if (ConfigFile.IsTrue("Select" + color))
                    {
                        red.Add((int)color);
                    }
                }
            }

            return side == "red" ? red.Distinct().ToList() : Enumerable.Range(0, 8).Except(red).ToList();
        }

        public List<MyUnit> GetTankers(string name, string side, double maxDistance, int maxResults)
        {
            return Find(new UnitQuery { Category = BmsDbGen.UnitCategory.Tanker, Name = name, Side = side, MaxDistance = maxDistance, MaxResults = maxResults });
        }

        public List<MyUnit> GetAirThreats(string name = null, string unitCategory = null, double maxDistance = double.MaxValue, int rangeRing = int.MaxValue)
        {
            return Find(new UnitQuery { Category = BmsDbGen.UnitCategory.Air, Name = name, Side = unitCategory, MaxDistance = maxDistance, MaxResults = rangeRing });
        }

        public List<MyUnit> GetAirUnits(string unitCategory = null, double maxDistance = double.MaxValue)
        {
            return Find(new UnitQuery { Category = BmsDbGen.UnitCategory.Air, Side = unitCategory, MaxDistance = maxDistance });
        }

        /// <summary>
        /// Air defence units: air defence orders, SAM or AAA.
        /// </summary>
        public List<MyUnit> GetAirDefenseWithAAA(string unitCategory = null, double maxDistance = double.MaxValue, int rangeRing = int.MaxValue)
        {
            return Find(new UnitQuery
            {
                Side = unitCategory,
                MaxDistance = maxDistance,
                MaxResults = rangeRing,
                AdditionalFilter = unit => _classifier.GetCategories(unit).Overlaps(new[] { BmsDbGen.UnitCategory.AirDefense, BmsDbGen.UnitCategory.SAM, BmsDbGen.UnitCategory.AAA })
            });
        }

        /// <summary>
        /// Ground units whose type is one of the settings' groundThreatTypes.
        /// </summary>
        public List<MyUnit> GetConfiguredGroundThreats(string side, double maxDistance, int maxResults)
        {
            var types = ConfigFile.GetSelectedGroundThreatTypes();
            return Find(new UnitQuery
            {
                Category = BmsDbGen.UnitCategory.Ground,
                Side = side,
                MaxDistance = maxDistance,
                MaxResults = maxResults,
                AdditionalFilter = unit => types.Contains(unit.UnitType ?? "", StringComparer.OrdinalIgnoreCase)
            });
        }

        public List<MyUnit> GetGroundThreats(string name, string side, double maxDistance, int maxResults)
        {
            return Find(new UnitQuery { Category = BmsDbGen.UnitCategory.Ground, Name = name, Side = side, MaxDistance = maxDistance, MaxResults = maxResults });
        }

        /// <summary>
        /// Ground units whose name contains any of the given names.
        /// </summary>
        public List<MyUnit> GetGroundThreats(string[] names, string side, double maxDistance, int maxResults)
        {
            return Find(new UnitQuery
            {
                Category = BmsDbGen.UnitCategory.Ground,
                Side = side,
                MaxDistance = maxDistance,
                MaxResults = maxResults,
                AdditionalFilter = unit => names == null || names.Any(name => NameContains(unit, name))
            });
        }

        public List<MyUnit> GetNaval(string name, string side, double maxDistance, int maxResults)
        {
            return Find(new UnitQuery { Category = BmsDbGen.UnitCategory.Naval, Name = name, Side = side, MaxDistance = maxDistance, MaxResults = maxResults });
        }

        private List<MyUnit> Find(UnitQuery query)
        {
            var colors = query.Side == null ? null : GetSelectedColors(query.Side);
            return _units
                .Where(unit => unit != null
                               && (query.Category == null || _classifier.GetCategories(unit).Contains(query.Category.Value))
                               && (colors == null || (unit.UnitColor != null && colors.Contains(unit.UnitColor.Color)))
                               && (query.MaxDistance == null || unit.DistanceToOwn <= query.MaxDistance.Value)
                               && (!query.ActiveOnly || IsActive(unit))
                               && MatchesName(unit, query.Name)
                               && (query.AdditionalFilter == null || query.AdditionalFilter(unit)))
                .OrderBy(unit => unit.DistanceToOwn)
                .Take(query.MaxResults ?? int.MaxValue)
                .ToList();
        }

        /// <summary>
        /// Not flagged inactive in the campaign, and (when it has a time) departed by the save's game time.
        /// </summary>
        private bool IsActive(MyUnit unit)
        {
            if (unit.InActive == "Yes")
            {
                return false;
            }
            return string.IsNullOrEmpty(unit.Time) || unit.GameTime == null || _bmsFile?.myGameTime == null || unit.GameTime.IsActive(_bmsFile.myGameTime);
        }

        private bool MatchesName(MyUnit unit, string name)
        {
            if (name == null || name == "All")
            {
                return true;
            }
            if (name == "Fighter")
            {
                return _classifier.GetCategories(unit).Contains(BmsDbGen.UnitCategory.Fighter);
            }
            return NameContains(unit, name);
        }

        private static bool NameContains(MyUnit unit, string name)
        {
            return unit.Name != null && unit.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
