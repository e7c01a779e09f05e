using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using BridaVex.BmsFile.BMSUtils;
using BridaVex.setup;
using Microsoft.VisualBasic;

namespace BridaVex.BmsFile.BMSUtils
{
    public partial class MyCamp
    {
        private void SetMissionComments()
        {
            // This counts only packages with aircraft, but the switch below still reads
            // packages[1] to packages[4] by position, so the packages with aircraft are expected
            // to come first in the list.
            int PackagesLen = Packages.Count((BridaVex.BmsFile.BMSUtils.Briefing_WDP.Package_WDP p) => p.AC_Nr > 0);
            // Radio is expected to hold at least 20 presets, because indexes 0 to 19 are written
            // without a length check.
            BridaVex.BmsFile.BMSUtils.Briefing_WDP.CampRadio[] Radio = setup.Globals.DataCard.CampRadio;
            var packages = setup.Globals.DataCard.Packages;
            Radio[0].UHFcomment = "Base ops";
            Radio[1].UHFcomment = "DEP Ground";
            Radio[2].UHFcomment = "DEP Tower";
            Radio[3].UHFcomment = "DEP Departure";
            Radio[4].UHFcomment = "AWACS Check-in";
            Radio[5].UHFcomment = "Tactical";
            Radio[6].UHFcomment = "ARR Approach";
            Radio[7].UHFcomment = "ARR Tower";
            Radio[8].UHFcomment = "ARR Ground";
            Radio[9].UHFcomment = "ALT Approach";
            Radio[10].UHFcomment = "ALT Tower";
            Radio[11].UHFcomment = "ALT Ground";

            // Tanker UHF radio comment
            string tankerUHFComment = "Guard";
            // Preset 13's UHF label is built from the first tanker's callsign and keeps "Guard"
            // when that callsign is null, empty or whitespace.
            string tankerCallsign = setup.Globals.DataCard.Support.Tanker_1.CallSign;
            if (!string.IsNullOrWhiteSpace(tankerCallsign))
            {
                // Only the first two words of the callsign are kept. For example, "Texaco 1 1"
                // gives "Texaco 1 (Tanker)" and "Arco" gives "Arco (Tanker)".
                var csParts = tankerCallsign.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (csParts.Length >= 2)
                    tankerUHFComment = csParts[0] + " " + csParts[1] + " (Tanker)";
                else
                    tankerUHFComment = csParts[0] + " (Tanker)";
            }
            Radio[12].UHFcomment = tankerUHFComment;

            Radio[13].UHFcomment = "Advisory/UNICOM";
            // Preset 15 always carries the first package's callsign, so packages must hold at
            // least one entry.
            Radio[14].UHFcomment = packages[0].CallSign;
            Radio[15].UHFcomment = "(open)";
            Radio[16].UHFcomment = "(open)";
            Radio[17].UHFcomment = "(open)";
            Radio[18].UHFcomment = "(open)";
            Radio[19].UHFcomment = "LSO/paddles";
            Radio[0].VHFcomment = "(open)";
            Radio[1].VHFcomment = "ATIS";
            Radio[2].VHFcomment = "DEP Tower";
            Radio[3].VHFcomment = "(open)";
            Radio[4].VHFcomment = "(open)";
            Radio[5].VHFcomment = "(open)";
            Radio[6].VHFcomment = "ARR Tower";
            Radio[7].VHFcomment = "(open)";
            Radio[8].VHFcomment = "(open)";
            Radio[9].VHFcomment = "ALTN ATIS";
            Radio[10].VHFcomment = "ALTN Tower";
            Radio[11].VHFcomment = "(open)";
            Radio[12].VHFcomment = "Emergency";
            Radio[13].VHFcomment = "Advisory/UNICOM";
            Radio[14].VHFcomment = packages[0].CallSign;
            Radio[15].VHFcomment = "(open)";
            Radio[16].VHFcomment = "(open)";
            Radio[17].VHFcomment = "(open)";
            Radio[18].VHFcomment = "(open)";
            // Presets 16 to 19 take the callsigns of the second to fifth packages. A count of 0, 1
            // or more than 5 leaves them all "(open)".
            switch (PackagesLen)
            {
                case 2:
                    Radio[15].VHFcomment = packages[1].CallSign;
                    Radio[15].UHFcomment = packages[1].CallSign;
                    break;
                case 3:
                    Radio[15].VHFcomment = packages[1].CallSign;
                    Radio[15].UHFcomment = packages[1].CallSign;
                    Radio[16].VHFcomment = packages[2].CallSign;
                    Radio[16].UHFcomment = packages[2].CallSign;
                    break;
                case 4:
                    Radio[15].VHFcomment = packages[1].CallSign;
                    Radio[16].VHFcomment = packages[2].CallSign;
                    Radio[17].VHFcomment = packages[3].CallSign;
                    Radio[15].UHFcomment = packages[1].CallSign;
                    Radio[16].UHFcomment = packages[2].CallSign;
                    Radio[17].UHFcomment = packages[3].CallSign;
                    break;
                case 5:
                    Radio[15].VHFcomment = packages[1].CallSign;
                    Radio[16].VHFcomment = packages[2].CallSign;
                    Radio[17].VHFcomment = packages[3].CallSign;
                    Radio[18].VHFcomment = packages[4].CallSign;
                    Radio[15].UHFcomment = packages[1].CallSign;
                    Radio[16].UHFcomment = packages[2].CallSign;
                    Radio[17].UHFcomment = packages[3].CallSign;
                    Radio[18].UHFcomment = packages[4].CallSign;
                    break;
            }
            Radio[19].VHFcomment = "(open)";
        }

        private void PrintRadio()
        {
            // The column widths here match the per-row format below, so change both together.
            string text = $"{"Num",-5} {"UHF",-10} {"UHF Comment",-20} {"VHF",-10} {"VHF Comment",-20}";
            setup.Globals.vaProxy.WriteToLog(text, "blue");
            string text2 = new string('-', 70);
            setup.Globals.vaProxy.WriteToLog(text2, "blue");
            Briefing_WDP.CampRadio[] campRadio = setup.Globals.DataCard.CampRadio;
            for (int i = 0; i < campRadio.Length; i++)
            {
                Briefing_WDP.CampRadio campRadio2 = campRadio[i];
                // Rows are numbered from 1 to match the preset numbers, although the array index
                // starts at 0.
                text = $"{i + 1,-5} {campRadio2.UHF,-10} {(campRadio2.UHFcomment ?? ""),-20} {campRadio2.VHF,-10} {(campRadio2.VHFcomment ?? ""),-20}";
                setup.Globals.vaProxy.WriteToLog(text, "blue");
            }
        }

        private StationsIls GetAptFreqsOrg(int CampId)
        {
            // UHF = -1 marks "no station with this CampId". Every other frequency defaults to 0.
            StationsIls result = default(StationsIls);
            int num2 = -1;
            result.OpsUHF = 0;
            result.GroundUHF = 0;
            result.UHF = -1;
            result.ApproachUHF = 0;
            result.LsoUHF = 0;
            result.VHF = 0;
            result.ATIS_freq_VHF = 0;
            int num = StationIls.Length - 1;
            // The first station with a matching CampId wins, and later duplicates are ignored.
            for (int i = 0; i <= num; i = checked(i + 1))
            {
                if (StationIls[i].CampId == CampId)
                {
                    num2 = i;
                    break;
                }
            }
            if (num2 != -1)
            {
                int num3 = num2;
                result.OpsUHF = StationIls[num3].OpsUHF;
                result.GroundUHF = StationIls[num3].GroundUHF;
                result.UHF = StationIls[num3].UHF;
                result.ApproachUHF = StationIls[num3].ApproachUHF;
                result.LsoUHF = StationIls[num3].LsoUHF;
                result.VHF = StationIls[num3].VHF;
                result.ATIS_freq_VHF = StationIls[num3].ATIS_freq_VHF;
            }
            return result;
        }

        private bool CheckOwnSide(int thisOwner)
        {
            // With no flight selected, no owner is ever treated as own side.
            if (SelFlightNr == -1)
            {
                return false;
            }
            int owner = FlightTable[SelFlightNr].owner;
            checked
            {
                // The selected flight's team stance toward thisOwner decides the result. Stances
                // 0, 3, 4 and 5 count as not own side, and every other value counts as own side.
                int stance = (byte)TeamTable[owner].stance[thisOwner];
                switch (stance)
                {
                    case 0:
                    case 3:
                    case 4:
                    case 5:
                        return false;
                }
                return true;
            }
        }

        private void SamIntel()
        {
            // With no battalions loaded, the previous tblSamIntel contents are left unchanged.
            if (BattalionNR == 0)
            {
                return;
            }
            // These are recon-loss windows indexed by the unit's moveType, in campaign time units.
            // Index 8 stays 0, so a unit with that moveType is never spotted through the
            // elapsed-time test.
            ReconLossTime = new uint[9];
            ReconLossTime[0] = (uint)L.CampaignHours;
            ReconLossTime[1] = (uint)(20 * L.CampaignMinutes);
            ReconLossTime[2] = (uint)(10 * L.CampaignMinutes);
            ReconLossTime[3] = (uint)(10 * L.CampaignMinutes);
            ReconLossTime[4] = (uint)L.CampaignMinutes;
            ReconLossTime[5] = (uint)L.CampaignMinutes;
            ReconLossTime[6] = (uint)(10 * L.CampaignMinutes);
            ReconLossTime[7] = (uint)(10 * L.CampaignMinutes);
            Array.Resize(ref tblSamIntel, 0);
            int num = BattalionTable.Length - 1;
            PointF point = default(PointF);
            CampLib.Dvector3 Pos3D = default(CampLib.Dvector3);
            PointF point2 = default(PointF);
            for (int j = 0; j <= num; j = checked(j + 1))
            {
                // Entity types are offset by 100 from their index in classTableEntries.
                int num3 = checked(BattalionTable[j].entityType - 100);
                int dataType = classTableEntries[num3].dataType;
                L.FixName(new string(UnitDataEntries[dataType].Name));
                int moveType = UnitDataEntries[dataType].MoveType;
                int num4 = UnitDataEntries[dataType].VehicleType[0];
                int dataType2 = classTableEntries[num4].dataType;
                string text = L.FixName(new string(VehicleDataEntries[dataType2].Name));
                // The display name starts from the unit's first vehicle. The vehicle scan further
                // down may replace it.
                string name = GetPptName(text);
                // classInfo_[3] is the class value that the switch below uses to decide whether
                // this battalion is listed.
                int num5 = classTableEntries[num3].vuClassData.classInfo_[3];
                bool flag2 = false;
                // The 0.5 offset places the battalion at the centre of its grid cell. Pos3D is
                // then converted to feet, and it is overwritten if a matching feature is found on
                // a nearby objective.
                point.X = BattalionTable[j].x + 0.5f;
                point.Y = BattalionTable[j].y + 0.5f;
                Pos3D.x = (BattalionTable[j].x + 0.5f) * (float)L.FEET_PER_KM;
                Pos3D.y = (BattalionTable[j].y + 0.5f) * (float)L.FEET_PER_KM;
                Pos3D.z = 0.0;
                int num6 = ObjectiveTable.Length - 1;
                for (int i = 0; i <= num6; i = checked(i + 1))
                {
                    // Only objectives closer than 3 to the battalion's cell centre are searched
                    // for a feature position.
                    if (!(GetObjDistToPoint(ObjectiveTable[i].id, point) < 3f))
                    {
                        continue;
                    }
                    int num7 = ObjectiveTable[i].entityType - 100;
                    int num8 = -1;
                    if (num7 >= 0 & num7 < classTableEntries.Length)
                    {
                        num8 = classTableEntries[num7].dataType;
                    }
                    if (num8 == -1)
                    {
                        continue;
                    }
                    int dataType3 = ObjectDataEntries[num8].PtDataIndex;
                    int num9 = -1;
                    int num10 = dataType3;
                    int num11 = dataType3 + 10;
                    // At most 11 point headers are scanned, starting at the objective's
                    // PtDataIndex. The scan stops early at a header whose nextHeader is 0.
                    for (int n = num10; n <= num11; n++)
                    {
                        int found = -1;
                        if (n < PtHeaderDataEntries.Length)
                        {
                            num9 = PtHeaderDataEntries[n].nextHeader;
                            // A header must belong to this objective's data and have type 4.
                            // Inside it, the first point of type 7 gives the feature offset.
                            if (PtHeaderDataEntries[n].objID == num8 && PtHeaderDataEntries[n].type == 4)
                            {
                                int first = PtHeaderDataEntries[n].first;
                                int count = PtHeaderDataEntries[n].count;
                                int num12 = first + count - 1;
                                for (int k = first; k <= num12; k++)
                                {
                                    if (first + count - 1 >= PtDataEntriesExtended.Length || PtDataEntriesExtended[k].type != 7)
                                    {
                                        continue;
                                    }
                                    found = k;
                                    break;
                                }
                            }
                        }
                        if (found != -1)
                        {
                            // Newer campaign files (minor 35, build 20434, file version 103 or
                            // later) store the objective's position in feet. Older files need the
                            // grid-cell conversion.
                            if (MinorPart >= 35 & Build >= 20434 & intFileVer >= 103)
                            {
                                point2.X = (float)ObjectiveTable[i].simPostion.x;
                                point2.Y = (float)ObjectiveTable[i].simPostion.y;
                            }
                            else
                            {
                                point2.X = (ObjectiveTable[i].x + 0.5f) * P.KM_TO_FT;
                                point2.Y = (ObjectiveTable[i].y + 0.5f) * P.KM_TO_FT;
                            }
                            Pos3D.x = point2.X + PtDataEntriesExtended[found].xOffset;
                            Pos3D.y = point2.Y + PtDataEntriesExtended[found].yOffset;
                            // Terrain height is looked up with y before x, and its sign is flipped
                            // so that z follows the negative-up convention used for the other
                            // positions.
                            Pos3D.z = GetTerrainHeight((float)Pos3D.y, (float)Pos3D.x) * -1.0;
                            flag2 = true;
                            // The first matching feature ends both loops, so at most one objective
                            // decides the position.
                            break;
                        }
                        if (num9 == 0)
                        {
                            break;
                        }
                    }
                    if (flag2)
                    {
                        break;
                    }
                }
                // Only class values 1, 3, 4, 6 and 11 are listed. Every other battalion is skipped
                // before any entry is added.
                switch (num5)
                {
                    case 1:
                    case 3:
                    case 4:
                    case 6:
                    case 11:
                        break;
                    default:
                        continue;
                }
                // The entry is appended before the inactive and moving checks. Those battalions
                // still appear in the table, only with some fields left unset.
                Array.Resize(ref tblSamIntel, tblSamIntel.Length + 1);
                int num13 = tblSamIntel.Length - 1;
                int num14 = UnitDataEntries[dataType].VehicleType.Length - 1;
                for (int k = 0; k <= num14; k = checked(k + 1))
                {
                    num4 = UnitDataEntries[dataType].VehicleType[k];
                    dataType2 = classTableEntries[num4].dataType;
                    text = ((dataType2 == -1) ? "" : L.FixName(new string(VehicleDataEntries[dataType2].Name)));
                    // If any vehicle in the unit is one of these short-range systems, its name
                    // replaces the first vehicle's name. This lets the range lookup below find
                    // that system.
                    if (Strings.InStr(text, "SA-8", CompareMethod.Binary) > 0 || Strings.InStr(text, "SA-13", CompareMethod.Binary) > 0 || Strings.InStr(text, "SA-15", CompareMethod.Binary) > 0 || Strings.InStr(text, "SA-17", CompareMethod.Binary) > 0 || Strings.InStr(text, "SA-19", CompareMethod.Binary) > 0 || Strings.InStr(text, "2S6", CompareMethod.Binary) > 0)
                    {
                        name = GetPptName(text);
                        break;
                    }
                }
                string text2 = "";
                double Range = 0.0;
                // The lookup tries an exact, case-insensitive name match first. Only if that fails
                // does it accept a match where either name contains the other, and the first such
                // match wins.
                for (int k = 0; k < PPT.Length; k++)
                {
                    if (string.IsNullOrWhiteSpace(PPT[k].Name) || string.IsNullOrWhiteSpace(name)) continue;
                    if (string.Equals(PPT[k].Name, name, StringComparison.OrdinalIgnoreCase))
                    {
                        text2 = PPT[k].Code;
                        Range = PPT[k].Range;
                        break;
                    }
                }
                if (string.IsNullOrWhiteSpace(text2))
                {
                    for (int k = 0; k < PPT.Length; k++)
                    {
                        if (string.IsNullOrWhiteSpace(PPT[k].Name) || string.IsNullOrWhiteSpace(name)) continue;
                        if (PPT[k].Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0 ||
                            name.IndexOf(PPT[k].Name, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            text2 = PPT[k].Code;
                            Range = PPT[k].Range;
                            break;
                        }
                    }
                }
                tblSamIntel[num13].FalconX = (float)Pos3D.x;
                tblSamIntel[num13].FalconY = (float)Pos3D.y;
                tblSamIntel[num13].FalconZ = (float)Pos3D.z;
                tblSamIntel[num13].FalconRNG = (float)Range;
                // When no PPT match is found, the code falls back to the type name and the range
                // stays 0.
                tblSamIntel[num13].Code = (string.IsNullOrWhiteSpace(text2) ? name : text2);
                tblSamIntel[num13].Type = name;
                tblSamIntel[num13].Owner = BattalionTable[j].owner;
                tblSamIntel[num13].Spotted = false;
                tblSamIntel[num13].CampId = BattalionTable[j].campId;
                tblSamIntel[num13].Name = name;
                tblSamIntel[num13].NameId = BattalionTable[j].name_id;
                uint spotTime = BattalionTable[j].spotTime;
                if (BattalionTable[j].numWaypoints != 0)
                {
                    uint arrive = BattalionTable[j].waypoints[BattalionTable[j].numWaypoints - 1].Arrive;
                }
                // Flag 0x20000 marks the battalion inactive. Its radar and movement state are not
                // evaluated, so those fields keep their defaults.
                if ((BattalionTable[j].unit_flags & 0x20000) == 131072)
                {
                    tblSamIntel[num13].Active = false;
                    tblSamIntel[num13].Spotted = false;
                    continue;
                }
                tblSamIntel[num13].Active = true;

                if (SamRadarAlive(BattalionTable[j].roster, BattalionTable[j].entityType - 100))
                {
                    tblSamIntel[num13].RadarAlive = true;
                }
                else
                {
                    tblSamIntel[num13].RadarAlive = false;
                }
                
                // Moving battalions (flag 0x400) are never marked spotted here.
                if ((BattalionTable[j].unit_flags & 0x400) == 1024)
                {
                    tblSamIntel[num13].Moving = true;
                    continue;
                }
                tblSamIntel[num13].Moving = false;
                if (BattalionTable[j].spotted == 0)
                {
                    // A spotTime of 0 falls back to last_combat.
                    spotTime = ((BattalionTable[j].spotTime == 0) ? BattalionTable[j].last_combat : BattalionTable[j].spotTime);
                    // A spot time later than the current campaign time counts as a fresh spot.
                    // Testing this first also keeps the unsigned subtraction below from wrapping.
                    if ((uint)spotTime > CampaignTable[0].CurrentTime)
                    {
                        // Units with moveType 2 are never marked spotted through the time tests.
                        // Only the spotted flag can mark them.
                        if (moveType != 2)
                        {
                            tblSamIntel[num13].Spotted = true;
                        }
                    }
                    else if ((uint)CampaignTable[0].CurrentTime - (uint)spotTime < ReconLossTime[moveType] && moveType != 2)
                    {
                        tblSamIntel[num13].Spotted = true;
                    }
                }
                else
                {
                    tblSamIntel[num13].Spotted = true;
                }
            }
        }

        public void PopulateThreatsForMap()
        {
            // SamIntel must run first, because SAMsNew works from the tblSamIntel table it
            // rebuilds.
            SamIntel();
            SAMsNew();
        }

        public string GetSAMCodeForVehicle(string VehName)
        {
            return GetSAMCode(VehName);
        }

        private int DistToJstar(int Battalion)
        {
            int num = -1;
            PointF point = default(PointF);
            // Distances here are in feet and are converted to nautical miles before being compared
            // with MaxJstarRange.
            point.X = BattalionTable[Battalion].x * (float)P.FEET_PER_KM;
            point.Y = BattalionTable[Battalion].y * (float)P.FEET_PER_KM;
            int num2 = checked(tblJSTARTrack.Length - 1);
            PointF point2 = default(PointF);
            // The first track that is within range and on station gives the result. Otherwise num
            // comes from the last track, and it is -1 when that track is within range but not on
            // station.
            for (int i = 0; i <= num2; i = checked(i + 1))
            {
                point2.X = Convert.ToSingle(tblJSTARTrack[i].CenterX);
                point2.Y = Convert.ToSingle(tblJSTARTrack[i].CenterY);
                num = checked((int)Math.Round((double)(Convert.ToSingle(P.Distance(ref point, point2)) / (float)P.NM_TO_FT)));
                if (num < MaxJstarRange)
                {
                    bool onStation = tblJSTARTrack[i].OnStation;
                    if (!onStation)
                    {
                        num = -1;
                    }
                    else
                    {
                        return num;
                    }
                }
            }
            return num;
        }

        private void AutoFillPPT()
        {
            Camp_PPT[] array = new Camp_PPT[0];
            tblCampPPT = new Camp_PPT[15];
            tblMissionPPT = new Camp_PPT[15];
            
            checked
            {
                int num = nmbOfPPT - 1;
                PointF point = default(PointF);
                PointF point2 = default(PointF);
                double num2 = 0.0;
                for (int i = 0; i <= num; i++)
                {
                    point.X = tblAF_PPT[i].FalconX;
                    point.Y = tblAF_PPT[i].FalconY;
                    // DistToStpt gets the distance, in feet, from the site to the nearest waypoint
                    // of the selected flight. A value of 0 means "not yet set", so a site sitting
                    // exactly on a waypoint keeps being replaced.
                    int num3 = FlightTable[SelFlightNr].numWaypoints - 1;
                    for (int j = 0; j <= num3; j++)
                    {
                        point2.X = FlightTable[SelFlightNr].waypoints[j].GridX * P.KM_TO_FT;
                        point2.Y = FlightTable[SelFlightNr].waypoints[j].GridY * P.KM_TO_FT;
                        double num4 = Convert.ToDouble(P.Distance(ref point2, point));
                        if (num2 > num4 || num2 == 0.0)
                        {
                            num2 = num4;
                        }
                    }
                    tblAF_PPT[i].DistToStpt = num2;
                    num2 = 0.0;
                }
                Array.Resize(ref array, tblAF_PPT.Length);
                Array.Clear(array, 0, array.Length);
                int num5 = 0;
                int num6 = nmbOfPPT - 1;
                int num7 = 0;
                // This is a selection sort that puts the nearest site first. Each pass takes the
                // smallest remaining distance and marks it with -1 so it is not picked again.
                for (int i = 0; i <= num6; i = checked(i + 1))
                {
                    double num8 = 99999999999.0;
                    bool flag = false;
                    int num9 = nmbOfPPT - 1;
                    for (int k = 0; k <= num9; k = checked(k + 1))
                    {
                        if (!(tblAF_PPT[k].DistToStpt == -1.0))
                        {
                            double distToStpt = tblAF_PPT[k].DistToStpt;
                            if (distToStpt < num8)
                            {
                                num8 = distToStpt;
                                array[num5] = tblAF_PPT[k];
                                num7 = k;
                                flag = true;
                            }
                        }
                    }
                    if (flag)
                    {
                        num5++;
                        tblAF_PPT[num7].DistToStpt = -1.0;
                        num7 = 0;
                    }
                }
                // tblAF_PPT is replaced by the sorted copy. The DistToStpt values of -1 written
                // during sorting are copied into it.
                tblAF_PPT = array;
                num5 = 0;
                // Up to 15 sites fit, so all of them are taken. With more sites, only those near
                // the route are chosen, nearest first.
                if (nmbOfPPT <= 15)
                {
                    int num10 = nmbOfPPT - 1;
                    for (int k = 0; k <= num10; k++)
                    {
                        tblCampPPT[k] = tblAF_PPT[k];
                        tblMissionPPT[k] = tblAF_PPT[k];
                        tblAF_PPT[k].Used = 1;
                    }
                }
                else
                {
                    int num11 = nmbOfPPT - 1;
                    for (int k = 0; k <= num11; k++)
                    {
                        if (num5 > 14)
                        {
                            break;
                        }
                        // Sites with a range below 30000 ft are skipped when the list has to be
                        // trimmed.
                        if (!(tblAF_PPT[k].FalconRNG < 30000f))
                        {
                            point.X = tblAF_PPT[k].FalconX;
                            point.Y = tblAF_PPT[k].FalconY;
                            int num12 = FlightTable[SelFlightNr].numWaypoints - 1;
                            for (int l = 0; l <= num12; l++)
                            {
                                point2.X = FlightTable[SelFlightNr].waypoints[l].GridX * P.KM_TO_FT;
                                point2.Y = FlightTable[SelFlightNr].waypoints[l].GridY * P.KM_TO_FT;
                                double num13 = Convert.ToDouble(P.Distance(ref point2, point));
                                // A site qualifies if any waypoint lies within 1.5 times its
                                // range. For example, a 40000 ft range accepts waypoints closer
                                // than 60000 ft.
                                if (num13 < 1.5f * tblAF_PPT[k].FalconRNG)
                                {
                                    tblCampPPT[num5] = tblAF_PPT[k];
                                    tblMissionPPT[num5] = tblAF_PPT[k];
                                    tblAF_PPT[k].Used = 1;
                                    num5 = ((num5 > 14) ? (num5 + 1) : checked(num5 + 1));
                                    break;
                                }
                            }
                        }
                    }
                }
                // Own-side sites and sites without radar are all marked unused after each fill.
                int num14 = tblSamOwnSide.Length - 1;
                for (int i = 0; i <= num14; i++)
                {
                    tblSamOwnSide[i].Used = 0;
                }
                int num15 = tblSamNoRadar.Length - 1;
                for (int i = 0; i <= num15; i++)
                {
                    tblSamNoRadar[i].Used = 0;
                }
            }
        }
    }
}
