using BridaVex.BmsFile.BMSUtils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BridaVex.BmsUnits
{
    /// <summary>
    /// Maps a unit to every category it matches; one unit can fall into several, such as Naval and
    /// TaskForce together.
    /// </summary>
    public class UnitClassifier
    {
        private readonly BmsFile.BMSUtils.BmsFile _bmsFile;

        public UnitClassifier(BmsFile.BMSUtils.BmsFile bmsFile)
        {
            _bmsFile = bmsFile;
        }

        /// <summary>
        /// A null unit yields an empty set, while a non-null unit that matches nothing yields {
        /// Unknown }.
        /// </summary>
        public HashSet<BmsDbGen.UnitCategory> GetCategories(MyUnit unit)
        {
            var categories = new HashSet<BmsDbGen.UnitCategory>();
            if (unit == null) return categories;

            // Type-based
            if (IsAirUnit(unit)) categories.Add(BmsDbGen.UnitCategory.Air);
            if (IsGroundUnit(unit)) categories.Add(BmsDbGen.UnitCategory.Ground);
            if (IsNavalUnit(unit)) categories.Add(BmsDbGen.UnitCategory.Naval);

            // Role-based
            if (IsFighter(unit)) categories.Add(BmsDbGen.UnitCategory.Fighter);
            if (IsAttack(unit)) categories.Add(BmsDbGen.UnitCategory.Attack);
            if (IsAttackHelicopter(unit)) categories.Add(BmsDbGen.UnitCategory.AttackHelicopter);
            if (IsBomber(unit)) categories.Add(BmsDbGen.UnitCategory.Bomber);
            if (IsTransport(unit)) categories.Add(BmsDbGen.UnitCategory.Transport);
            if (IsTanker(unit)) categories.Add(BmsDbGen.UnitCategory.Tanker);
            if (IsAirDefense(unit)) categories.Add(BmsDbGen.UnitCategory.AirDefense);
            if (IsSAM(unit)) categories.Add(BmsDbGen.UnitCategory.SAM);
            if (IsAAA(unit)) categories.Add(BmsDbGen.UnitCategory.AAA);
            if (IsTaskForce(unit)) categories.Add(BmsDbGen.UnitCategory.TaskForce);
            if (IsVehicle(unit)) categories.Add(BmsDbGen.UnitCategory.Vehicle);

            // Unknown is added only when no other test matched, so it never appears alongside a
            // real category.
            if (categories.Count == 0) categories.Add(BmsDbGen.UnitCategory.Unknown);

            return categories;
        }

        private bool IsAirUnit(MyUnit unit)
        {
            // A unit counts as airborne only when it has a flight record with a non-zero z; a
            // flight at z == 0 is not Air.
            return unit.Flight != null && unit.Flight.z != 0;
        }

        private bool IsGroundUnit(MyUnit unit)
        {
            return string.Equals(unit.Type, "Battalion", StringComparison.OrdinalIgnoreCase);
        }

        private bool IsNavalUnit(MyUnit unit)
        {
            return string.Equals(unit.Type, "TaskForce", StringComparison.OrdinalIgnoreCase);
        }

        private bool IsFighter(MyUnit unit)
        {
            // Role tests match the end of the display name, ignoring case, so the role word must
            // come last in the name.
            return unit.Name != null && unit.Name.EndsWith("Fighter", StringComparison.OrdinalIgnoreCase);
        }

        private bool IsAttack(MyUnit unit)
        {
            return unit.Name != null && unit.Name.EndsWith("Attack", StringComparison.OrdinalIgnoreCase);
        }

        private bool IsAttackHelicopter(MyUnit unit)
        {
            // A name ending in "Attack Heli" does not end in "Attack", so IsAttack and
            // IsAttackHelicopter never both match the same name.
            return unit.Name != null && unit.Name.EndsWith("Attack Heli", StringComparison.OrdinalIgnoreCase);
        }

        private bool IsBomber(MyUnit unit)
        {
            return false; // No dedicated bomber naming scheme
        }

        private bool IsTransport(MyUnit unit)
        {
            return false; // No dedicated transport naming scheme
        }

        private bool IsTanker(MyUnit unit)
        {
            // This type check is an exact, case-sensitive comparison, unlike the case-insensitive
            // Type checks above.
            if (unit.Type != "Flight - AIR REFUEL")
                return false;

            // Uses the same non-zero z test as IsAirUnit, so every unit classed as Tanker is also
            // classed as Air.
            if (unit.Flight == null || unit.Flight.z == 0)
                return false;

            if (_bmsFile.MyCamp.tblTankerTrack == null)
                return false;

            // Counts as a tanker only if some tanker-track entry has a matching RawName and boom
            // refuelling; probe-only entries are not counted.
            return _bmsFile.MyCamp.tblTankerTrack.Any(tanker => tanker.VehType == unit.RawName && tanker.CanBoomRefuel);
        }

        private bool IsAirDefense(MyUnit unit)
        {
            // Order is compared exactly and with case, so "AirDefense" would not match.
            return unit.Order == "AIRDEFENSE";
        }

        private bool IsSAM(MyUnit unit)
        {
            // SAM matches names ending in "Air Defense", which is a separate test from the
            // Order-based AirDefense check.
            return unit.Name != null && unit.Name.EndsWith("Air Defense", StringComparison.OrdinalIgnoreCase);
        }

        private bool IsAAA(MyUnit unit)
        {
            return unit.Name != null && unit.Name.EndsWith("AAA", StringComparison.OrdinalIgnoreCase);
        }

        private bool IsTaskForce(MyUnit unit)
        {
            // Uses the same test as IsNavalUnit, so Naval and TaskForce are always assigned
            // together.
            return string.Equals(unit.Type, "TaskForce", StringComparison.OrdinalIgnoreCase);
        }

        private bool IsVehicle(MyUnit unit)
        {
            return false; // No dedicated vehicle signature
        }


    }

}
