using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Threading;
using BridaVex.BmsFile.BMSUtils;
using BridaVex.commands;
using BridaVex.commands.BmsDb;
using BridaVex.commands.icp;
using BridaVex.map;
using BridaVex.map.Drawer;
using BridaVex.openKneeboards;
using BridaVex.setup;
using BridaVex.sharedMem;
using BridaVex.VA;

namespace BridaVex.BmsUnits
{
    public class Command
    {
        /// <summary>
        /// Runs one unit query under the shared BMS database lock. It only runs for Special or Pro
        /// licences and returns false, without speaking, for any other licence. It returns false
        /// when the lock cannot be taken, when the BMS file cannot be read, or when the action
        /// itself returns false.
        /// </summary>
        public static bool RunBmsOperation(string sayText, bool isDebug, bool deleteSave, bool isQuiet, Func<BmsDbGen, bool> action)
        {
            if (!(Globals.LicenseType == Licensing.LicenseType.Special || Globals.LicenseType == Licensing.LicenseType.Pro))
                return false;

            bool lockTaken = false;
            try
            {
                // Waits at most 10 seconds for another query to finish. After that it says "busy"
                // and gives up instead of queueing the command.
                lockTaken = Globals.BmsDbOperationLock.Wait(TimeSpan.FromSeconds(10));
                if (!lockTaken)
                {
                    Config.SaySomething("busy", true, 70);
                    return false;
                }

                // This flag is cleared only in the finally block, and only by the caller that took
                // the lock. A caller that timed out therefore never clears a flag another query
                // still owns.
                Globals.DraroNoBmsThreatCheckIsRunning = true;
                var bmsDbGen = new BmsDbGen(sayText, isDebug, deleteSave, true, isQuiet);
                if (bmsDbGen.BmsFile == null || !bmsDbGen.BmsFile.IsDataRead)
                {
                    WellaVo.WriteToVaLog("BMS file data could not be read", "orange");
                    return false;
                }

                bmsDbGen.UpdateOwnPosition();
                // Publishes the generator only after the file was read and the own position was
                // updated, so Globals.BmsDbGen never holds a generator whose data failed to load.
                Globals.BmsDbGen = bmsDbGen;
                return action(bmsDbGen);
            }
            finally
            {
                // Flag reset and release happen on every exit after the lock was taken, including
                // early returns and exceptions thrown by the action.
                if (lockTaken)
                {
                    Globals.DraroNoBmsThreatCheckIsRunning = false;
                    Globals.BmsDbOperationLock.Release();
                }
            }
        }

        public static bool GenerateTheaterMap(bool isDebug = false, bool deleteSave = true, bool isQuiet = false)
        {
            return RunBmsOperation("Generating map, hold on", isDebug, deleteSave, isQuiet, bmsDbGen =>
            {
                var mapgenerator = new MapGen(bmsDbGen.BmsFile);
                mapgenerator.ShowAirportsOnSquareMap(true, true, false, false);
                return true;
            });
        }

        public static bool CreateDataCard(bool isDebug = false, bool deleteSave = true, bool isQuiet = false)
        {
            // An exception from the action reaches this catch only after RunBmsOperation has
            // released the lock. The caller then sees false instead of an exception.
            try
            {
                return RunBmsOperation("Collecting game data, hold on", isDebug, deleteSave, isQuiet, bmsDbGen =>
                {
                    bmsDbGen.BmsFile.MyCamp.isGenBriefing = true;
                    var mapgenerator = new MapGen(bmsDbGen.BmsFile);
                    mapgenerator.ShowAirportsOnSquareMap(true, true, true, true);

                    if (Globals.DataCard == null)
                    {
                        WellaVo.WriteToVaLog($"Could not create briefing", "orange");
                        PluginSounds.PlayUiSound(PluginSounds.UiSound.Notify);
                        return false;
                    }

                    Reports.GenBriefings.GenerateBriefing();
                    return true;
                });
            }
            catch (Exception e)
            {
                WellaVo.LogException(e, nameof(CreateDataCard));
                return false;
            }
        }

        public static bool NearestTanker(bool isDebug = false, bool deleteSave = true, bool isQite = false)
        {
            return RunBmsOperation("Searching for tanker", isDebug, deleteSave, isQite, bmsDbGen =>
            {
                var tanker = bmsDbGen.Units.GetTankers(null, null, 240, 1);
                if (tanker.Any())
                {
                    var d2a = CommandAttr.SplitBearing((int)tanker[0].BearingToOwn);
                    // Drops the sign and rounds to thousands. For example, z = -25300 gives -25.3,
                    // which rounds to -25 and is spoken as "25 thousand".
                    var alt = Math.Abs(Math.Round(tanker[0].Flight.z / 1000f));
                    var outText = $"{tanker[0].Callsign},  {d2a}, {(int)tanker[0].DistanceToOwn} miles, {alt} thousand";
                    Config.SaySomethingN(outText, false);


                    // Whitespace is removed from both sides and case is ignored before the prefix
                    // test. A callsign "Texaco 1" becomes "Texaco1" and matches an AcType such as
                    // "Texaco 1-1".
                    var selectedSupport = bmsDbGen.BmsFile.MyCamp.SupportElements.FirstOrDefault(s =>
                                      !string.IsNullOrEmpty(s.AcType) &&
                                      new string(s.AcType.Where(c => !char.IsWhiteSpace(c)).ToArray())
                                      .StartsWith(new string(tanker[0].Callsign.Where(c => !char.IsWhiteSpace(c)).ToArray()),
                                      StringComparison.OrdinalIgnoreCase));
                    
                    // Set even when nothing matched. A failed match therefore overwrites any
                    // earlier tanker with null.
                    Globals.NearestTanker = selectedSupport;

                    return true;
                }
                Config.SaySomethingN("No tanker available.", true);
                return false;
            });
        }

        public static bool AirWatch(string cmdName, bool isDebug = false, bool deleteSave = true, bool isQuiet = true)
        {
            return RunBmsOperation("Hold on", isDebug, deleteSave, isQuiet, bmsDbGen =>
            {
                int range = 100;
                double maxDist = double.Parse(ConfigFile.GetEntry("threatsAirRange"));
                // airwatch always red
                var units = bmsDbGen.Units.GetAirThreats(unitCategory: "red", maxDistance: maxDist, rangeRing: range);
                bool showMap = ConfigFile.IsTrue("showDynamicMapWithAirWatch") || cmdName == "ShowNearestThreats";
                if (units.Count == 0)
                {
                    string outText = "No near air threats.";
                    Config.SaySomethingN(outText, true);
                    // The map still shows the ground threats.
                    if (!showMap)
                        return false;
                }

                // Only "AirWatch" speaks the list. Other command names reach the map step only
                // through the config switch or the "ShowNearestThreats" name.
                if (cmdName == "AirWatch" && units.Count > 0)
                {
                    int airThreatsCount = int.Parse(ConfigFile.GetEntry("threatsAirCount"));
                    ReportAirUnits(units.Take(airThreatsCount).ToList());
                }

                if (showMap)
                {
                    var mg = new MapGen(bmsDbGen.BmsFile);
                    mg.GenThreatMap(isDebug, false);
                    mg.mapDrawer.DrawAirTargetsOnMap(units, "red");

                    if (ConfigFile.IsTrue("airShowBlue"))
                    {
                        // we also want friendly aircraft
                        var blues = bmsDbGen.Units.GetAirUnits(unitCategory: "blue", maxDistance: maxDist);
                        if (blues.Count > 0)
                        {
                            mg.mapDrawer.DrawAirTargetsOnMap(blues, "blue");
                        }
                    }

                    // "ShowNearestThreats" always adds ground air defences, even when showOnlyAir
                    // is set.
                    if (!ConfigFile.IsTrue("showOnlyAir") || cmdName == "ShowNearestThreats")
                    {
                        // Ground defences use the ground range, not the air range used for the
                        // aircraft above.
                        var ads = bmsDbGen.Units.GetAirDefenseWithAAA(unitCategory: "red", maxDistance: double.Parse(ConfigFile.GetEntry("globalGroundRange")), rangeRing: 100);
                        if (ads.Count > 0)
                        {
                            mg.mapDrawer.DrawGroundTargetsOnMap(ads, "red");
                        }
                    }

                    mg.mapDrawer.PrintAsPng();
                    OpenKneeboardSender.ShowMap();
                }

                return true;
            });
        }


        public static bool NearestAirThreat(string cmdName, bool isDebug = false, bool deleteSave = true, bool isQuiet = false, string unitNameToSearch = "")
        {
            return RunBmsOperation("Hold on", isDebug, deleteSave, isQuiet, bmsDbGen =>
            {
                int range = 100;
                if (unitNameToSearch == "")
                {
                    unitNameToSearch = Globals.vaProxy.Command.Segment(1);
                }

                double maxDist = double.Parse(ConfigFile.GetEntry("threatsAirRange"));
                // nearest threats are always red, filter by name if given
                List<MyUnit> units;
                // "Not set" is the voice segment's empty value. A null name means any red air
                // threat.
                if (unitNameToSearch == "" || unitNameToSearch == "Not set")
                {
                    unitNameToSearch = null;
                }
                else
                {
                    var commandUnits = new Units();
                    var unitName = commandUnits.GetAirThreat(unitNameToSearch);
                    // The spoken name is replaced by the name from the lookup table, and that name
                    // is used for both the search and the not-found message.
                    unitNameToSearch = unitName.Name;
                }

                units = bmsDbGen.Units.GetAirThreats(unitNameToSearch, "red", maxDist, range);
                
                if (units.Count == 0)
                {
                    string outText = unitNameToSearch != null
                        ? $"No {unitNameToSearch} found within {maxDist} miles."
                        : "No near air threats.";
                    Config.SaySomethingN(outText, false);
                    return false;
                }

                int threatAirCount = int.Parse(ConfigFile.GetEntry("threatsAirCount"));

                // Any other command name falls through and returns true without speaking or
                // drawing.
                switch (cmdName)
                {
                    case "GetNearestAirThreat":
                        {
                            ReportAirUnits(units.Take(threatAirCount).ToList());
                            break;
                        }
                    case "ShowNearestAirThreat":
                        {
                            var mg = new MapGen(bmsDbGen.BmsFile);
                            mg.GenThreatMap(isDebug, false);
                            mg.mapDrawer.DrawAirTargetsOnMap(units, "red");

                            if (ConfigFile.IsTrue("airShowBlue"))
                            {
                                // we also want friendly aircraft
                                var blues = bmsDbGen.Units.GetAirUnits(unitCategory: "blue", maxDistance: maxDist);
                                if (blues.Count > 0)
                                {
                                    mg.mapDrawer.DrawAirTargetsOnMap(blues, "blue");
                                }
                            }

                            mg.mapDrawer.PrintAsPng(highlightNearest: true);
                            OpenKneeboardSender.ShowMap();
                            break;
                        }
                }

                return true;
            });
        }

        public static bool NearestGroundThreat(string cmdName, bool isDebug = false, bool deleteSave = true, bool isQuiet = false, string unitNameToSearch = "")
        {
            return NearestGroundCommand(cmdName, isDebug, deleteSave, isQuiet, unitNameToSearch, true);
        }

        public static bool NearestGroundUnit(string cmdName, bool isDebug = false, bool deleteSave = true, bool isQuiet = false)
        {
            return NearestGroundCommand(cmdName, isDebug, deleteSave, isQuiet, null, false);
        }

        /// <summary>
        /// Shared by the threat and the unit variants. When useVoiceThreatName is false, any given
        /// name is ignored and the configured ground threat set is searched.
        /// </summary>
        private static bool NearestGroundCommand(string cmdName, bool isDebug, bool deleteSave, bool isQuiet, string unitNameToSearch, bool useVoiceThreatName)
        {
            return RunBmsOperation("Hold on", isDebug, deleteSave, isQuiet, bmsDbGen =>
            {
                int range = 100;
                string[] groundTypeFilter = null;
                double maxDist = double.Parse(ConfigFile.GetEntry("globalGroundRange"));
                List<MyUnit> units;

                if (useVoiceThreatName)
                {
                    if (string.IsNullOrWhiteSpace(unitNameToSearch))
                    {
                        unitNameToSearch = Globals.vaProxy.Command.Segment(1);
                    }

                    if (string.IsNullOrWhiteSpace(unitNameToSearch) || unitNameToSearch == "Not set")
                    {
                        unitNameToSearch = null;
                    }
                    else
                    {
                        unitNameToSearch = unitNameToSearch.Trim().ToLowerInvariant();

                        // All spelling variants collapse to "air defense", which later routes to
                        // the air defence search with AAA instead of a type or name search.
                        switch (unitNameToSearch)
                        {
                            case "air defence":
                            case "air defences":
                            case "air defense":
                            case "air defenses":
                                unitNameToSearch = "air defense";
                                break;
                        }

                        if (unitNameToSearch != "air defense")
                        {
                            // A group match fills groundTypeFilter, and the filter then takes
                            // precedence over the name in the search below.
                            Filters.TryGetGroundUnitGroup(unitNameToSearch, out groundTypeFilter);
                            var commandUnits = new Units();
                            var unitName = commandUnits.GetGroundThreat(unitNameToSearch);
                            if (unitName.Name != "All")
                            {
                                unitNameToSearch = unitName.Name;
                                // A known threat narrows the search to its own maximum range
                                // unless the global ground range is forced.
                                if (!ConfigFile.IsTrue("useGlobalGroundRange")) maxDist = unitName.MaxRange;
                            }
                        }
                    }
                }
                else
                {
                    unitNameToSearch = null;
                }

                if (!useVoiceThreatName)
                {
                    units = bmsDbGen.Units.GetConfiguredGroundThreats("red", maxDist, range);
                }
                else if (unitNameToSearch == null || unitNameToSearch == "air defense" || unitNameToSearch == "all")
                {
                    units = bmsDbGen.Units.GetAirDefenseWithAAA(unitCategory: "red", maxDistance: maxDist, rangeRing: range);
                }
                else if (groundTypeFilter != null)
                {
                    units = bmsDbGen.Units.GetGroundThreats(groundTypeFilter, "red", maxDist, range);
                }
                else
                {
                    units = bmsDbGen.Units.GetGroundThreats(unitNameToSearch, "red", maxDist, range);
                }

                if (units.Count == 0)
                {
                    // Message precedence: tasking first, then a named search, then the
                    // nearest-unit commands, and finally the air defence default.
                    string outText = cmdName == "RequestAdditionalTasking"
                        ? "No tasking available"
                        : unitNameToSearch != null
                        ? $"No {unitNameToSearch} found within {maxDist} miles."
                        : (cmdName == "GetNearestGroundUnit" || cmdName == "SetNearestGroundUnit" || cmdName == "ShowNearestGroundUnit")
                        ? $"No nearest ground units found within {maxDist} miles."
                        : "No near air defences.";
                    Config.SaySomethingN(outText, true);
                    return false;
                }

                switch (cmdName)
                {
                    case "GetNearestGroundThreat":
                    case "SetNearestGroundThreat":
                    case "GetNearestGroundUnit":
                    case "SetNearestGroundUnit":
                    case "RequestAdditionalTasking":
                        {
                            Config.SaySomethingN(cmdName == "RequestAdditionalTasking" ? "New tasking available" : "Be advised", true);
                            bool needsIcpLock = cmdName == "SetNearestGroundThreat" || cmdName == "SetNearestGroundUnit" || cmdName == "RequestAdditionalTasking";

                            // Only commands that write waypoints take the ICP lock. If it is busy,
                            // the command returns false after "Be advised" has already been
                            // spoken.
                            if (needsIcpLock && !Globals.TryAcquireIcpCommandLock())
                            {
                                return false;
                            }

                            try
                            {
                                var setDestWp = int.Parse(ConfigFile.GetEntry("threatsGroundWp"));
                                var currentWp = setDestWp;
                                var threatsGroundCnt = int.Parse(ConfigFile.GetEntry("threatsGroundCount"));
                                // Waypoints are written consecutively from threatsGroundWp. A
                                // start of 20 with a count of 3 writes waypoints 20, 21 and 22.
                                foreach (var unit in units.Take(threatsGroundCnt).ToList())
                                {
                                    bool setDest = (cmdName == "SetNearestGroundThreat" || cmdName == "SetNearestGroundUnit") || cmdName == "RequestAdditionalTasking";
                                    var d2a = CommandAttr.SplitBearing((int)unit.BearingToOwn);

                                    var batInfo = Filters.Battalions(unit.Name);
                                    var outText = $"{batInfo},  bearing {d2a}, {(int)unit.DistanceToOwn} miles";
                                    Config.SaySomethingN(outText, !setDest);

                                    if (setDest)
                                    {
                                        Icp.SetDest(currentWp, unit.Position);
                                        currentWp++;
                                    }
                                }

                                // After writing, the STPT page is opened on the first written
                                // waypoint. RequestAdditionalTasking writes waypoints but never
                                // changes the page.
                                if (ConfigFile.IsTrue("selectGroundWP") && (cmdName == "SetNearestGroundThreat" || cmdName == "SetNearestGroundUnit"))
                                {
                                    Icp.SelectPage("STPT");
                                    Icp.PressNumber(setDestWp.ToString());
                                }
                            }
                            finally
                            {
                                if (needsIcpLock)
                                    Globals.IcpCommandLock.Release();
                            }
                            break;
                        }
                    case "ShowNearestGroundThreat":
                    case "ShowNearestGroundUnit":
                        {
                            var mg = new MapGen(bmsDbGen.BmsFile);
                            mg.GenThreatMap(isDebug, false);
                            mg.mapDrawer.DrawGroundTargetsOnMap(units, "red");
                            mg.mapDrawer.PrintAsPng(highlightNearest: true);
                            OpenKneeboardSender.ShowMap();
                            break;
                        }
                }

                return true;
            });
        }

        public static bool Declare(bool isDebug = false, bool deleteSave = true, bool isQuiet = false)
        {
            // Lock ICP + MARK page usage for the full DMS sequence so we never overwrite/clear the tactician's
            // own typed DEST coordinates mid-entry (which would read back odd coords and silently break Declare).
            if (!Globals.TryAcquireIcpCommandLock())
                return false;

            // Captured before the TMS-up press, so it holds the MARK values that were present
            // before the press.
            MarkPageData currentMarkData = null;
            try
            {
                Icp.SelectPage("MARK");

                if (ConfigFile.IsTrue("RestoreMark"))
                {
                    currentMarkData = MarkPageData.GetMarkData();
                }

                // Marks the current sensor point. The MARK page is read again right after the
                // press to get the new position.
                Globals.Callbacks.Press("SimTMSUp", "", 100, 1, "Falcon BMS", 100, 250);

                var markData = MarkPageData.GetMarkData();
                if (markData?.Position == null)
                {
                    Config.SaySomethingN("Unable to read MARK position.", true);
                    return false;
                }

                // The ICP lock stays held for the whole database query and is released only when
                // Declare exits.
                return RunBmsOperation("Hold on", isDebug, deleteSave, isQuiet, bmsDbGen =>
                {

                    double ownX = SharedMem.GetOwnCoordinates().Item1;
                    double ownY = SharedMem.GetOwnCoordinates().Item2;
                    double distanceFromOwnToTarget = BridaVex.map.Locations.DistanceBetweenPosNm(ownX, ownY, markData.Position);
                    // Searches 5 miles beyond the mark's distance from ownship so that units
                    // around the mark are inside the query range.
                    double maxDist = distanceFromOwnToTarget + 5;
                    int range = 200;
                    var units = bmsDbGen.Units.GetGroundThreats((string)null, null, maxDist, range);

                    int searchRadiusConfig = int.Parse(ConfigFile.GetEntry("SearchRadius"));
                    // SearchRadius is configured in feet, as the spoken message states; the
                    // distances are nautical miles (6076 ft).
                    double searchRadiusMiles = searchRadiusConfig / 6076.12;

                    // Only the 10 units nearest the mark are kept. Units without a position are
                    // skipped.
                    var sortedUnitsInRadius = units
                        .Where(unit => unit != null && unit.Position != null)
                        .Select(unit => new
                        {
                            Unit = unit,
                            Distance = Locations.DistanceBetweenPosNm(markData.Position.Lat.PosDecimal, markData.Position.Long.PosDecimal, unit.Position)
                        })
                        .OrderBy(x => x.Distance)
                        .Take(10)
                        .ToList();

                    if (sortedUnitsInRadius.Count == 0)
                    {
                        Config.SaySomethingN("No ground units found.", true);
                        return false;
                    }

                    var unitsInSearchRadius = sortedUnitsInRadius
                        .Where(x => x.Distance <= searchRadiusMiles)
                        .ToList();

                    // With nothing inside the radius, the nearest unit overall is reported with a
                    // "No unit found" prefix.
                    bool useSearchRadiusCandidates = unitsInSearchRadius.Count > 0;
                    var nearest = useSearchRadiusCandidates ? unitsInSearchRadius[0] : sortedUnitsInRadius[0];

                    var nearestUnit = nearest.Unit;
                    double nearestDist = nearest.Distance;

                    string element = nearestUnit.UnitType.Replace("AAA", "Triple A");

                    var selectedColors = bmsDbGen.Units.GetSelectedColors("red");

                    // A unit counts as a threat only if its colour is among the selected red
                    // colours. Every other colour is reported as "friendly".
                    bool IsRedColor(MyUnit unit)
                    {
                        return selectedColors.Contains(unit.UnitColor.Color);
                    }

                    string ThreatLabel(MyUnit unit)
                    {
                        if (!IsRedColor(unit))
                        {
                            return "friendly";
                        }

                        string label = CleanThreatInfo(unit);
                        // The article depends on the first letter only. "Igla" gives "an Igla
                        // threat", while "SA-6" gives "a SA-6 threat".
                        char franch = label.TrimStart().FirstOrDefault();
                        string article = "aeiouAEIOU".IndexOf(franch) >= 0 ? "an" : "a";
                        return article + " " + label + " threat";
                    }

                    string attacker = ThreatLabel(nearestUnit);
                    string extra = nearestUnit.NrOfBatVeh > 0
                        ? $", {nearestUnit.NrOfBatVeh} vehicles"
                        : "";

                    // Only units inside the search radius are considered, and the unit found must
                    // be on the other side from the nearest one.
                    var nearestOpposing = unitsInSearchRadius
                        .Where(x => IsRedColor(x.Unit) != IsRedColor(nearestUnit))
                        .OrderBy(x => x.Distance)
                        .FirstOrDefault();

                    double radius = searchRadiusMiles;
                    // Both distances lie inside the radius, so this holds whenever the radius
                    // contains units of both sides.
                    bool ambiguous = useSearchRadiusCandidates && nearestOpposing != null &&
                                      Math.Abs(nearestOpposing.Distance - nearestDist) <= radius;

                    string message;
                    if (!useSearchRadiusCandidates)
                    {
                        message = $"No unit found within {searchRadiusConfig} feet. Closest is " + attacker +
                                  ", ID is " + element + extra + ", " +
                                  $"{nearestDist:0.00} miles away.";
                    }
                    else if (ambiguous)
                    {
                        string attacker2 = ThreatLabel(nearestOpposing.Unit);
                        string element2 = nearestOpposing.Unit.UnitType.Replace("AAA", "Triple A");
                        message = "Ambiguous. Closest is " + attacker + ", ID is " + element +
                                  "; " + attacker2 + ", ID is " + element2 + ", nearby.";
                    }
                    else
                    {
                        message = "Target is " + attacker + ". ID is " + element + extra + ".";
                    }

                    Config.SaySomethingN(message, false);

                    // Restores the MARK point that existed before the press. Early returns above
                    // skip the restore and the DED reset.
                    if (ConfigFile.IsTrue("RestoreMark") && currentMarkData != null)
                    {
                        Icp.SetDest(currentMarkData.WpNumber, currentMarkData.Position);
                    }

                    Globals.Callbacks.Press("SimICPResetDED", "", 100, 1, "Falcon BMS", 100, 250);

                    return true;

                });
            }
            finally
            {
                Globals.IcpCommandLock.Release();
            }
        }

        public static bool NearestNavalThreat(string cmdName, bool isDebug = false, bool deleteSave = true, bool isQuiet = false, string unitNameToSearch = "")
        {
            return RunBmsOperation("Hold on", isDebug, deleteSave, isQuiet, bmsDbGen =>
            {
                int range = 100;
                if (unitNameToSearch == "")
                {
                    unitNameToSearch = Globals.vaProxy.Command.Segment(1);
                }

                // The configured naval range is scaled by 0.869. For example, 50 becomes 43.45,
                // and that is the figure spoken when nothing is found.
                double maxDist = double.Parse(ConfigFile.GetEntry("threatsNavalRange")) * 0.869;
                // nearest threats are always red, filter by name if given
                List<MyUnit> units;
                if (unitNameToSearch == "" || unitNameToSearch == "Not set")
                {
                    unitNameToSearch = null;
                }
                else
                {
                    var commandUnits = new Units();
                    var unitName = commandUnits.GetNavaThreat(unitNameToSearch);
                    unitNameToSearch = unitName.Name;
                }

                units = bmsDbGen.Units.GetNaval(unitNameToSearch, "red", maxDist, range);
                if (units.Count == 0)
                {
                    string outText = unitNameToSearch != null
                        ? $"No {unitNameToSearch} found within {maxDist} miles."
                        : "No near naval threats.";
                    Config.SaySomethingN(outText, true);
                    return false;
                }

                switch (cmdName)
                {
                    case "GetNearestNavalThreat":
                    case "SetNearestNavalThreat":
                        {
                            Config.SaySomethingN("Be advised", true);
                            // Naval waypoints start at the same configured waypoint as ground
                            // threats, so both commands write over the same waypoints.
                            var setDestWp = int.Parse(ConfigFile.GetEntry("threatsGroundWp"));
                            var currentWp = setDestWp;
                            var threatsNavalCnt = int.Parse(ConfigFile.GetEntry("threatsNavalCount"));
                            foreach (var unit in units.Take(threatsNavalCnt).ToList())
                            {
                                var curPos = unit.Position;
                                var d2a = CommandAttr.SplitBearing((int)unit.BearingToOwn);
                                var batInfo = Filters.TaskForce(unit.Name);
                                var outText = $"{batInfo},  bearing {d2a}, {(int)unit.DistanceToOwn} miles";
                                Config.SaySomethingN(outText, true);
                                if (cmdName == "SetNearestNavalThreat")
                                {
                                    Icp.SetDest(currentWp, curPos);
                                    currentWp++;
                                }
                            }

                            if (ConfigFile.IsTrue("selectGroundWP") && cmdName == "SetNearestNavalThreat")
                            {
                                Icp.SelectPage("STPT");
                                Icp.PressNumber(setDestWp.ToString());
                            }

                            break;
                        }
                }

                return true;
            });
        }


        public static bool ShowCurrentMap(bool isDebug = false, bool deleteSave = true, bool isQuiet = false)
        {
            return RunBmsOperation("Hold on", isDebug, deleteSave, isQuiet, bmsDbGen =>
            {
                var mg = new MapGen(bmsDbGen.BmsFile);
                mg.GenThreatMap(isDebug, false);
                mg.mapDrawer.PrintAsPng();
                OpenKneeboardSender.ShowMap();
                return true;
            });
        }

        private static void ReportAirUnits(List<MyUnit> unitList)
        {
            Config.SaySomethingN("Be advised", true);
            foreach (var unit in unitList)
            {
                var d2a = CommandAttr.SplitBearing((int)unit.BearingToOwn);
                var airInfo = Filters.Flights(unit.Name);
                double alt = Math.Abs(Math.Round(unit.Flight.z / 1000f));
                string flightNum = GetFlightNum(unit.Element.Replace("Aircraft", "").Trim());

                var outText = $"{airInfo},  {d2a}, {(int)unit.DistanceToOwn} miles, {alt} thousand, {flightNum}";
                Config.SaySomethingN(outText, true);
            }
        }

        /// <summary>
        /// Expects an element such as "4 Aircraft". That element gives "4 ship", and "1" gives
        /// "singleton".
        /// </summary>
        private static string GetFlightNum(string flighInfo)
        {
            string n = flighInfo.Replace("Aircraft", "").Trim();
            if (n == "1")
            {
                return "singleton";
            }

            return $"{n} ship";
        }

        /// <summary>
        /// Removes only a final parenthesised part. "Igla (SA-18)" becomes "Igla", and "A (b) (c)"
        /// keeps "A (b)".
        /// </summary>
        internal static string CleanThreatInfo(MyUnit unit)
        {
            string full = unit.Info ?? "";

            int idp = full.LastIndexOf('(');
            // An opening parenthesis at position 0 is not stripped, so "(SA-6)" is only trimmed.
            if (idp > 0 && full.EndsWith(")"))
            {
                return full.Substring(0, idp).Trim();
            }

            return full.Trim();
        }
    }
}
