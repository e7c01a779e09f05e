using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static BridaVex.BmsFile.BMSUtils.MyCamp;

namespace BridaVex.BmsFile.BMSUtils
{
    public partial class MyCamp
    {
        /// <summary>
        /// Lists the distinct vehicle names of squadrons in domain 9 for which SquadIsEnemy is
        /// false and flag 0x20000 is clear. Names are sorted and joined with ", ". No matches, or a
        /// null table, gives "".
        /// </summary>
        string AirFighterBomberThreats()
        {
            string threats = "";
            var vehicleNames = Array.Empty<string>();
            if (Information.IsNothing(SquadronTable))
            {
                return threats;
            }

            int endIndex = SquadronTable.Length - 1;
            for (int i = 0, loopTo = endIndex; i <= loopTo; i++)
            {
                if (SquadIsEnemy(i) || (SquadronTable[i].unit_flags & 0x20000) == 0x20000)
                    continue;
                // entityType is offset by 100 from the class table index. Values below 100 would
                // give a negative index.
                int classTable = SquadronTable[i].entityType - 100;
                byte domain = classTableEntries[classTable].vuClassData.classInfo_[3];
                string vehName = GetSquadVehName(i);
                if (domain != 9)
                    continue;
                bool NotFound = true;

                // Duplicates are found by a linear, case-sensitive scan, so names differing only
                // in case are both kept.
                for (int f = 0; f <= vehicleNames.Length - 1; f++)
                {
                    if (Operators.CompareString(vehicleNames[f], vehName, false) == 0)
                    {
                        NotFound = false;
                    }
                }

                if (NotFound)
                {
                    if (vehicleNames.Length == 0)
                    {
                        Array.Resize(ref vehicleNames, 0 + 1);
                    }
                    else
                    {
                        Array.Resize(ref vehicleNames, vehicleNames.Length + 1);
                    }

                    vehicleNames[vehicleNames.Length - 1] = vehName;
                }
            }

            Array.Sort(vehicleNames);
            threats = "";
            int endIndex1 = vehicleNames.Length - 1;
            for (int i = 0, loopTo1 = endIndex1; i <= loopTo1; i++)
            {
                threats = i != vehicleNames.Length - 1 ? threats + vehicleNames[i] + ", " : threats + vehicleNames[i];
            }

            return threats;
        }

        /// <summary>
        /// Returns "Not found" when any index in the chain from class to unit to vehicle falls
        /// outside its table.
        /// </summary>
        public string GetSquadVehName(int SquadNr)
        {
            string SquadVehNameRet = "Not found";
            int SquadronType = classTableEntries[SquadronTable[SquadNr].entityType - 100].dataType;
            if (SquadronType < UnitDataEntries.Length)
            {
                int UnitVehType = UnitDataEntries[SquadronType].VehicleType[0];
                if (UnitVehType < classTableEntries.Length)
                {
                    int VehType = classTableEntries[UnitVehType].dataType;
                    if (VehType < VehicleDataEntries.Length)
                    {
                        SquadVehNameRet = L.FixName(new string(VehicleDataEntries[VehType].Name));
                    }
                }
            }

            return SquadVehNameRet;
        }

        /// <summary>
        /// Same as the fighter-bomber list, but for domain 8.
        /// </summary>
        string AirThreats()
        {
            string threats = "";
            var vehicleNames = Array.Empty<string>();
            if (Information.IsNothing(SquadronTable))
            {
                return threats;
            }

            int endIndex = SquadronTable.Length - 1;
            for (int i = 0, loopTo = endIndex; i <= loopTo; i++)
            {
                if (SquadIsEnemy(i) || (SquadronTable[i].unit_flags & 0x20000) == 0x20000)
                {
                    continue;
                }

                int classTable = SquadronTable[i].entityType - 100;
                byte domain = classTableEntries[classTable].vuClassData.classInfo_[3];
                string vehName = GetSquadVehName(i);
                if (domain != 8)
                {
                    continue;
                }

                bool NotFound = true;
                int endIndex1 = vehicleNames.Length - 1;
                for (int f = 0, loopTo1 = endIndex1; f <= loopTo1; f++)
                {
                    if (Operators.CompareString(vehicleNames[f], vehName, false) == 0)
                    {
                        NotFound = false;
                    }
                }

                if (NotFound)
                {
                    if (vehicleNames.Length == 0)
                    {
                        Array.Resize(ref vehicleNames, 0 + 1);
                    }
                    else
                    {
                        Array.Resize(ref vehicleNames, vehicleNames.Length + 1);
                    }

                    vehicleNames[vehicleNames.Length - 1] = vehName;
                }
            }

            Array.Sort(vehicleNames);
            threats = "";
            int endIndex2 = vehicleNames.Length - 1;
            for (int i = 0, loopTo2 = endIndex2; i <= loopTo2; i++)
            {
                threats = i != vehicleNames.Length - 1 ? threats + vehicleNames[i] + ", " : threats + vehicleNames[i];
            }

            return threats;
        }

        /// <summary>
        /// With no selected flight this always returns false. Otherwise it returns true for every
        /// stance except 4 and 5 from the player's team toward the squadron owner.
        /// </summary>
        bool SquadIsEnemy(int Squadron)
        {
            if (SelFlightNr == -1)
            {
                return false;
            }

            bool IsEnemy = false;
            byte TeamClackStance;
            byte myflightowner = FlightTable[SelFlightNr].owner;
            byte playername = SquadronTable[Squadron].owner;
            TeamClackStance = (byte)TeamTable[myflightowner].stance[playername];
            if (TeamClackStance != 4 && TeamClackStance != 5)
            {
                return true;
            }

            return IsEnemy;
        }

        bool BatIsEnemy(int Battalion)
        {
            if (SelFlightNr == -1)
            {
                return false;
            }

            bool IsEnemy = false;
            byte TeamClackStance;
            byte myflightowner = FlightTable[SelFlightNr].owner;
            // When the battalion table is empty, owner 0 is used for the stance lookup.
            byte playername = 0;
            if (BattalionTable.Length != 0)
            {
                playername = BattalionTable[Battalion].owner;
            }

            TeamClackStance = (byte)TeamTable[myflightowner].stance[playername];
            if (TeamClackStance != 4 && TeamClackStance != 5)
            {
                return true;
            }

            return IsEnemy;
        }

        /// <summary>
        /// Same pattern for battalions in domain 1. Names come from GetBatVehName using the class
        /// table index.
        /// </summary>
        string GndThreats()
        {
            string threats = "";
            var vehicleNames = Array.Empty<string>();
            if (Information.IsNothing(BattalionTable))
            {
                return threats;
            }

            int endIndex = BattalionTable.Length - 1;
            for (int i = 0, loopTo = endIndex; i <= loopTo; i++)
            {
                if (BatIsEnemy(i))
                    continue;
            
                if ((BattalionTable[i].unit_flags & 0x20000) == 0x20000)
                {
                    continue;
                }

                int classTable = BattalionTable[i].entityType - 100;
                var etype = classTableEntries[classTable];
                var class_info = etype.vuClassData.classInfo_[3];
                if (class_info != 1)
                {
                    continue;
                }

                string vehName = GetBatVehName(classTable);

                bool NotFound = true;
                int endIndex1 = vehicleNames.Length - 1;
                for (int f = 0, loopTo1 = endIndex1; f <= loopTo1; f++)
                {
                    if (Operators.CompareString(vehicleNames[f], vehName, false) == 0)
                    {
                        NotFound = false;
                    }
                }

                if (NotFound)
                {
                    if (vehicleNames.Length == 0)
                    {
                        Array.Resize(ref vehicleNames, 0 + 1);
                    }
                    else
                    {
                        Array.Resize(ref vehicleNames, vehicleNames.Length + 1);
                    }

                    vehicleNames[vehicleNames.Length - 1] = vehName;
                }
            }

            Array.Sort(vehicleNames);
            threats = "";
            int endIndex2 = vehicleNames.Length - 1;
            for (int i = 0, loopTo2 = endIndex2; i <= loopTo2; i++)
            {
                threats = i != vehicleNames.Length - 1 ? threats + vehicleNames[i] + ", " : threats + vehicleNames[i];
            }

            return threats;
        }

        /// <summary>
        /// Returns how many characters of Line fit in 80, cut at the last space. A 100-character
        /// line whose last space within the first 80 is at index 75 gives 75. With no space it
        /// gives 80. A line of 80 or fewer characters gives its full length.
        /// </summary>
        int CutSituation(string Line)
        {
            int End = 80;
            string Tmp = Line;
            int Last = Line.Length;
            if (Line.Length > End)
            {
                Tmp = Strings.Mid(Line, 1, End);
                Last = Tmp.LastIndexOf(" ", StringComparison.Ordinal);
                if (Tmp.Length > 0 && Last == -1)
                {
                    Last = Tmp.Length;
                }
            }

            return Last;
        }

        /// <summary>
        /// Returns 0 both for a match at index 0 and for no match, boxed as object.
        /// </summary>
        public object GetUnitNr(int CT)
        {
            int Result = 0;
            int endIndex = UnitDataEntries.Length - 1;
            for (int f = 0, loopTo = endIndex; f <= loopTo; f++)
            {
                if (CT == UnitDataEntries[f].Index)
                {
                    Result = f;
                    break;
                }
            }

            return Result;
        }

        string TakeoffTime()
        {
            // Takeoff time is the departure of waypoint 0, in milliseconds.
            uint ms = FlightTable[SelFlightNr].waypoints[0].Depart;
            return L.GetTime(ms);
        }
        string TakeoffTime(int flightNum)
        {
            uint ms = FlightTable[flightNum].waypoints[0].Depart;
            return L.GetTime(ms);
        }
        /// <summary>
        /// Returns the arrival of the first landing waypoint, or "" when the flight has none.
        /// </summary>
        string LandingTime(int flightNum)
        {
            var waypoints = FlightTable[flightNum].waypoints;
            foreach (var wp in waypoints)
            {
                if (wp.Action == 7) // LANDING_PT
                    return L.GetTime(wp.Arrive);
            }
            return "";
        }
        string TimeOnTarget()
        {
            uint ms = FlightTable[SelFlightNr].time_on_target;

            return L.GetTime(System.Convert.ToUInt32(ms));
        }

        public string GetVehName(int UnitNr)
        {
            int UnitV = UnitDataEntries[UnitNr].VehicleType[0];
            int t = classTableEntries[UnitV].dataType;
            return L.FixName(new string(VehicleDataEntries[t].Name));
        }

        /// <summary>
        /// Only exactly 11, 12 and 13 get "th" by exception. 21 gives "st", 112 gives "nd", and 111
        /// gives "st".
        /// </summary>
        public string GetNumExt(int Number)
        {
            switch (Strings.Right(Conversions.ToString(Number), 1))
            {
                case "1":
                    {
                        if (Number == Conversions.ToDouble("11"))
                            return "th";
                        else
                            return "st";
                    }

                case "2":
                    {
                        if (Number == Conversions.ToDouble("12"))
                            return "th";
                        else
                            return "nd";
                    }

                case "3":
                    {
                        if (Number == Conversions.ToDouble("13"))
                            return "th";
                        else
                            return "rd";
                    }

                default:
                    {
                        return "th";
                    }
            }
        }

        /// <summary>
        /// If the player's owner is not a member of its own team entry, the last team that lists it
        /// as a member is used instead. A flight counts as own side unless the stance toward its
        /// owner is 0, 3, 4 or 5.
        /// </summary>
        bool CheckOwnSideFlt(int flight)
        {
            byte TeamClackStance;
            byte myflightowner = FlightTable[SelFlightNr].owner;
            byte playerowner = myflightowner;
            byte showflightowner = FlightTable[flight].owner;
            bool retStatus;
            int endIndex;
            int currentIndex;
            if (TeamTable[myflightowner].member[myflightowner] == 0)
            {
                endIndex = TeamTable.Length - 1;
                currentIndex = 0;
            
                for (int loopTo = endIndex; currentIndex <= loopTo; currentIndex++)
                {
                    if (TeamTable[currentIndex].member[myflightowner] != 0)
                    {
                        playerowner = (byte)currentIndex;
                    }
                }
            }

            TeamClackStance = (byte)TeamTable[playerowner].stance[showflightowner];
            retStatus = !(TeamClackStance == 0 | TeamClackStance == 3 | TeamClackStance == 4 | TeamClackStance == 5);
            return retStatus;
        }
        public void ReadTankerRefuelInfo(string simAcName, ref Tanker tanker)
        {
            // If the file is missing, the tanker keeps its default refuel fields. Only the first
            // tanker_refuel_service line is used. Boom refuelling is true for REFUEL_BOOM,
            // REFUEL_BOTH and REFUEL_EITHER.
            string acDataFile = simdatadir + "acdata\\" + simAcName + ".txtpb";
            if (!System.IO.File.Exists(acDataFile)) return;

            foreach (string rawLine in System.IO.File.ReadLines(acDataFile))
            {
                string line = rawLine.Trim();
                if (!line.StartsWith("tanker_refuel_service:")) continue;

                tanker.TankerRefuelService = line.Substring("tanker_refuel_service:".Length).Trim();
                tanker.CanBoomRefuel = tanker.TankerRefuelService == "REFUEL_BOOM" || tanker.TankerRefuelService == "REFUEL_BOTH" || tanker.TankerRefuelService == "REFUEL_EITHER";
                break;
            }
        }
        public void Tankers()
        {
            clsPhyconst Fm = new clsPhyconst();
            var tnk = new Tanker[1];
            int numTankers = 0;
            TankerNR = 0;
            Array.Resize(ref tblTankerTrack, 0);

            int r, Rendezvous = 0;
            var endIndex = FlightTable.Length - 1;
            var firstIndex = 0;
            for (int Flights = firstIndex, loopTo = endIndex; Flights <= loopTo; Flights++)
            {
                if (FlightTable[Flights].mission != 28 || CheckOwnSideFlt(Flights) == false)
                {
                    continue;
                }

                // tnk grows by one entry for each accepted flight. When no flight qualifies,
                // tblTankerTrack stays at the zero length set above and TankerNR stays 0.
                Array.Resize(ref tnk, numTankers + 1);
                // Rendezvous is reset for each flight, so a flight with no waypoint of action 24
                // uses index 0. Waypoint Rendezvous + 1 must exist.
                Rendezvous = 0;
                int endIndex1 = FlightTable[Flights].numWaypoints - 1;
                for (int c = 0, loopTo1 = endIndex1; c <= loopTo1; c++)
                {
                    if (FlightTable[Flights].waypoints[c].Action == 24)
                    {
                        Rendezvous = c;
                        break;
                    }
                }

                var StartPos = default(System.Drawing.PointF);
                var EndPos = default(System.Drawing.PointF);
                StartPos.X = FlightTable[Flights].waypoints[Rendezvous].GridX * (float)Fm.KM_TO_FT;
                StartPos.Y = FlightTable[Flights].waypoints[Rendezvous].GridY * (float)Fm.KM_TO_FT;
                EndPos.X = FlightTable[Flights].waypoints[Rendezvous + 1].GridX * (float)Fm.KM_TO_FT;
                EndPos.Y = FlightTable[Flights].waypoints[Rendezvous + 1].GridY * (float)Fm.KM_TO_FT;
                // Track's result is turned into radians here. The branches below compare it
                // exactly with -1 and 0.
                double Heading = System.Convert.ToSingle(Fm.Track(StartPos, EndPos)) * Fm.DTR;
                tnk[numTankers].FlightNr = Flights;
                tnk[numTankers].Name = CallsignTable[FlightTable[Flights].callsign_id].Name + Conversions.ToString(FlightTable[Flights].callsign_num);
                tnk[numTankers].VehType = GetFlightVehName((int)Conversions.ToInteger(GetFlightNr(FlightTable[Flights].id)));
                int num = GetFlightNr(FlightTable[Flights].id);
                // The vehicle name is used as the acdata file name, so it must match that file's
                // name exactly.
                ReadTankerRefuelInfo(tnk[numTankers].VehType, ref tnk[numTankers]);
                if (Heading == -1d)
                {
                    tnk[numTankers].FalconX_1 = new decimal(FlightTable[Flights].waypoints[Rendezvous].GridX * Fm.KM_TO_FT);
                    tnk[numTankers].FalconY_1 = new decimal(FlightTable[Flights].waypoints[Rendezvous].GridY * Fm.KM_TO_FT + 30000.0f);
                    tnk[numTankers].FalconX_2 = new decimal(FlightTable[Flights].waypoints[Rendezvous].GridX * Fm.KM_TO_FT);
                    tnk[numTankers].FalconY_2 = new decimal(FlightTable[Flights].waypoints[Rendezvous].GridY * Fm.KM_TO_FT - 30000.0f);
                    tnk[numTankers].FalconX_3 = new decimal(FlightTable[Flights].waypoints[Rendezvous + 1].GridX * Fm.KM_TO_FT);
                    tnk[numTankers].FalconY_3 = new decimal(FlightTable[Flights].waypoints[Rendezvous + 1].GridY * Fm.KM_TO_FT - 30000.0f);
                    tnk[numTankers].FalconX_4 = new decimal(FlightTable[Flights].waypoints[Rendezvous + 1].GridX * Fm.KM_TO_FT);
                    tnk[numTankers].FalconY_4 = new decimal(FlightTable[Flights].waypoints[Rendezvous + 1].GridY * Fm.KM_TO_FT + 30000.0f);
                }
                else if (Heading == 0d)
                {
                    tnk[numTankers].FalconX_1 = new decimal(FlightTable[Flights].waypoints[Rendezvous].GridX * Fm.KM_TO_FT + 30000.0f);
                    tnk[numTankers].FalconY_1 = new decimal(FlightTable[Flights].waypoints[Rendezvous].GridY * Fm.KM_TO_FT);
                    tnk[numTankers].FalconX_2 = new decimal(FlightTable[Flights].waypoints[Rendezvous].GridX * Fm.KM_TO_FT - 30000.0f);
                    tnk[numTankers].FalconY_2 = new decimal(FlightTable[Flights].waypoints[Rendezvous].GridY * Fm.KM_TO_FT);
                    tnk[numTankers].FalconX_3 = new decimal(FlightTable[Flights].waypoints[Rendezvous + 1].GridX * Fm.KM_TO_FT - 30000.0f);
                    tnk[numTankers].FalconY_3 = new decimal(FlightTable[Flights].waypoints[Rendezvous + 1].GridY * Fm.KM_TO_FT);
                    tnk[numTankers].FalconX_4 = new decimal(FlightTable[Flights].waypoints[Rendezvous + 1].GridX * Fm.KM_TO_FT + 30000.0f);
                    tnk[numTankers].FalconY_4 = new decimal(FlightTable[Flights].waypoints[Rendezvous + 1].GridY * Fm.KM_TO_FT);
                }
                else
                {
                    // Each track end gets two corners 30000 ft either side of it, offset by (sin,
                    // -cos) times 30000. With a heading of 90 degrees that is sin = 1, cos = 0, so
                    // the corners sit 30000 ft apart in X.
                    tnk[numTankers].FalconX_1 = new decimal(FlightTable[Flights].waypoints[Rendezvous].GridX * Fm.KM_TO_FT + Math.Sin(Heading) * 30000.0d);
                    tnk[numTankers].FalconY_1 = new decimal(FlightTable[Flights].waypoints[Rendezvous].GridY * Fm.KM_TO_FT - Math.Cos(Heading) * 30000.0d);
                    tnk[numTankers].FalconX_2 = new decimal(FlightTable[Flights].waypoints[Rendezvous].GridX * Fm.KM_TO_FT - Math.Sin(Heading) * 30000.0d);
                    tnk[numTankers].FalconY_2 = new decimal(FlightTable[Flights].waypoints[Rendezvous].GridY * Fm.KM_TO_FT + Math.Cos(Heading) * 30000.0d);
                    tnk[numTankers].FalconX_3 = new decimal(FlightTable[Flights].waypoints[Rendezvous + 1].GridX * Fm.KM_TO_FT - Math.Sin(Heading) * 30000.0d);
                    tnk[numTankers].FalconY_3 = new decimal(FlightTable[Flights].waypoints[Rendezvous + 1].GridY * Fm.KM_TO_FT + Math.Cos(Heading) * 30000.0d);
                    tnk[numTankers].FalconX_4 = new decimal(FlightTable[Flights].waypoints[Rendezvous + 1].GridX * Fm.KM_TO_FT + Math.Sin(Heading) * 30000.0d);
                    tnk[numTankers].FalconY_4 = new decimal(FlightTable[Flights].waypoints[Rendezvous + 1].GridY * Fm.KM_TO_FT - Math.Cos(Heading) * 30000.0d);
                }

                // The centre is the midpoint of the two rendezvous waypoints in grid units and is
                // only converted to feet afterwards. Example: GridX 10 and 20 gives deltaX 5 and
                // centerX 15.
                var deltaX = Math.Abs(FlightTable[Flights].waypoints[Rendezvous].GridX - FlightTable[Flights].waypoints[Rendezvous + 1].GridX) / (double)2;
                var deltaY = Math.Abs(FlightTable[Flights].waypoints[Rendezvous].GridY - FlightTable[Flights].waypoints[Rendezvous + 1].GridY) / (double)2; 
            
                double centerX;
                if (FlightTable[Flights].waypoints[Rendezvous].GridX> FlightTable[Flights].waypoints[Rendezvous+1].GridX)
                    centerX = FlightTable[Flights].waypoints[Rendezvous + 1].GridX + deltaX;
                else
                    centerX = FlightTable[Flights].waypoints[Rendezvous].GridX + deltaX;
                double centerY;
                if (FlightTable[Flights].waypoints[Rendezvous].GridY> FlightTable[Flights].waypoints[Rendezvous+1].GridY)
                    centerY= FlightTable[Flights].waypoints[Rendezvous + 1].GridY + deltaY;
                else
                    centerY= FlightTable[Flights].waypoints[Rendezvous].GridY + deltaY;
                tnk[numTankers].CenterX = new decimal(centerX * Fm.KM_TO_FT);
                tnk[numTankers].CenterY = new decimal(centerY * Fm.KM_TO_FT);
                tnk[numTankers].Time1 = FlightTable[Flights].waypoints[Rendezvous].Arrive;
                tnk[numTankers].Time2 = FlightTable[Flights].waypoints[Rendezvous + 1].Depart;
                tnk[numTankers].Depart = FlightTable[Flights].waypoints[0].Depart;
                var mDepart = FlightTable[SelFlightNr].waypoints[0].Depart;
                var mArrive = FlightTable[SelFlightNr].waypoints[SelFlightArrStpt].Arrive;
                // A tanker is on station when its window from Time1 to Time2 overlaps the player's
                // window from departure to arrival at SelFlightArrStpt. Touching ends count as
                // overlap: Time1 equal to mArrive still gives true.
                if (tnk[numTankers].Time1 > mArrive || tnk[numTankers].Time2 < mDepart)
                {
                    tnk[numTankers].OnStation = false;
                }
                else
                {
                    tnk[numTankers].OnStation = true;
                }

                int t = FlightTable[Flights].numWaypoints;
                // The tanker's arrival time comes from the second-to-last waypoint when that
                // waypoint is a landing, otherwise from the last waypoint.
                if (FlightTable[Flights].waypoints[t - 2].Action == 7) // Landing
                {
                    tnk[numTankers].Arrive = FlightTable[Flights].waypoints[t - 2].Arrive;
                }
                else
                {
                    tnk[numTankers].Arrive = FlightTable[Flights].waypoints[t - 1].Arrive;
                }

                StartPos.X = CampaignTable[0].BullseyeY * Fm.KM_TO_FT;
                StartPos.Y = CampaignTable[0].BullseyeX * Fm.KM_TO_FT;
                EndPos.X = System.Convert.ToSingle(tnk[numTankers].CenterX);
                EndPos.Y = System.Convert.ToSingle(tnk[numTankers].CenterY);
                r = System.Convert.ToInt32(Math.Round(Fm.Track(StartPos, EndPos), 0));
                int dist = System.Convert.ToInt32(Fm.Distance(ref StartPos, EndPos));
                // The distance in feet becomes nautical miles rounded to one decimal, then rounded
                // again to a whole number. Example: 12.46 nm becomes 12.5, then 12.
                dist = (int)Math.Round(Math.Round((double)(dist / Fm.NM_TO_FT), 1));
                // Loc reads "bearing / distance" from the bullseye, e.g. "275 / 12".
                tnk[numTankers].Loc = Conversions.ToString(r) + " / " + Conversions.ToString(dist);
                // Only campaign files of version 108 or later carry per-flight TACAN channel and
                // band. Older files are given default channels after the loop.
                if (intFileVer >= 108)
                {
                    tnk[numTankers].Tcn =
                        Conversions.ToString(FlightTable[Flights].TacanChannel[0]) +
                        Strings.Chr(FlightTable[Flights].TacanBand[0]);
                }

                numTankers++;
            }

            if (numTankers != 0)
            {
                tblTankerTrack = tnk;
                TankerNR = numTankers;
                // Defaults for old files are 92Y for the first tanker, then counting down from
                // 126Y. Three tankers get 92Y, 126Y and 125Y.
                if (TankerNR != 0 && intFileVer < 108)
                {
                    // Hack, since campaign engine does not support updated TACANs, we adjust them to defaults
                    int ch = 127;
                    tblTankerTrack[0].Tcn = "92Y";
                    var endIndex2 = TankerNR - 1;
                    for (int tt = 1, loopTo2 = endIndex2; tt <= loopTo2; tt++)
                    {
                        ch -= 1;
                        tblTankerTrack[tt].Tcn = Conversions.ToString(ch) + "Y";
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1 when no objective has this id.
        /// </summary>
        public int GetObjNrWDP(int ID)
        {
            int Result = -1;
            int endIndex = ObjectiveTable.Length - 1;
            for (int f = 0, loopTo = endIndex; f <= loopTo; f++)
            {
                if (ObjectiveTable[f].id.num_ == ID)
                {
                    Result = f;
                    break;
                }
            }

            return Result;
        }

        public string GetFlightVehName(int FlightNr)
        {
            int FlightV = classTableEntries[FlightTable[FlightNr].entityType - 100].dataType;
            int UnitV = UnitDataEntries[FlightV].VehicleType[0];
            int t = classTableEntries[UnitV].dataType;
            return L.FixName(new string(VehicleDataEntries[t].Name));
        }

        /// <summary>
        /// All three panels are replaced first, so a missing waypoint leaves a blank airbase rather
        /// than the previous mission's data. Each takeoff waypoint (action 1) overwrites DEP. The
        /// first landing fills ARR, and each later landing overwrites ALTN.
        /// </summary>
        private void FillAirbases(MyUnit uni)
        {

            var airBasePanel = setup.Globals.DataCard.AirBasePanel;

            airBasePanel.DEP = new Briefing_WDP.AirBase();
            airBasePanel.ARR = new Briefing_WDP.AirBase();
            airBasePanel.ALTN = new Briefing_WDP.AirBase();
            bool arrFilled = false;

            foreach (var wp in uni.Flight.waypoints)
            {
                switch (wp.Action)
                {
                    case 1:
                        FillAirBase(airBasePanel.DEP, wp.TargetID);
                        break;
                    case 7:
                        if (!arrFilled)
                        {
                            FillAirBase(airBasePanel.ARR, wp.TargetID, true);
                            arrFilled = true;
                        }
                        else
                        {
                            FillAirBase(airBasePanel.ALTN, wp.TargetID);
                        }
                        break;
                }
            }
        }
        private void FillAirBase(Briefing_WDP.AirBase airBase, F4Structs.VU_ID targetId, bool fillIntSelApt = false)
        {
            // The name is lowercased and cut at "airbase" or "airport". Parenthesised words, a "
            // -x" tail and standalone "ab", "int" and "intl" are then stripped, so it can match
            // the DraroNoAirportsData keys. No match leaves the airbase empty.
            var targetName = GetTgtName(targetId).ToLower();
            string[] wordsToRemove = { "airbase", "airport" };
            foreach (string word in wordsToRemove)
            {
                var wordPos = targetName.IndexOf(word, StringComparison.Ordinal);
                if (wordPos >= 0)
                    targetName = targetName.Substring(0, wordPos).Trim();
            }

            targetName = System.Text.RegularExpressions.Regex.Replace(targetName, @"\([a-z]+\)", "");
            targetName = System.Text.RegularExpressions.Regex.Replace(targetName, " -x .*", "");
            targetName = System.Text.RegularExpressions.Regex.Replace(targetName, @"^ab\b|\bab\b|\bab$", "");
            targetName = System.Text.RegularExpressions.Regex.Replace(targetName, @"\b int\b|\bint$", "");
            targetName = System.Text.RegularExpressions.Regex.Replace(targetName, @"\b intl\b|\bintl$", "");
            targetName = System.Text.RegularExpressions.Regex.Replace(targetName, @"jungwon .*", "jungwon");
            var airports = setup.Globals.DraroNoAirportsData;
            if (!airports.TryGetValue(targetName, out var janAirport)) return;

            // The first letter is upper case and the rest lower case.
            airBase.Name = char.ToUpper(janAirport.Name[0]) + janAirport.Name.Substring(1).ToLower();
            airBase.Tacan = janAirport.TacanChannel + " " + janAirport.TacanBand;
            airBase.Gnd = FormatUhf(janAirport.UhfGround);
            airBase.Apr = FormatUhf(janAirport.UhfApproach);
            airBase.Elv = janAirport.Elevation;
            airBase.Rwy = FormatRunway(janAirport.Runway_course);
            airBase.CampId = janAirport.CampId;
            airBase.Atis = janAirport.ATIS_freq;
            if (janAirport.IlsList != null && janAirport.IlsList.Count > 0)
            {
                airBase.Ils = janAirport.IlsList[0].ToString();
                airBase.Ils = "---";
            }
            else
            {
                airBase.Ils = "---";
            }

            airBase.Type = "";

            // Only the arrival airbase sets intSelApt.
            if (fillIntSelApt)
                intSelApt = airBase.CampId;
        }
        /// <summary>
        /// Each runway pair "d d : d d" or "(ddL-ddR)" (the airport data's form) becomes "dd/dd",
        /// and pairs are joined with ":". Example: "(04-22) or (09-27)" gives "04/22:09/27". No
        /// digit pairs gives "".
        /// </summary>
        static string FormatRunway(string rwy)
        {
            if (string.IsNullOrWhiteSpace(rwy))
                return "";

            var matches = System.Text.RegularExpressions.Regex.Matches(rwy, @"(\d)\s*(\d)[LRC]?\s*[:-]\s*(\d)\s*(\d)");

            var parts = new System.Collections.Generic.List<string>();

            foreach (System.Text.RegularExpressions.Match m in matches)
            {
                var first = m.Groups[1].Value + m.Groups[2].Value;
                var second = m.Groups[3].Value + m.Groups[4].Value;
                parts.Add($"{first}/{second}");
            }

            return string.Join(":", parts);
        }
        /// <summary>
        /// A decimal point goes before the last three digits: "251000" becomes "251.000". Null,
        /// empty or values of three or fewer characters are returned unchanged.
        /// </summary>
        private string FormatUhf(string freq)
        {
            if (string.IsNullOrEmpty(freq) || freq.Length <= 3)
                return freq;
            return freq.Insert(freq.Length - 3, ".");
        }
        /// <summary>
        /// Returns 0 when the id is absent. The call also refreshes numAirports from the table
        /// length.
        /// </summary>
        public int GetAirportRow(int ID)
        {
            int Result = 0;

            numAirports = AirportTable.Length;
            int endIndex = numAirports - 1;
            for (int f = 0, loopTo = endIndex; f <= loopTo; f++)
            {
                if (AirportTable[f].id == ID)
                {
                    Result = f;
                    break;
                }
            }

            return Result;
        }

        private void FillTanker()
        {
            var supportPanel = setup.Globals.DataCard.Support;

            // A null, empty or unnamed first entry means no tankers. Both selections then become
            // -1.
            if (tblTankerTrack == null || tblTankerTrack.Length == 0 ||
                Operators.CompareString(tblTankerTrack[0].Name, null, false) == 0)
            {
                FirstTanker = -1;
                SecondTanker = -1;
            }
            else
            {
                uint sDepart = FlightTable[SelFlightNr].waypoints[0].Depart;
                uint sArrive = FlightTable[SelFlightNr].waypoints[SelFlightArrStpt].Arrive;
                // The times are uint milliseconds, so this subtraction assumes the arrival
                // steerpoint is not earlier than departure.
                uint flightDurationMs = sArrive - sDepart;
                long s1Depart = sDepart + (long)(flightDurationMs * 10.0 / 100.0);
                long s1Arrive = sArrive - (long)(flightDurationMs * 10.0 / 100.0);
                var validTankers = new List<(int, double)>();

                // Both TankerNR and the array length bound the loop, so a mismatch between them
                // cannot index past the table.
                for (int i = 0; i < TankerNR && i < tblTankerTrack.Length; i++)
                {
                    if (Operators.CompareString(tblTankerTrack[i].Name, null, false) == 0)
                        continue;

                    if (!tblTankerTrack[i].OnStation)
                        continue;

                    double distanceToRoute = GetRouteDistance(
                        FlightTable[SelFlightNr].waypoints,
                        FlightTable[tblTankerTrack[i].FlightNr].waypoints
                    );

                    validTankers.Add((i, distanceToRoute));
                }

                // Nearest tankers come first. Ties keep no guaranteed order, because List.Sort is
                // not stable.
                validTankers.Sort((a, b) => a.Item2.CompareTo(b.Item2));

                if (validTankers.Count == 0)
                {
                    FirstTanker = -1;
                    SecondTanker = -1;
                }
                else
                {
                    FirstTanker = validTankers[0].Item1;
                    // The panel is filled from the last SupportElements entry, taken to be the one
                    // for this tanker. Keep this read directly after the AddTankerSupport call.
                    AddTankerSupport(FirstTanker, "Tanker 1");

                    var first = SupportElements[SupportElements.Count - 1];
                    supportPanel.Tanker_1.AcType = first.AcType;
                    supportPanel.Tanker_1.Tacan = first.Tacan;
                    supportPanel.Tanker_1.Uhf = first.Uhf;
                    supportPanel.Tanker_1.Loc = first.Loc;
                    supportPanel.Tanker_1.Notes = first.Notes;
                    supportPanel.Tanker_1.CallSign = first.CallSign;

                    if (validTankers.Count > 1)
                    {
                        SecondTanker = validTankers[1].Item1;
                        AddTankerSupport(SecondTanker, "Tanker 2");

                        var second = SupportElements[SupportElements.Count - 1];
                        supportPanel.Tanker_2.AcType = second.AcType;
                        supportPanel.Tanker_2.Tacan = second.Tacan;
                        supportPanel.Tanker_2.Uhf = second.Uhf;
                        supportPanel.Tanker_2.Loc = second.Loc;
                        supportPanel.Tanker_2.Notes = second.Notes;
                        supportPanel.Tanker_2.CallSign = second.CallSign;
                    }
                    else
                    {
                        SecondTanker = -1;
                    }

                    // The remaining tankers are labelled by table position plus one, so their
                    // labels can repeat the numbers 1 or 2 or skip numbers.
                    for (int i = 0; i < TankerNR && i < tblTankerTrack.Length; i++)
                    {
                        if (i == FirstTanker || i == SecondTanker)
                            continue;
                        if (Operators.CompareString(tblTankerTrack[i].Name, null, false) != 0)
                            AddTankerSupport(i, $"Tanker {i + 1}");
                    }
                }
            }

        }

        /// <summary>
        /// This gives the shortest distance, in grid units, between the player's route and the
        /// tanker's refuelling leg. It returns double.MaxValue when either side has no usable
        /// waypoints, so the FillTanker sort places that tanker last.
        /// </summary>
        private double GetRouteDistance(Waypoint[] myWaypoints, Waypoint[] tankerWaypoints)
        {
            if (myWaypoints == null || myWaypoints.Length == 0 || 
                tankerWaypoints == null || tankerWaypoints.Length == 0)
            {
                return double.MaxValue;
            }

            var myMissionWaypoints = new List<Waypoint>();
            // The player's route runs up to and including the first landing waypoint (action 7).
            // Without a landing, every waypoint is used.
            for (int i = 0; i < myWaypoints.Length; i++)
            {
                myMissionWaypoints.Add(myWaypoints[i]);
                if (myWaypoints[i].Action == 7)
                {
                    break;
                }
            }

            if (myMissionWaypoints.Count == 0)
            {
                return double.MaxValue;
            }

            var tankerMissionWaypoints = new List<Waypoint>();
            bool foundRefuelingWaypoints = false;

            // Only the first unbroken run of action-24 waypoints is taken. A later run after other
            // actions is ignored.
            for (int i = 0; i < tankerWaypoints.Length; i++)
            {
                if (!foundRefuelingWaypoints)
                {
                    if (tankerWaypoints[i].Action == 24)
                    {
                        foundRefuelingWaypoints = true;
                        tankerMissionWaypoints.Add(tankerWaypoints[i]);
                    }
                }
                else
                {
                    if (tankerWaypoints[i].Action == 24)
                    {
                        tankerMissionWaypoints.Add(tankerWaypoints[i]);
                    }
                    else
                    {
                        break;
                    }
                }
            }

            if (tankerMissionWaypoints.Count == 0)
            {
                return double.MaxValue;
            }

            double minDistance = double.MaxValue;
            for (int i = 0; i < myMissionWaypoints.Count; i++)
            {
                var myStart = myMissionWaypoints[i];
                // The last waypoint is paired with itself, giving a zero-length segment, so a
                // single waypoint is still measured as a point.
                var myEnd = i + 1 < myMissionWaypoints.Count ? myMissionWaypoints[i + 1] : myStart;

                for (int j = 0; j < tankerMissionWaypoints.Count; j++)
                {
                    var tankerStart = tankerMissionWaypoints[j];
                    var tankerEnd = j + 1 < tankerMissionWaypoints.Count ? tankerMissionWaypoints[j + 1] : tankerStart;

                    double segmentDistance = SegmentToSegmentDistance(
                        myStart.GridX, myStart.GridY, myEnd.GridX, myEnd.GridY,
                        tankerStart.GridX, tankerStart.GridY, tankerEnd.GridX, tankerEnd.GridY
                    );

                    if (segmentDistance < minDistance)
                    {
                        minDistance = segmentDistance;
                    }
                }
            }

            return minDistance;
        }

        /// <summary>
        /// This is the orientation test. The segments cross when each one's endpoints lie on
        /// opposite sides of the other. Endpoints within 1e-6 of the other line count when they
        /// fall inside that segment's bounding box.
        /// </summary>
        private bool SegmentsIntersect(double ax, double ay, double bx, double by, double cx, double cy, double dx, double dy)
        {
            double d1 = Cross(ax, ay, bx, by, cx, cy);
            double d2 = Cross(ax, ay, bx, by, dx, dy);
            double d3 = Cross(cx, cy, dx, dy, ax, ay);
            double d4 = Cross(cx, cy, dx, dy, bx, by);

            if (((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) &&
                ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0)))
            {
                return true;
            }

            const double epsilon = 1e-6;
            if (Math.Abs(d1) < epsilon && OnSegment(ax, ay, bx, by, cx, cy)) return true;
            if (Math.Abs(d2) < epsilon && OnSegment(ax, ay, bx, by, dx, dy)) return true;
            if (Math.Abs(d3) < epsilon && OnSegment(cx, cy, dx, dy, ax, ay)) return true;
            if (Math.Abs(d4) < epsilon && OnSegment(cx, cy, dx, dy, bx, by)) return true;

            return false;
        }

        /// <summary>
        /// Twice the signed area of triangle a, b, c. It is positive when c lies left of a to b:
        /// a(0,0), b(1,0), c(0,1) gives 1.
        /// </summary>
        private double Cross(double ax, double ay, double bx, double by, double cx, double cy)
        {
            return (bx - ax) * (cy - ay) - (by - ay) * (cx - ax);
        }

        /// <summary>
        /// This is only a bounding-box check. It gives a correct on-segment answer only when the
        /// point is already known to be collinear.
        /// </summary>
        private bool OnSegment(double ax, double ay, double bx, double by, double px, double py)
        {
            return px >= Math.Min(ax, bx) && px <= Math.Max(ax, bx) &&
                   py >= Math.Min(ay, by) && py <= Math.Max(ay, by);
        }

        /// <summary>
        /// Crossing segments give 0. Otherwise the closest pair always involves an endpoint, so the
        /// minimum of the four endpoint-to-segment distances is exact.
        /// </summary>
        private double SegmentToSegmentDistance(double ax, double ay, double bx, double by, 
                                               double cx, double cy, double dx, double dy)
        {
            if (SegmentsIntersect(ax, ay, bx, by, cx, cy, dx, dy))
            {
                return 0;
            }

            double d1 = PointToSegmentDistance(ax, ay, cx, cy, dx, dy);
            double d2 = PointToSegmentDistance(bx, by, cx, cy, dx, dy);
            double d3 = PointToSegmentDistance(cx, cy, ax, ay, bx, by);
            double d4 = PointToSegmentDistance(dx, dy, ax, ay, bx, by);

            return Math.Min(Math.Min(d1, d2), Math.Min(d3, d4));
        }
    }
}
