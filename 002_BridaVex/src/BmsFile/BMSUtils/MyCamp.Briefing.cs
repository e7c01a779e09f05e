using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using BridaVex.sharedMem;
using VisualBasic = Microsoft.VisualBasic;




namespace BridaVex.BmsFile.BMSUtils
{
    #region Diff
    public partial class MyCamp
    {
        /// <summary>
        /// Maps metres to statute-mile visibility strings in fixed bands, each with a lower bound
        /// included and an upper bound excluded. Zero or negative input gives "0". From 3200 m
        /// upward the bands widen, and the fractions step in quarters and then in whole miles.
        /// </summary>
        private string MeterToSm(int Meter)
        {
            string MeterToSmRet = default;
            if (Meter < 100)
            {
                MeterToSmRet = "0";
            }
            else if (Meter >= 100 && Meter < 200)
            {
                MeterToSmRet = "1/16";
            }
            else if (Meter >= 200 && Meter < 300)
            {
                MeterToSmRet = "1/8";
            }
            else if (Meter >= 300 && Meter < 400)
            {
                MeterToSmRet = "3/16";
            }
            else if (Meter >= 400 && Meter < 500)
            {
                MeterToSmRet = "1/4";
            }
            else if (Meter >= 500 && Meter < 600)
            {
                MeterToSmRet = "5/16";
            }
            else if (Meter >= 600 && Meter < 800)
            {
                MeterToSmRet = "1/2";
            }
            else if (Meter >= 800 && Meter < 1000)
            {
                MeterToSmRet = "5/8";
            }
            else if (Meter >= 1000 && Meter < 1200)
            {
                MeterToSmRet = "3/4";
            }
            else if (Meter >= 1200 && Meter < 1400)
            {
                MeterToSmRet = "7/8";
            }
            else if (Meter >= 1400 && Meter < 1600)
            {
                MeterToSmRet = "1";
            }
            else if (Meter >= 1600 && Meter < 1800)
            {
                MeterToSmRet = "1-1/8";
            }
            else if (Meter >= 1800 && Meter < 2000)
            {
                MeterToSmRet = "1-1/4";
            }
            else if (Meter >= 2000 && Meter < 2200)
            {
                MeterToSmRet = "1-3/8";
            }
            else if (Meter >= 2200 && Meter < 2400)
            {
                MeterToSmRet = "1-1/2";
            }
            else if (Meter >= 2400 && Meter < 2600)
            {
                MeterToSmRet = "1-5/8";
            }
            else if (Meter >= 2600 && Meter < 2800)
            {
                MeterToSmRet = "1-3/4";
            }
            else if (Meter >= 2800 && Meter < 3000)
            {
                MeterToSmRet = "1-7/8";
            }
            else if (Meter >= 3000 && Meter < 3200)
            {
                MeterToSmRet = "2";
            }
            else if (Meter >= 3200 && Meter < 3600)
            {
                MeterToSmRet = "2-1/4";
            }
            else if (Meter >= 3600 && Meter < 4000)
            {
                MeterToSmRet = "2-1/2";
            }
            else if (Meter >= 4000 && Meter < 4400)
            {
                MeterToSmRet = "2-3/4";
            }
            else if (Meter >= 4400 && Meter < 4800)
            {
                MeterToSmRet = "3";
            }
            else if (Meter >= 4800 && Meter < 6000)
            {
                MeterToSmRet = "4";
            }
            else if (Meter >= 6000 && Meter < 8000)
            {
                MeterToSmRet = "5";
            }
            else if (Meter >= 8000 && Meter < 9000)
            {
                MeterToSmRet = "6";
            }
            else if (Meter >= 9000 && Meter < 10000)
            {
                MeterToSmRet = "7";
            }
            else if (Meter >= 10000)
            {
                // At 10000 m and above, whole statute miles are counted at 1600 m each and rounded
                // down. For example, 16000 m gives "10" and 17500 m gives "10".
                MeterToSmRet = Conversions.ToString(Math.Floor(Meter / 1600.0));
            }

            return MeterToSmRet;
        }



        /// <summary>
        /// Builds the cloud group for the selected flight's first waypoint. Vis is in feet. It
        /// returns an empty string when CloudType matches no branch, which happens for negative
        /// types.
        /// </summary>
        private string CreateCloudAF(float Vis)
        {
            string CreateCloudAFRet = default;
            CreateCloudAFRet = "";
            // An out-of-range selection is reset to the first flight. This changes the shared
            // SelFlightNr field, so later calls also see flight 0.
            if (FlightTable.Length <= SelFlightNr)
            {
                SelFlightNr = 0;
            }
            int XPos, YPos;
            // calculate the array index of the weather cell from the first waypoint of the selected flight

            XPos = (int)Math.Round(FlightTable[SelFlightNr].waypoints[0].GridX / 1024d * 128d);
            // Grid coordinates are scaled by 128/1024 to find the weather cell, and the row is
            // then flattened as row * 128 + column. For example, GridX 512 and GridY 256 give
            // column 64 and row 32, so the index is 32 * 128 + 64 = 4160.
            YPos = (int)(Math.Round(FlightTable[SelFlightNr].waypoints[0].GridY / 1024d * 128d) * 128d + XPos);
            // Overwrites entry 0 of tblWeather with this cell's values. Any other reader of
            // tblWeather[0] sees the selected flight's cell afterwards.
            tblWeather[0].CloudType = CellState[YPos].Type;
            tblWeather[0].CloudBase = CellState[YPos].BaseAltitude;
            // Alt is dynamic, so "Alt * 100" and the string concatenations below are resolved at
            // run time. The base is multiplied by 100, so a base of 35 prints as 3500.
            dynamic Alt = tblWeather[0].CloudBase;
            int VisMeter = (int)Math.Round((double)(Vis / P.FEET_PER_METER));
            // These lines round to the nearest 100 m. For example, 1234 m becomes 1200 m and 1250
            // m becomes 1200 m, because Math.Round rounds halves to even.
            VisMeter = (int)Math.Round(VisMeter / 100d);
            VisMeter = VisMeter * 100;
            // Values above 10000 are clamped to 10000, so every visibility of 10000 or more
            // reaches the CAVOK branch.
            if (VisMeter > 10000)
            {
                VisMeter = 10000;
            }
            {
                var withBlock = tblWeather[0];
                if (withBlock.CloudType == 0)
                {
                    CreateCloudAFRet = VisMeter >= 10000 ? "CAVOK " : "SKC ";
                }
                else if (withBlock.CloudType == 1)
                {
                    CreateCloudAFRet = Conversions.ToString(("FEW " + Alt * 100) + " ");
                }
                else if (withBlock.CloudType == 2)
                {
                    CreateCloudAFRet = Conversions.ToString(("SCT " + Alt * 100) + " ");
                }
                else if (withBlock.CloudType == 3)
                {
                    CreateCloudAFRet = Conversions.ToString(("BKN " + Alt * 100) + " ");
                }
                else if (withBlock.CloudType == 4)
                {
                    // Type 4 produces the same BKN group as type 3.
                    CreateCloudAFRet = "BKN " + Conversions.ToString(Alt * 100) + " ";
                }
                else if (withBlock.CloudType >= 5 & withBlock.CloudType < 13)
                {
                    CreateCloudAFRet = "OVC " + Conversions.ToString(Alt * 100) + " ";
                }
                else if (withBlock.CloudType >= 13)
                {
                    // Types 13 and above put a rain marker before the overcast group. The string
                    // starts with a space, unlike the other branches.
                    CreateCloudAFRet = " RA OVC " + Conversions.ToString(Alt * 100) + " ";
                }
            }

            return CreateCloudAFRet;
        }

        /// <summary>
        /// Builds a cloud group with the height written in hundreds of feet as three digits.
        /// Heights above 35000 are clamped first.
        /// </summary>
        private string CreateCloudOld(int Type, int Height)
        {
            string CreateCloudOldRet = default;
            CreateCloudOldRet = "";
            string MyHeight = "";
            if (Height > 35000)
            {
                Height = 35000;
            }
            // For example, 2500 ft gives 25, which is written as "025". 750 ft gives 8 (7.5 rounds
            // to even), which is written as "008".
            int myalt = (int)Math.Round(Height / 100.0);
            if (myalt >= 100)
            {
                MyHeight = Conversions.ToString(myalt);
            }
            else if (myalt < 100 && myalt >= 10)
            {
                MyHeight = "0" + Conversions.ToString(myalt);
            }
            else if (myalt < 10)
            {
                MyHeight = "00" + Conversions.ToString(myalt);
            }

            // Type 0 with a height of 5000 or less, and any type outside 1 to 4, matches no case,
            // so the result is an empty string.
            if (Type == 0 & Height > 5000)
            {
                return "CAVOK ";
            }
            else
            {
                switch (Type)
                {
                    case 1:
                        {
                            CreateCloudOldRet = "FEW" + MyHeight + " ";
                            break;
                        }

                    case 2:
                        {
                            CreateCloudOldRet = "OVC" + MyHeight + " ";
                            break;
                        }

                    case 3:
                        {
                            // Types 3 and 4 ignore Height and always report a 1000 ft overcast.
                            MyHeight = "010";
                            CreateCloudOldRet = "OVC" + MyHeight + " ";
                            break;
                        }

                    case 4:
                        {
                            MyHeight = "010";
                            CreateCloudOldRet = "OVC" + MyHeight + " ";
                            break;
                        }
                }
            }

            return CreateCloudOldRet;
        }

        /// <summary>
        /// Returns the cumulus base above the terrain at Loc. The result is the base altitude minus
        /// the terrain height, so it can be negative over high ground.
        /// </summary>
        private int GetCumulusHeight(int Type, PointF Loc)
        {
            int CurCloudBase = default, CurAlt;

            // These are the default bases for types 0 to 3. Any other type leaves the base at 0
            // unless the Build branch below replaces it.
            switch (Type)
            {
                case 0:
                    {
                        CurCloudBase = 10000;
                        break;
                    }

                case 1:
                    {
                        CurCloudBase = 8000;
                        break;
                    }

                case 2:
                    {
                        CurCloudBase = 7000;
                        break;
                    }

                case 3:
                    {
                        CurCloudBase = 1000;
                        break;
                    }
            }

            // On builds above 13000, the per-type value from tblWeather replaces the default. Type
            // must then be a valid index into tblWeather.
            if (Build > 13000)
            {
                CurCloudBase = tblWeather[Type].CumulusLayer;
            }

            // GetTerrainHeight takes Y first and then X.
            CurAlt = (int)Math.Round(GetTerrainHeight(Loc.Y, Loc.X));
            return CurCloudBase - CurAlt;
        }

        private string AtisNr(string AtisTime)
        {
            int StartMin;
            string Min = VisualBasic.Strings.Mid(AtisTime, 1, 2);
            string Hour = VisualBasic.Strings.Mid(AtisTime, 4, 2);

            // Math.Round rounds halves to even. For example, 5 gives 2 and 7 gives 4.
            StartMin = (int)Math.Round(Conversions.ToDouble(Min) / 2.0);

            string sReturn = "";
            // The offset is +1 when Hour is "25" and +2 otherwise. For example, Min "10" with
            // another hour gives 5 + 2 = 7, which is "G ". Values outside 1 to 24 match no case,
            // and the result is "INFO: " followed by nothing.
            switch (Hour != "25" ? StartMin + 2 : StartMin + 1)
            {
                case 1:
                    {
                        sReturn = "A ";
                        break;
                    }

                case 2:
                    {
                        sReturn = "B ";
                        break;
                    }

                case 3:
                    {
                        sReturn = "C ";
                        break;
                    }

                case 4:
                    {
                        sReturn = "D ";
                        break;
                    }

                case 5:
                    {
                        sReturn = "E ";
                        break;
                    }

                case 6:
                    {
                        sReturn = "F ";
                        break;
                    }

                case 7:
                    {
                        sReturn = "G ";
                        break;
                    }

                case 8:
                    {
                        sReturn = "H ";
                        break;
                    }

                case 9:
                    {
                        sReturn = "I ";
                        break;
                    }

                case 10:
                    {
                        sReturn = "M ";
                        break;
                    }

                case 11:
                    {
                        sReturn = "N ";
                        break;
                    }

                case 12:
                    {
                        sReturn = "O ";
                        break;
                    }

                case 13:
                    {
                        sReturn = "P ";
                        break;
                    }

                case 14:
                    {
                        sReturn = "Q ";
                        break;
                    }

                case 15:
                    {
                        sReturn = "R ";
                        break;
                    }

                case 16:
                    {
                        sReturn = "S ";
                        break;
                    }

                case 17:
                    {
                        sReturn = "T ";
                        break;
                    }

                case 18:
                    {
                        sReturn = "U ";
                        break;
                    }

                case 19:
                    {
                        sReturn = "V ";
                        break;
                    }

                case 20:
                    {
                        sReturn = "W ";
                        break;
                    }

                case 21:
                    {
                        sReturn = "X ";
                        break;
                    }

                case 22:
                    {
                        sReturn = "Y ";
                        break;
                    }

                case 23:
                    {
                        sReturn = "Z ";
                        break;
                    }

                // Case 24 wraps back to "A ".
                case 24:
                    {
                        sReturn = "A ";
                        break;
                    }
            }

            return "INFO: " + sReturn;
        }

        /// <summary>
        /// Fills the shared briefing object for the flight at SelFlightNr. It uses team TeamNr for
        /// the motto and the SelFlightNr flight for everything else.
        /// </summary>
        private void FillMissionBriefing()
        {
            var brief = BridaVex.setup.Globals.Briefing;
            brief.PlayerSlot = PlayerSlot;

            Flight flight = FlightTable[SelFlightNr];
            int pkg = GetPackageNr(flight.package);
            int fltNr = GetImportantFlight(pkg);
            var tgtId = GetTgtId(fltNr);

            F4Structs.VU_ID LZ = flight.waypoints[0].TargetID;
            // entityType values start at 100, so subtracting 100 gives the index used by
            // GetUnitNr.
            int iVeh = flight.entityType - 100; // convert to zero base index correctly
            int uNr = Conversions.ToInteger(GetUnitNr(iVeh));

            // Squadron comes from flight.squadron (VU_ID)
            int sNr = GetSquadNr(flight.squadron);
            short name = CampaignTable[0].SquadInfo[sNr].nameId;
            // The squadron name is its numeric id followed by the suffix from GetNumExt.
            string sName = name + GetNumExt(name);

            brief.Airbase = GetObjTName(LZ);
            brief.Aircraft = GetVehName(uNr);
            brief.Squadron = sName;
            brief.Description = MissionDescription(fltNr, tgtId);
            brief.YourTask = MissionTask();
            brief.Takeoff = TakeoffTime();
            brief.Tot = TimeOnTarget();
            brief.YourDescp = MissionYourDescp();

            brief.CampId = flight.campId;

            // Pick an authored motto for this team/squad (if any)
            string motto = (TeamTable[TeamNr].teamMotto ?? string.Empty).Trim();
            if (string.IsNullOrEmpty(motto))
                motto = (TeamBasicInfoTable[TeamNr].teamMotto ?? string.Empty).Trim();

            // The loop stops when CutSituation returns 0 or less. Otherwise it would never consume
            // any text. Math.Min keeps Substring in range when the cut is longer than the
            // remaining text.
            while (!string.IsNullOrWhiteSpace(motto))
            {
                var len = CutSituation(motto);
                if (len <= 0) break;
                brief.Situation.Add(motto.Substring(0, Math.Min(len, motto.Length)).Trim());
                motto = motto.Substring(Math.Min(len, motto.Length)).Trim();
            }


            AddIntel("Ground threats: ", GndThreats());

            // Air threats; if more than 7 names, split across two lines for neatness
            string air = AirThreats() ?? string.Empty;
            var parts = air.Split(',');
            if (parts.Length > 7)
            {
                // The first line gets the larger half. For example, 9 names split into 5 and 4.
                // The split points are the commas already in the string, so the leading spaces
                // left from ", " separators are re-joined as they stand.
                int half = (parts.Length + 1) / 2;
                string l1 = string.Join(", ", parts.Take(half)).Trim();
                string l2 = string.Join(", ", parts.Skip(half)).Trim();
                AddIntel("Air threats: ", string.IsNullOrWhiteSpace(l1) ? string.Empty : l1 + ",");
                AddIntel("Air threats: ", string.IsNullOrWhiteSpace(l2) ? string.Empty : l2 + ",");
            }
            else
            {
                AddIntel("Air threats: ", air);
            }

            AddIntel("Fighter Bomber: ", AirFighterBomberThreats());
            AddIntel("Bombers: ", AirBomberThreats());
            AddIntel("Support: ", AirSupportThreats());
            AddIntel("Heli: ", AirHeloThreats());

            // Fuel readings come from shared memory at the moment of the call.
            brief.BingoFuel = Convert.ToString(SharedMem.GetReadings("bingoFuel"));
            brief.TotalFuel = Convert.ToString(SharedMem.GetReadings("totalFuel"));

            // Fill motto pieces (if any); stop when empty.
            brief.Situation.Clear();
            motto = TeamTable[TeamNr].teamMotto;
            motto = VisualBasic.Strings.Trim(motto);
            if (string.IsNullOrEmpty(motto))
            {
                motto = TeamBasicInfoTable[TeamNr].teamMotto;
                motto = VisualBasic.Strings.Trim(motto);
            }
            // This loop adds at most five pieces. When CutSituation returns 0 or less, the whole
            // remaining text becomes the last piece.
            for (int i = 0; i < 5 && !string.IsNullOrEmpty(motto); i++)
            {
                var len = CutSituation(motto);
                string part;
                if (len > 0) { part = motto.Substring(0, len); motto = motto.Substring(len).Trim(); }
                else { part = motto; motto = ""; }
                part = part.Trim();
                if (!string.IsNullOrEmpty(part))
                    brief.Situation.Add(part);
            }
        }

        /// <summary>
        /// Replaces the global briefing with a new instance. It then computes the same values as
        /// FillMissionBriefing into locals, for an explicitly given flight and team.
        /// </summary>
        private void FillMissionBriefingNew1(int selFlightNr, int selTeam)
        {
            var B = BridaVex.setup.Globals.Briefing = new Briefing_WDP.Briefing();
{
            Flight F = FlightTable[selFlightNr];
            int P = GetPackageNr(F.package);
            int FNr = GetImportantFlight(P);
            var TgtId = GetTgtId(FNr);

            F4Structs.VU_ID LZ = F.waypoints[0].TargetID;
            int iVeh = F.entityType - 100;
            int uNr = Conversions.ToInteger(GetUnitNr(iVeh));

            int sNr = GetSquadNr(F.squadron);
            short name = CampaignTable[0].SquadInfo[sNr].nameId;
            string sName = name + GetNumExt(name);

            string Airbase = GetObjTName(LZ);
            string Aircraft = GetVehName(uNr);
            string Squadron = sName;

            string Description = MissionDescription(FNr, TgtId);
            string YourTask = MissionTask();
            string Takeoff = TakeoffTime();
            string Tot = TimeOnTarget();
            string YourDescp = MissionYourDescp();

            string motto = (TeamTable[selTeam].teamMotto ?? string.Empty).Trim();
            if (string.IsNullOrEmpty(motto))
                motto = (TeamBasicInfoTable[selTeam].teamMotto ?? string.Empty).Trim();

            // 5 “situation” chunks, same logic
            string[] sit = new string[5];
            // Slots that get no chunk stay null. The loop also stops early at the first
            // non-positive cut.
            for (int i = 0; i < sit.Length && !string.IsNullOrWhiteSpace(motto); i++)
            {
                int cut = CutSituation(motto);
                if (cut <= 0) break;
                sit[i] = motto.Substring(0, Math.Min(cut, motto.Length)).Trim();
                motto = motto.Substring(Math.Min(cut, motto.Length)).Trim();
            }
            string situation1 = sit[0];
            string situation2 = sit[1];
            string situation3 = sit[2];
            string situation4 = sit[3];
            string situation5 = sit[4];

            // Intel lines
            string[] intel = new string[9];
            int intelIndex = 0;

            // Empty values are dropped, and anything after the ninth line is ignored. Lines
            // therefore pack forward with no gaps.
            void nx(string label, string value)
            {
                if (string.IsNullOrEmpty(value) || intelIndex >= intel.Length)
                {
                    return;
                }
                intel[intelIndex] = label + value;
                intelIndex++;
            }

            // 1) Ground threats
            nx("Ground threats: ", GndThreats());

            // 2) Air threats (split into two lines if more than 7 entries)
            string air = AirThreats() ?? string.Empty;
            var parts = air.Split(',');
            if (parts.Length > 7)
            {
                int half = (parts.Length + 1) / 2;
                string l1 = string.Join(", ", parts.Take(half)).Trim();
                string l2 = string.Join(", ", parts.Skip(half)).Trim();
                nx("Air threats: ", string.IsNullOrWhiteSpace(l1) ? string.Empty : l1 + ", ");
                nx("Air threats: ", string.IsNullOrWhiteSpace(l2) ? string.Empty : l2 + ", ");
            }
            else
            {
                nx("Air threats: ", air);
            }

            // 3) Fighter Bomber
            nx("Fighter Bomber: ", AirFighterBomberThreats());
            // 4) Bombers
            nx("Bombers: ", AirBomberThreats());
            // 5) Support
            nx("Support: ", AirSupportThreats());
            // 6) Heli
            nx("Heli: ", AirHeloThreats());

            // The slots are filled in the order the lines are added, not by category. For example,
            // when there are no ground threats, intel[0] holds the air threats line.
            var GndType2 = intel[0];
            var AirType1 = intel[1];
            var AirType2 = intel[2];
            var AirLabel = intel[3];
            var Bombers = intel[4];
            var CAS = intel[5];
            var Cover = intel[6];
            var UAV = intel[7];
            var Helis = intel[8];

        }
        }

        /// <summary>
        /// Builds up to five situation lines and up to nine threat lines. Each category is placed
        /// in the first empty slot, in the order ground, air, fighter bomber, bombers, support,
        /// heli.
        /// </summary>
        private void FillMissionBriefingOrg(int selFlightNr, int selTeam)
        {
            string nha = "";
            string nhb = "";
            string nhc = "";
            string nhd = "";
            string nhe = "";
            var P = GetPackageNr(FlightTable[selFlightNr].package);
            var FNr = GetImportantFlight(P);
            var TgtId = GetTgtId(FNr);

            var LZ = FlightTable[selFlightNr].waypoints[0].TargetID;
            // checked makes a negative-overflow result throw instead of wrapping.
            var iVeh = checked(FlightTable[selFlightNr].entityType - 100);
            var uNr = Conversions.ToInteger(GetUnitNr(iVeh));

            var sNr = GetSquadNr(FlightTable[selFlightNr].squadron);
            var Name = CampaignTable[0].SquadInfo[sNr].nameId;
            var sName = Name + GetNumExt(Name);


            var Airbase = GetObjTName(LZ);
            var Aircraft = GetVehName(uNr);
            var Squadron = sName;
            var Description = MissionDescription(FNr, TgtId);
            var YourTask = MissionTask();
            var Takeoff = TakeoffTime();
            var Tot = TimeOnTarget();
            var YourDescp = MissionYourDescp();
            var motto = TeamTable[selTeam].teamMotto;
            motto = VisualBasic.Strings.Trim(motto);
            if (Operators.CompareString(motto, "", false) == 0)
            {
                motto = TeamBasicInfoTable[selTeam].teamMotto;
                motto = VisualBasic.Strings.Trim(motto);
            }

            int Cut = CutSituation(motto);
            if (Cut > 0)
            {
                nha = VisualBasic.Strings.Mid(motto, 1, Cut);
                // Mid is 1-based, so the remainder starts at Cut + 1.
                motto = VisualBasic.Strings.Mid(motto, checked(Cut + 1), motto.Length);
                motto = VisualBasic.Strings.Trim(motto);

            }

            Cut = CutSituation(motto);
            if (Cut > 0)
            {
                nhb = VisualBasic.Strings.Mid(motto, 1, Cut);
                motto = VisualBasic.Strings.Mid(motto, checked(Cut + 1), motto.Length);
                motto = VisualBasic.Strings.Trim(motto);
            }

            Cut = CutSituation(motto);
            if (Cut > 0)
            {
                nhc = VisualBasic.Strings.Mid(motto, 1, Cut);
                motto = VisualBasic.Strings.Mid(motto, checked(Cut + 1), motto.Length);
                motto = VisualBasic.Strings.Trim(motto);
            }

            Cut = CutSituation(motto);
            if (Cut > 0)
            {
                nhd = VisualBasic.Strings.Mid(motto, 1, Cut);
                motto = VisualBasic.Strings.Mid(motto, checked(Cut + 1), motto.Length);
                motto = VisualBasic.Strings.Trim(motto);
            }

            // The fifth piece is taken without removing it from motto, and any text beyond it is
            // not used.
            Cut = CutSituation(motto);
            if (Cut > 0)
            {
                nhe = VisualBasic.Strings.Mid(motto, 1, Cut);
            }

            nha = VisualBasic.Strings.Trim(nha);
            nhb = VisualBasic.Strings.Trim(nhb);
            nhc = VisualBasic.Strings.Trim(nhc);
            nhd = VisualBasic.Strings.Trim(nhd);
            nhe = VisualBasic.Strings.Trim(nhe);

            var Situation1 = nha;
            var Situation2 = nhb;
            var Situation3 = nhc;
            var Situation4 = nhd;
            var Situation5 = nhe;

            var GndType2 = "";
            var AirType1 = "";
            var AirType2 = "";
            var AirLabel = "";
            var Bombers = "";
            var CAS = "";
            var Cover = "";
            var UAV = "";
            var Helis = "";

            // THREATS
            // GND
            var GND = GndThreats();
            if (Operators.CompareString(GND, "", false) != 0)
            {
                GndType2 = "Ground threats: " + GND;
            }
            else
            {
                GndType2 = "";
            }

            // AIR THREATS
            string IT2 = "";
            string IT3 = "";
            // Air I1
            string I1 = AirThreats();
            var II1 = Strings.Split(I1, ",");
            if (II1.Length > 7)
            {
                // For example, with 8 names, Nnh is round(8/2 - 1) = 3, so the first line takes
                // indexes 0 to 3 and the second line starts at round(8/2) = 4. Each name,
                // including the last, is followed by ", ".
                int Nnh = (int)Math.Round(Convert.ToDouble(II1.Length) / 2d - 1d, MidpointRounding.AwayFromZero);
                int Inh;
                // calculate the first line
                var loopTo = Nnh;
                for (Inh = 0; Inh <= loopTo; Inh++)
                    IT2 = IT2 + II1[Inh] + ", ";
                // second line
                Nnh = (int)Math.Round(Convert.ToDouble(II1.Length) / 2d, MidpointRounding.AwayFromZero);
                var loopTo1 = checked(II1.Length - 1);
                for (Inh = Nnh; Inh <= loopTo1; Inh++)
                    IT3 = IT3 + II1[Inh] + ", ";
                if (Operators.CompareString(IT2, "", false) != 0)
                {
                    // When there is no ground line, the two air lines take the first two slots.
                    // Otherwise they take the next two.
                    if (Operators.CompareString(GndType2, "", false) == 0)
                    {
                        GndType2 = "Air threats: " + IT2;
                        AirLabel = "Air threats: " + IT3;
                    }
                    else
                    {
                        AirLabel = "Air threats: " + IT2;
                        Bombers = "Air threats: " + IT3;
                    }
                }
            }
            else
            {
                // short assessment
                if (Operators.CompareString(I1, "", false) != 0)
                {
                    if (Operators.CompareString(GndType2, "", false) == 0)
                    {
                        GndType2 = "Air threats: " + I1;
                    }
                    else
                    {
                        AirLabel = "Air threats: " + I1;
                    }
                }
            }

            // fighters, FighterBomber
            var AirFighterBomber = AirFighterBomberThreats();
            // Each category below checks slots in order and writes only into the first empty one.
            // Later categories can therefore reach deeper slots. Heli is the only category that
            // can reach Helis.
            if (Operators.CompareString(AirFighterBomber, "", false) != 0)
            {
                if (Operators.CompareString(GndType2, "", false) == 0)
                {
                    GndType2 = "Fighter Bomber: " + AirFighterBomber;
                }
                else if (Operators.CompareString(AirLabel, "", false) == 0)
                {
                    AirLabel = "Fighter Bomber: " + AirFighterBomber;
                }
                else if (Operators.CompareString(Bombers, "", false) == 0)
                {
                    Bombers = "Fighter Bomber: " + AirFighterBomber;
                }
                else
                {
                    CAS = "Fighter Bomber: " + AirFighterBomber;
                }
            }

            // bombers
            var AirBomber = AirBomberThreats();
            if (Operators.CompareString(AirBomber, "", false) != 0)
            {
                if (Operators.CompareString(GndType2, "", false) == 0)
                {
                    GndType2 = "Bombers: " + AirBomber;
                }
                else if (Operators.CompareString(AirLabel, "", false) == 0)
                {
                    AirLabel = "Bombers: " + AirBomber;
                }
                else if (Operators.CompareString(Bombers, "", false) == 0)
                {
                    Bombers = "Bombers: " + AirBomber;
                }
                else if (Operators.CompareString(CAS, "", false) == 0)
                {
                    CAS = "Bombers: " + AirBomber;
                }
                else
                {
                    Cover = "Bombers: " + AirBomber;
                }
            }

            // support
            var AirSupport = AirSupportThreats();
            if (Operators.CompareString(AirSupport, "", false) != 0)
            {
                if (Operators.CompareString(GndType2, "", false) == 0)
                {
                    GndType2 = "Support: " + AirSupport;
                }
                else if (Operators.CompareString(AirLabel, "", false) == 0)
                {
                    AirLabel = "Support: " + AirSupport;
                }
                else if (Operators.CompareString(Bombers, "", false) == 0)
                {
                    Bombers = "Support: " + AirSupport;
                }
                else if (Operators.CompareString(CAS, "", false) == 0)
                {
                    CAS = "Support: " + AirSupport;
                }
                else if (Operators.CompareString(Cover, "", false) == 0)
                {
                    Cover = "Support: " + AirSupport;
                }
                else
                {
                    UAV = "Support: " + AirSupport;
                }
            }

            // heli
            var AirHelo = AirHeloThreats();
            if (Operators.CompareString(AirHelo, "", false) != 0)
            {
                if (Operators.CompareString(GndType2, "", false) == 0)
                {
                    GndType2 = "Heli: " + AirHelo;
                }
                else if (Operators.CompareString(AirLabel, "", false) == 0)
                {
                    AirLabel = "Heli: " + AirHelo;
                }
                else if (Operators.CompareString(Bombers, "", false) == 0)
                {
                    Bombers = "Heli: " + AirHelo;
                }
                else if (Operators.CompareString(CAS, "", false) == 0)
                {
                    CAS = "Heli: " + AirHelo;
                }
                else if (Operators.CompareString(Cover, "", false) == 0)
                {
                    Cover = "Heli: " + AirHelo;
                }
                else if (Operators.CompareString(UAV, "", false) == 0)
                {
                    UAV = "Heli: " + AirHelo;
                }
                else
                {
                    Helis = "Heli: " + AirHelo;
                }
            }
        }

        /// <summary>
        /// Lists distinct vehicle names of friendly squadrons that are not lost, whose class byte
        /// classInfo_[3] is 4, 12 or 14. Names are sorted and joined with ", " and there is no
        /// trailing separator. The result is "" when SquadronTable is null or nothing matches.
        /// </summary>
        private string AirHeloThreats()
        {
            var retstr = "";
            var counter = Array.Empty<string>();
            if (Information.IsNothing(SquadronTable))
            {
                return retstr;
            }

            int isou = SquadronTable.Length - 1;

            var loopTo = isou;
            for (int i = 0; i <= loopTo; i++)
            {
                if (SquadIsEnemy(i) || (SquadronTable[i].unit_flags & GameConst.UnitFlags.Lost) == GameConst.UnitFlags.Lost)

                    continue;

                // Squadron entityType also starts at 100, which gives the index into
                // classTableEntries.
                int uNr = checked(SquadronTable[i].entityType - 100);
                int uClass = classTableEntries[uNr].vuClassData.classInfo_[3];
                var unit = GetSquadVehName(i);
                switch (uClass)
                {
                    // helicopter
                    case 4:
                    case 12:
                    case 14:
                        break;  // loop may continue
                    default:
                        continue;
                }

                {
                    var filenew = true;
                    var loopTo1 = checked(counter.Length - 1);
                    for (int i2 = 0; i2 <= loopTo1; i2++)
                    {
                        // The comparison is ordinal and case-sensitive, so names differing only in
                        // case are both kept.
                        if (Operators.CompareString(counter[i2], unit, false) == 0)
                            filenew = false;
                    }

                    if (filenew)
                    {
                        // Both branches grow the array by one element, so the new name always goes
                        // in the last slot.
                        if ((counter.Length == 0))
                        {
                            Array.Resize(ref counter, counter.Length + 1);
                        }
                        else
                        {
                            Array.Resize(ref counter, counter.Length + 1);
                        }

                        counter[counter.Length - 1] = unit;
                    }
                }
            }


            // The sort uses the default string comparer, so the listed order does not depend on
            // the table order.
            Array.Sort(counter);

            {
                var loopTo2 = checked(counter.Length - 1);
                for (int i = 0; i <= loopTo2; i++)
                    retstr = i == checked(counter.Length - 1) ? retstr + counter[i] : retstr + counter[i] + ", ";
            }

            return retstr;
        }

        /// <summary>
        /// Same as AirHeloThreats, but it selects class bytes 5, 7, 10, 11 and 13.
        /// </summary>
        private string AirSupportThreats()
        {
            var retstr = "";
            var counter = Array.Empty<string>();
            if (Information.IsNothing(SquadronTable))
            {
                return retstr;
            }

            int isou = checked(SquadronTable.Length - 1);

            var loopTo = isou;
            for (int i = 0; i <= loopTo; i = checked(i + 1))
            {
                // Enemy squadrons and squadrons with the Lost flag set never appear in the list.
                if (SquadIsEnemy(i) || (SquadronTable[i].unit_flags & GameConst.UnitFlags.Lost) == GameConst.UnitFlags.Lost)

                    continue;

                int uNr = checked(SquadronTable[i].entityType - 100);
                int uClass = checked(classTableEntries[uNr].vuClassData.classInfo_[3]);
                var unit = GetSquadVehName(i);
                switch (uClass)
                {
                    // Support
                    case 5:
                    case 7:
                    case 10:
                    case 11:
                    case 13:
                        break;  // loop may continue
                    default:
                        continue;
                }

                {
                    var filenew = true;
                    var loopTo1 = checked(counter.Length - 1);
                    for (int i2 = 0; i2 <= loopTo1; i2 = checked(i2 + 1))
                    {
                        if (Operators.CompareString(counter[i2], unit, false) == 0)
                            filenew = false;
                    }

                    if (filenew)
                    {
                        if ((counter.Length == 0))
                        {
                            // From empty, the array is resized to exactly one element. Otherwise
                            // it grows by one element.
                            Array.Resize(ref counter, 1);
                        }
                        else
                        {
                            Array.Resize(ref counter, checked(counter.Length + 1));
                        }

                        counter[checked(counter.Length - 1)] = unit;
                    }
                }
            }


            Array.Sort(counter);

            {
                var loopTo2 = checked(counter.Length - 1);
                for (int i = 0; i <= loopTo2; i = checked(i + 1))
                    retstr = i == checked(counter.Length - 1) ? retstr + counter[i] : retstr + counter[i] + ", ";
            }

            return retstr;
        }

        /// <summary>
        /// Same as AirHeloThreats, but it selects class bytes 3 and 6.
        /// </summary>
        private string AirBomberThreats()
        {
            var retstr = "";
            var counter = Array.Empty<string>();
            if (Information.IsNothing(SquadronTable))
            {
                return retstr;
            }

            int isou = checked(SquadronTable.Length - 1);

            var loopTo = isou;
            for (int i = 0; i <= loopTo; i = checked(i + 1))
            {
                if (SquadIsEnemy(i) || (SquadronTable[i].unit_flags & GameConst.UnitFlags.Lost) == GameConst.UnitFlags.Lost)

                    continue;

                int uNr = checked(SquadronTable[i].entityType - 100);
                int uClass = checked(classTableEntries[uNr].vuClassData.classInfo_[3]);
                var unit = GetSquadVehName(i);
                switch (uClass)
                {
                    // bomber
                    case 3:
                    case 6:
                        break;  // loop may continue
                    default:
                        continue;
                }

                {
                    var filenew = true;
                    // The duplicate check is a linear scan, so the cost grows with the number of
                    // distinct names squared.
                    var loopTo1 = checked(counter.Length - 1);
                    for (int i2 = 0; i2 <= loopTo1; i2 = checked(i2 + 1))
                    {
                        if (Operators.CompareString(counter[i2], unit, false) == 0)
                            filenew = false;
                    }

                    if (filenew)
                    {
                        if ((counter.Length == 0))
                        {
                            Array.Resize(ref counter, 1);
                        }
                        else
                        {
                            Array.Resize(ref counter, checked(counter.Length + 1));
                        }

                        counter[checked(counter.Length - 1)] = unit;
                    }
                }
            }


            Array.Sort(counter);

            {
                var loopTo2 = checked(counter.Length - 1);
                // The last name gets no trailing ", ".
                for (int i = 0; i <= loopTo2; i = checked(i + 1))
                    retstr = i == checked(counter.Length - 1) ? retstr + counter[i] : retstr + counter[i] + ", ";
            }

            return retstr;
        }
    #endregion

    }


}
