using BridaVex.BmsFile.BMSUtils;
using System;

namespace BridaVex.BmsUnits
{
    /// <summary>
    /// Filter settings for one unit search; a null property applies no limit for that field.
    /// </summary>
    public class UnitQuery
    {
        public BmsDbGen.UnitCategory? Category { get; set; }
        public string Name { get; set; }
        public string Side { get; set; }
        public double? MaxDistance { get; set; }
        public int? MaxResults { get; set; }
        public Func<MyUnit, bool> AdditionalFilter { get; set; }
        /// <summary>
        /// Set to true by default, so a query limits itself to active units unless this is cleared.
        /// </summary>
        public bool ActiveOnly { get; set; } = true;
        
    }
}
