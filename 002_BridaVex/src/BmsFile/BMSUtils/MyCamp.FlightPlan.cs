using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Linq;
using static BridaVex.BmsFile.BMSUtils.F4Structs;
using BridaVex.BmsFile.BMSUtils.Briefing_WDP;
using UtcDateTime = System.DateTime;
using BridaVex.BmsFile;

namespace BridaVex.BmsFile.BMSUtils
{
    public partial class MyCamp
    {
        /// <summary>
        /// Lists the friendly flights whose mission is 26 and records the racetrack each one flies
        /// between its station waypoint (Action 20) and the waypoint after it. The station waypoint
        /// must not be the flight's last waypoint, or the stationIndex + 1 reads below fail.
        /// </summary>
        public void Awacs()
        {
            tblAwacsTrack = Array.Empty<Tanker>();
            AwacsNR = 0;
            int stationIndex = 0;
            int lastFlight = FlightNR - 1;
            PointF StartPoint = default(PointF);
            PointF EndPoint = default(PointF);
            for (int i = 0; i <= lastFlight; i++)
            {
                // mission + 299 != 325 is the same test as mission != 26.
                if (FlightTable[i].mission + 299 != 325 ||
                    !CheckOwnSideFlt(i))
                {
                    continue;
                }

                stationIndex = 0;
                int lastWaypoint = (int)FlightTable[i].numWaypoints - 1;
                for (int j = 0; j <= lastWaypoint; j++)
                {
                    if (FlightTable[i].waypoints[j].Action == 20)
                    {
                        stationIndex = j;
                        break;
                    }
                }

                // Grid coordinates are in km. They are scaled to feet so the 30000 ft offsets and
                // the bullseye range below share one unit.
                StartPoint.X = FlightTable[i].waypoints[stationIndex].GridX * P.KM_TO_FT;
                StartPoint.Y = FlightTable[i].waypoints[stationIndex].GridY * P.KM_TO_FT;
                EndPoint.X = FlightTable[i].waypoints[stationIndex + 1].GridX * P.KM_TO_FT;
                EndPoint.Y = FlightTable[i].waypoints[stationIndex + 1].GridY * P.KM_TO_FT;
                double track = Convert.ToDouble(P.Track(StartPoint, EndPoint));
                Array.Resize(ref tblAwacsTrack, tblAwacsTrack.Length + 1);
                tblAwacsTrack[AwacsNR].Name = CallsignTable[FlightTable[i].callsign_id].Name + Conversions.ToString(FlightTable[i].callsign_num);
                tblAwacsTrack[AwacsNR].VehType = GetFlightVehName(GetFlightNr(FlightTable[i].id));
                // The four corners lie 30000 ft either side of the start-to-end line,
                // perpendicular to the track. Corners 1 and 2 flank the start waypoint and corners
                // 3 and 4 flank the end waypoint, so going 1-2-3-4 walks round the rectangle.
                tblAwacsTrack[AwacsNR].FalconX_1 = unchecked((decimal)((double)(FlightTable[i].waypoints[stationIndex].GridX * P.KM_TO_FT) + Math.Sin(track) * 30000.0));
                tblAwacsTrack[AwacsNR].FalconY_1 = unchecked((decimal)((double)(FlightTable[i].waypoints[stationIndex].GridY * P.KM_TO_FT) - Math.Cos(track) * 30000.0));
                tblAwacsTrack[AwacsNR].FalconX_2 = unchecked((decimal)((double)(FlightTable[i].waypoints[stationIndex].GridX * P.KM_TO_FT) - Math.Sin(track) * 30000.0));
                tblAwacsTrack[AwacsNR].FalconY_2 = unchecked((decimal)((double)(FlightTable[i].waypoints[stationIndex].GridY * P.KM_TO_FT) + Math.Cos(track) * 30000.0));
                tblAwacsTrack[AwacsNR].FalconX_3 = unchecked((decimal)((double)(FlightTable[i].waypoints[stationIndex + 1].GridX * P.KM_TO_FT) - Math.Sin(track) * 30000.0));
                tblAwacsTrack[AwacsNR].FalconY_3 = unchecked((decimal)((double)(FlightTable[i].waypoints[stationIndex + 1].GridY * P.KM_TO_FT) + Math.Cos(track) * 30000.0));
                tblAwacsTrack[AwacsNR].FalconX_4 = unchecked((decimal)((double)(FlightTable[i].waypoints[stationIndex + 1].GridX * P.KM_TO_FT) + Math.Sin(track) * 30000.0));
                tblAwacsTrack[AwacsNR].FalconY_4 = unchecked((decimal)((double)(FlightTable[i].waypoints[stationIndex + 1].GridY * P.KM_TO_FT) - Math.Cos(track) * 30000.0));
                // Half the absolute gap between the two waypoints on each axis. The short cast
                // wraps the difference before Abs.
                double halfDx = Math.Abs(unchecked((short)(FlightTable[i].waypoints[stationIndex].GridX - FlightTable[i].waypoints[checked(stationIndex + 1)].GridX))) / 2.0;
                double halfDy = Math.Abs(unchecked((short)(FlightTable[i].waypoints[stationIndex].GridY - FlightTable[i].waypoints[checked(stationIndex + 1)].GridY))) / 2.0;
                // The midpoint is the smaller coordinate plus half the gap. For example, X = 16
                // and X = 10 give halfDx = 3 and centerX = 13.
                double centerX = ((FlightTable[i].waypoints[stationIndex].GridX <= FlightTable[i].waypoints[stationIndex + 1].GridX) ? ((double)FlightTable[i].waypoints[stationIndex].GridX + halfDx) : ((double)FlightTable[i].waypoints[stationIndex + 1].GridX + halfDx));
                double centerY = ((FlightTable[i].waypoints[stationIndex].GridY <= FlightTable[i].waypoints[stationIndex + 1].GridY) ? ((double)FlightTable[i].waypoints[stationIndex].GridY + halfDy) : ((double)FlightTable[i].waypoints[stationIndex + 1].GridY + halfDy));
                tblAwacsTrack[AwacsNR].CenterX = unchecked((decimal)(centerX * P.KM_TO_FT));
                tblAwacsTrack[AwacsNR].CenterY = unchecked((decimal)(centerY * P.KM_TO_FT));
                tblAwacsTrack[AwacsNR].Time1 = FlightTable[i].waypoints[stationIndex].Arrive;
                tblAwacsTrack[AwacsNR].Time2 = FlightTable[i].waypoints[stationIndex + 1].Depart;
                // X and Y are swapped for both the bullseye and the corner point. Because both
                // points are swapped the same way, Track and Distance see a consistent pair.
                StartPoint.X = CampaignTable[0].BullseyeY * P.KM_TO_FT;
                StartPoint.Y = CampaignTable[0].BullseyeX * P.KM_TO_FT;
                EndPoint.X = Convert.ToSingle(tblAwacsTrack[AwacsNR].FalconY_1);
                EndPoint.Y = Convert.ToSingle(tblAwacsTrack[AwacsNR].FalconX_1);
                int bearing = Convert.ToInt32(Math.Round(P.Track(StartPoint, EndPoint)));
                int range = Convert.ToInt32(P.Distance(ref StartPoint, EndPoint));
                // Range is converted from feet to NM and ends up a whole number. For example,
                // 364000 ft / 6076 is about 59.9, which shows as 60.
                range = (int)Math.Round(Math.Round(unchecked((double)range / P.NM_TO_FT), 1));
                // Shown as "bearing / range" from bullseye to corner 1.
                tblAwacsTrack[AwacsNR].Loc = Conversions.ToString(bearing) + " / " + Conversions.ToString(range);
                AwacsNR++;
            }
        }

        /// <summary>
        /// Does the same racetrack work as Awacs, but for mission 27 flights. It also records
        /// on-station state, first departure and final arrival. The table is built in a local array
        /// and published only at the end, so tblJSTARTrack and JstarNR change together.
        /// </summary>
        public void JSTAR()
        {
            Tanker[] tracks = new Tanker[0];
            bool onStation = false;
            int count = 0;
            JstarNR = 0;
            Array.Resize(ref tblJSTARTrack, 0);
            int stationIndex = 0;
            int lastFlight = FlightNR - 1;
            PointF StartPoint = default(PointF);
            PointF EndPoint = default(PointF);
            for (int i = 0; i <= lastFlight; i++)
            {
                if (FlightTable[i].mission != 27 ||
                    !CheckOwnSideFlt(i))
                {
                    continue;
                }

                stationIndex = 0;
                int lastWaypoint = (int)FlightTable[i].numWaypoints - 1;
                for (int j = 0; j <= lastWaypoint; j++)
                {
                    if (FlightTable[i].waypoints[j].Action == 20)
                    {
                        stationIndex = j;
                        break;
                    }
                }

                StartPoint.X = FlightTable[i].waypoints[stationIndex].GridX * P.KM_TO_FT;
                StartPoint.Y = FlightTable[i].waypoints[stationIndex].GridY * P.KM_TO_FT;
                EndPoint.X = FlightTable[i].waypoints[stationIndex + 1].GridX * P.KM_TO_FT;
                EndPoint.Y = FlightTable[i].waypoints[stationIndex + 1].GridY * P.KM_TO_FT;
                double track = Convert.ToDouble(P.Track(StartPoint, EndPoint));
                Array.Resize(ref tracks, count + 1);
                tracks[count].Name = CallsignTable[(int)FlightTable[i].callsign_id].Name + Conversions.ToString(FlightTable[i].callsign_num);
                tracks[count].VehType = GetFlightVehName(GetFlightNr(FlightTable[i].id));
                tracks[count].FalconX_1 = unchecked((decimal)((double)(FlightTable[i].waypoints[stationIndex].GridX * P.KM_TO_FT) + Math.Sin(track) * 30000.0));
                tracks[count].FalconY_1 = unchecked((decimal)((double)(FlightTable[i].waypoints[stationIndex].GridY * P.KM_TO_FT) - Math.Cos(track) * 30000.0));
                tracks[count].FalconX_2 = unchecked((decimal)((double)(FlightTable[i].waypoints[stationIndex].GridX * P.KM_TO_FT) - Math.Sin(track) * 30000.0));
                tracks[count].FalconY_2 = unchecked((decimal)((double)(FlightTable[i].waypoints[stationIndex].GridY * P.KM_TO_FT) + Math.Cos(track) * 30000.0));
                tracks[count].FalconX_3 = unchecked((decimal)((double)(FlightTable[i].waypoints[stationIndex + 1].GridX * P.KM_TO_FT) - Math.Sin(track) * 30000.0));
                tracks[count].FalconY_3 = unchecked((decimal)((double)(FlightTable[i].waypoints[stationIndex + 1].GridY * P.KM_TO_FT) + Math.Cos(track) * 30000.0));
                tracks[count].FalconX_4 = unchecked((decimal)((double)(FlightTable[i].waypoints[stationIndex + 1].GridX * P.KM_TO_FT) + Math.Sin(track) * 30000.0));
                tracks[count].FalconY_4 = unchecked((decimal)((double)(FlightTable[i].waypoints[stationIndex + 1].GridY * P.KM_TO_FT) - Math.Cos(track) * 30000.0));
                double halfDx = Math.Abs(unchecked((short)(FlightTable[i].waypoints[stationIndex].GridX - FlightTable[i].waypoints[checked(stationIndex + 1)].GridX))) / 2.0;
                double halfDy = Math.Abs(unchecked((short)(FlightTable[i].waypoints[stationIndex].GridY - FlightTable[i].waypoints[checked(stationIndex + 1)].GridY))) / 2.0;
                double centerX = ((FlightTable[i].waypoints[stationIndex].GridX <= FlightTable[i].waypoints[stationIndex + 1].GridX) ? ((double)FlightTable[i].waypoints[stationIndex].GridX + halfDx) : ((double)FlightTable[i].waypoints[stationIndex + 1].GridX + halfDx));
                double centerY = ((FlightTable[i].waypoints[stationIndex].GridY <= FlightTable[i].waypoints[stationIndex + 1].GridY) ? ((double)FlightTable[i].waypoints[stationIndex].GridY + halfDy) : ((double)FlightTable[i].waypoints[stationIndex + 1].GridY + halfDy));
                tracks[count].CenterX = unchecked((decimal)(centerX * P.KM_TO_FT));
                tracks[count].CenterY = unchecked((decimal)(centerY * P.KM_TO_FT));
                tracks[count].Time1 = FlightTable[i].waypoints[stationIndex].Arrive;
                tracks[count].Time2 = FlightTable[i].waypoints[stationIndex + 1].Depart;
                tracks[count].Depart = FlightTable[i].waypoints[0].Depart;
                // A track is on station only while the campaign time lies strictly between station
                // arrival and the next waypoint's departure. Both ends are excluded.
                if (tracks[count].Time1 < CampaignTable[0].CurrentTime & tracks[count].Time2 > CampaignTable[0].CurrentTime)
                {
                    tracks[count].OnStation = true;
                    onStation = true;
                }
                else
                {
                    tracks[count].OnStation = false;
                }

                int waypointCount = FlightTable[i].numWaypoints;
                // The end time is the landing waypoint (Action 7) when it is second to last,
                // otherwise the last waypoint. This needs at least two waypoints.
                tracks[count].Arrive = FlightTable[i].waypoints[waypointCount - 2].Action == 7 ? FlightTable[i].waypoints[waypointCount - 2].Arrive : FlightTable[i].waypoints[waypointCount - 1].Arrive;
                StartPoint.X = CampaignTable[0].BullseyeY * P.KM_TO_FT;
                StartPoint.Y = CampaignTable[0].BullseyeX * P.KM_TO_FT;
                EndPoint.X = Convert.ToSingle(tracks[count].FalconY_1);
                EndPoint.Y = Convert.ToSingle(tracks[count].FalconX_1);
                int bearing = Convert.ToInt32(Math.Round(P.Track(StartPoint, EndPoint)));
                int range = Convert.ToInt32(P.Distance(ref StartPoint, EndPoint));
                range = (int)Math.Round(Math.Round(unchecked((double)range / P.NM_TO_FT), 1));
                tracks[count].Loc = Conversions.ToString(bearing) + " / " + Conversions.ToString(range);
                count++;
            }
            tblJSTARTrack = tracks;
            JstarNR = count;
        }

        /// <summary>
        /// Rounds num up, away from zero, to the next multiple. For example, RoundUp(1234, 100)
        /// gives (1234 + 99) / 100 * 100 = 1300, and RoundUp(1200, 100) stays 1200. A multiple of 0
        /// returns 0 rather than dividing by zero.
        /// </summary>
        public int RoundUp(int num, int multiple)
        {
            if (multiple == 0)
            {
                return 0;
            }

            // Gives +1 or -1, so the bias is multiple - 1 for a positive multiple and multiple + 1
            // for a negative one.
            int sign = (int)Math.Round((double)multiple / Math.Abs((double)multiple));
            return (num + multiple - sign) / multiple * multiple;
        }

        /// <summary>
        /// Rebuilds the data card steerpoint list for the selected flight. It also writes the
        /// computed leg Distance (NM), Speed and Fuel back into unit.Flight.waypoints, and
        /// CalculateFuel depends on those values. The card always ends with 24 rows.
        /// </summary>
        public void FillFlightPlan(MyUnit unit)
        {
            BridaVex.setup.Globals.DataCard.Steerpoints.Clear();
            bool holding = false;
            byte waypointCount = (byte)FlightTable[SelFlightNr].numWaypoints;
            Point StartPoint = default(Point);
            Point EndPoint = default(Point);
            StartPoint.X = (int)FlightTable[SelFlightNr].waypoints[0].GridX;
            StartPoint.Y = (int)FlightTable[SelFlightNr].waypoints[0].GridY;
            Waypoint[] waypoints = unit.Flight.waypoints;
            for (var i = 0; i < waypointCount; i++)
            {
                SteerpointInfo steerpoint = new SteerpointInfo
                {
                    Number = i + 1
                };

                if (i == 0)
                {
                    steerpoint.Action = L.ActionString(waypoints[0].Action);
                    steerpoint.TOS = L.GetTime(waypoints[0].Depart);
                    steerpoint.HDG = "---";
                    // Adding 0.5 samples the centre of the grid cell. The terrain lookup takes Y
                    // before X.
                    int x = (int)Math.Round(unchecked((waypoints[0].GridX + 0.5f) * P.KM_TO_FT));
                    int y = (int)Math.Round(unchecked((waypoints[0].GridY + 0.5f) * P.KM_TO_FT));
                    int elevation = ReadNewTerrainElvLoc(y, x);
                    steerpoint.Alt = Conversions.ToString(elevation);
                    steerpoint.MachGS = "---";
                    steerpoint.Dist = "---";
                }
                else
                {
                    // A waypoint with a hold shows "arrive-depart". The departure text drops its
                    // first three characters, so the shared leading part is not printed twice.
                    if (waypoints[i].Arrive != waypoints[i].Depart)
                    {
                        string Arrive_str = L.GetTime(waypoints[i].Arrive);
                        string Depart_str = L.GetTime(waypoints[i].Depart);
                        Depart_str = Strings.Mid(Depart_str, 4, Arrive_str.Length);
                        steerpoint.TOS = Arrive_str + "-" + Depart_str;
                    }
                    else
                    {
                        steerpoint.TOS = L.GetTime(waypoints[i].Depart);
                    }

                    // Action 8 with a wait shows as "Holding". Action 8 without a wait shows as
                    // "Timing".
                    steerpoint.Action = waypoints[i].Action == 8 && waypoints[i].Depart > waypoints[i].Arrive ? "Holding" : waypoints[i].Action == 8 ? "Timing" : L.ActionString(waypoints[i].Action);
                    EndPoint.X = (int)waypoints[i].GridX;
                    EndPoint.Y = (int)waypoints[i].GridY;
                    float heading = Heading(StartPoint, EndPoint);
                    float distance = Distance(StartPoint, EndPoint);
                    // The leg distance is stored in whole NM, and CalculateFuel multiplies these
                    // values by its per-NM rates.
                    waypoints[i].Distance = (int)Math.Round(unchecked(distance / (double)P.NM_TO_FT), 0);
                    // If the previous waypoint held, the leg starts when it departs, not when it
                    // arrives. startTime must be read before holding is updated for this waypoint.
                    uint startTime = !holding ? waypoints[i - 1].Arrive : waypoints[i - 1].Depart;
                    holding = waypoints[i].Depart > waypoints[i].Arrive;
                    int tAS = Speed(distance, startTime, waypoints[i].Arrive);
                    steerpoint.HDG = ((int)Math.Round(unchecked(heading))).ToString("000");
                    steerpoint.Dist = Strings.Format(unchecked(distance / (double)P.NM_TO_FT), "#.0");
                    // Speed is rounded down to a multiple of 5 kt before it is stored and shown.
                    tAS = (short)RoundSpeed(tAS);
                    waypoints[i].Speed = (uint)tAS;
                    steerpoint.MachGS = RoundMach(tAS, waypoints[i].GridZ) + tAS;
                    steerpoint.MachGS = RoundMach((int)waypoints[i].Speed, waypoints[i].GridZ) + Conversions.ToString(tAS);
                    // The landing steerpoint shows terrain elevation at the field instead of the
                    // planned altitude.
                    if (waypoints[i].Action == 7)
                    {
                        int landingX = (int)Math.Round(unchecked((waypoints[i].GridX + 0.5f) * P.KM_TO_FT));
                        int landingY = (int)Math.Round(unchecked((waypoints[i].GridY + 0.5f) * P.KM_TO_FT));
                        int landingElevation = ReadNewTerrainElvLoc(landingY, landingX);
                        steerpoint.Alt = Conversions.ToString(landingElevation);
                    }
                    else
                    {
                        // GridZ is multiplied by 10 for display.
                        steerpoint.Alt = Conversions.ToString(waypoints[i].GridZ * 10);
                    }
                    // The next leg starts where this one ended.
                    StartPoint = EndPoint;
                }
                // Only the low 4 bits of Formation select the formation text.
                steerpoint.Formation = L.FormationString((short)(waypoints[i].Formation & 0xF));
                BridaVex.setup.Globals.DataCard.Steerpoints.Add(steerpoint);
            }

            CalculateFuel(waypoints, AltnFuel);
            // Uses waypoints[i] for each row, so there must be at least as many waypoints as card
            // rows.
            for (int i = 0; i < BridaVex.setup.Globals.DataCard.Steerpoints.Count; i++)
            {
                BridaVex.setup.Globals.DataCard.Steerpoints[i].MinFuel = RoundUp(waypoints[i].Fuel, 100).ToString();
            }

            // Pads the card with blank rows up to 24.
            for (int i = BridaVex.setup.Globals.DataCard.Steerpoints.Count; i < 24; i++)
            {
                BridaVex.setup.Globals.DataCard.Steerpoints.Add(new SteerpointInfo
                {
                    Number = i + 1,
                    Action = "",
                    TOS = "",
                    HDG = "",
                    Dist = "",
                    MachGS = "",
                    Alt = "",
                    MinFuel = "",
                    Formation = ""
                });
            }
        }

        /// <summary>
        /// Works backwards from the last waypoint. The last waypoint carries finalFuel (1000 when 0
        /// is passed), and each earlier waypoint needs the fuel of the next one plus fuel for that
        /// leg. The burn per NM depends on the destination waypoint's GridZ: 20 up to 5000, 15 up
        /// to 25000, 10 above. For example, a 50 NM leg at GridZ 3000 adds 1000.
        /// </summary>
        private void CalculateFuel(Waypoint[] flightPlan, int finalFuel)
        {
            if (finalFuel == 0) finalFuel = 1000;
            flightPlan[flightPlan.Length - 1].Fuel = finalFuel;
            for (int i = flightPlan.Length - 1; i > 0; i--)
            {
                int totalFuel = flightPlan[i].Fuel;
                // When the previous waypoint is Action 4, the requirement resets to finalFuel
                // instead of accumulating from later legs.
                if (flightPlan[i - 1].Action == 4)
                {
                    totalFuel = finalFuel;
                }
                else if (flightPlan[i].GridZ <= 5_000)
                {
                    totalFuel += (int)Math.Round(20.0f * flightPlan[i].Distance);
                }
                else if (flightPlan[i].GridZ <= 25_000)
                {
                    totalFuel += (int)Math.Round(15.0f * flightPlan[i].Distance);
                }
                else
                {
                    totalFuel += (int)Math.Round(10.0f * flightPlan[i].Distance);
                }
                flightPlan[i - 1].Fuel = totalFuel;
            }
        }

        /// <summary>
        /// Rounds a speed down to a multiple of 5. For 437, tens = 43.7, whole = 43 and the
        /// fraction is 0.7, which becomes 0.5, giving 435. For 432 the fraction is 0.2, which
        /// becomes 0, giving 430.
        /// </summary>
        private int RoundSpeed(int Speed)
        {
            double tens = (double)Speed / 10.0;
            // Taking the value mod 2 and then dropping 1 leaves only the part after the decimal
            // point of the tens value.
            double fraction = tens % 2.0;
            if (fraction >= 1.0)
            {
                fraction -= 1.0;
            }

            int whole = checked((int)Math.Round(unchecked(tens - fraction)));
            if (fraction < 0.5)
            {
                fraction = 0.0;
            }
            else if (fraction >= 0.5 && fraction < 1.0)
            {
                fraction = 0.5;
            }

            int rounded = checked((int)Math.Round((whole + fraction) * 10.0));
            return rounded;
        }

        /// <summary>
        /// Returns the straight-line distance in feet between two grid points given in km.
        /// </summary>
        public float Distance(Point StartPoint, Point EndPoint)
        {
            clsPhyconst clsPhyconst = new clsPhyconst();
            PointF startPoint = default(PointF);
            startPoint.X = StartPoint.X * clsPhyconst.KM_TO_FT;
            startPoint.Y = StartPoint.Y * clsPhyconst.KM_TO_FT;
            PointF endPoint = default(PointF);
            endPoint.X = EndPoint.X * clsPhyconst.KM_TO_FT;
            endPoint.Y = EndPoint.Y * clsPhyconst.KM_TO_FT;
            float dx = endPoint.X - startPoint.X;
            float dy = endPoint.Y - startPoint.Y;
            return (float)Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));
        }

        /// <summary>
        /// Returns a heading in degrees, with 90 toward +X and 360 toward +Y. Identical points
        /// return 180. deltaEast is negative, so the arctangents on the east side come out
        /// negative.
        /// </summary>
        public float Heading(Point StartPoint, Point EndPoint)
        {
            if (EndPoint.X > StartPoint.X)
            {
                float deltaEast = checked(StartPoint.X - EndPoint.X);
                if (EndPoint.Y > StartPoint.Y)
                {
                    float angleNorthEast = (float)Math.Atan((double)checked(EndPoint.Y - StartPoint.Y) / deltaEast) * P.RTD;
                    return 90f + angleNorthEast;
                }

                float angleSouthEast = (float)Math.Atan((double)checked(StartPoint.Y - EndPoint.Y) / deltaEast) * P.RTD;
                return 90f - angleSouthEast;
            }

            if (EndPoint.X == StartPoint.X)
            {
                if (EndPoint.Y <= StartPoint.Y)
                {
                    return 180f;
                }

                return 360f;
            }

            float deltaWest = checked(EndPoint.X - StartPoint.X);
            if (EndPoint.Y > StartPoint.Y)
            {
                float angleNorthWest = (float)Math.Atan((double)checked(EndPoint.Y - StartPoint.Y) / deltaWest) * P.RTD;
                return 270f - angleNorthWest;
            }

            float angleSouthWest = (float)Math.Atan((double)checked(StartPoint.Y - EndPoint.Y) / deltaWest) * P.RTD;
            return 270f + angleSouthWest;
        }

        /// <summary>
        /// Returns "Mach / " ready for the ground speed to be appended. It shows dashes when the
        /// speed is 0 or less, or when the rounded Mach is below 0.6.
        /// </summary>
        public string RoundMach(int Speed, int Alt)
        {
            if (Speed > 0)
            {
                float value = TasToMach(Speed, Alt);
                value = (float)Math.Round(value, 2);
                if (value < 0.6f)
                {
                    return "--- / ";
                }

                return value.ToString(".00") + " / ";
            }

            return "--- / ";
        }

        /// <summary>
        /// Uses ISA temperature for the altitude. The speed of sound in kt is 38.967854 * sqrt(K),
        /// for example about 661 kt at 15 °C. The value is left in dblCS.
        /// </summary>
        public float TasToMach(int TAS, int Alt)
        {
            float isa = GetIsa(Alt);
            dblCS = 38.967854 * Math.Sqrt((double)isa + 273.15);
            return (float)((double)TAS / dblCS);
        }

        /// <summary>
        /// ISA lapse rate: 15 °C falling 2 °C per 1000 ft. For example, 20000 gives -25.
        /// </summary>
        public float GetIsa(int Alt)
        {
            float thousands = (float)(unchecked((double)Alt / 1000.0));
            return 15f - thousands * 2f;
        }

        /// <summary>
        /// Times are in ms. The result is knots, using 6076.21 ft per NM. For example, 60000 ft in
        /// 60 s gives about 592 kt. An EndTime of 0 gives 0, and a zero elapsed time gives 999. The
        /// checked subtraction throws if EndTime comes before StartTime.
        /// </summary>
        private int Speed(float Dist, uint StartTime, uint EndTime)
        {
            int result;
            if (EndTime != 0)
            {
                uint elapsed = checked(EndTime - StartTime);
                elapsed = checked((uint)Math.Round(unchecked((double)elapsed / 1000.0)));
                if (elapsed == 0)
                {
                    result = 999;
                }
                else
                {
                    result = checked((int)Math.Round(unchecked((double)((float)((double)Dist / (double)elapsed / 6076.21)) * 3600f)));
                }
            }
            else
            {
                result = 0;
            }
            return result;
        }

        private void DepAirport()
        {
            bool flag = false;
            // Returns without further work when the first waypoint's target is neither an
            // objective nor a carrier objective.
            int objectiveIndex = GetObjNr(FlightTable[SelFlightNr].waypoints[0].TargetID);
            if (objectiveIndex == -1)
            {
                objectiveIndex = GetCarrierObjNr(FlightTable[SelFlightNr].waypoints[0].TargetID);
                if (!IsCarrierObjective(objectiveIndex))
                {
                    return;
                }
            }

            short campId = ObjectiveTable[objectiveIndex].campId;
        }

        private void ArrAirport()
        {
            bool flag = false;
            int index = 1;
            int arrivalStpt = 0;
            // Scans steerpoints 1 to 23 for the first landing (Action 7). If none is found,
            // SelFlightArrStpt keeps its previous value.
            do
            {
                if (FlightTable[SelFlightNr].waypoints[index].Action == 7)
                {
                    SelFlightArrStpt = index;
                    break;
                }
                index++;
            }
            while (index <= 23);
        }

        private void ArrAirportNew()
        {
            bool flag = false;
            int index = 1;
            int arrivalStpt = 0;
            do
            {
                if (FlightTable[SelFlightNr].waypoints[index].Action == 7)
                {
                    arrivalStpt = index;
                    SelFlightArrStpt = index;
                    break;
                }
                index++;
            }
            while (index <= 23);
            // If no landing is found, arrivalStpt stays 0, so this uses the first waypoint's
            // target.
            int objectiveIndex = GetObjNr(FlightTable[SelFlightNr].waypoints[arrivalStpt].TargetID);
            if (objectiveIndex == -1)
            {
                objectiveIndex = GetCarrierObjNr(FlightTable[SelFlightNr].waypoints[arrivalStpt].TargetID);
                if (!IsCarrierObjective(objectiveIndex))
                {
                    return;
                }
            }

            short campId = ObjectiveTable[objectiveIndex].campId;
            int airportId = 0;
            FillArrRWY(airportId, Conversions.ToString(0));
        }

        public void FillArrRWY(int ID, string Rwy)
        {
            int airportRow = GetAirportRow(ID);
            string runway1 = new string(AirportTable[airportRow].runway[0].nr);
            string runway2 = new string(AirportTable[airportRow].runway[1].nr);
            string runway3 = new string(AirportTable[airportRow].runway[2].nr);
            string runway4 = new string(AirportTable[airportRow].runway[3].nr);
            // ilsFreq is stored in hundredths, so 11030 shows as "110.30".
            ArrILS1 = Strings.Format(AirportTable[airportRow].runway[0].ilsFreq / 100.0, "#.#0");
            ArrILS2 = Strings.Format(AirportTable[airportRow].runway[1].ilsFreq / 100.0, "#.#0");
            ArrILS3 = Strings.Format(AirportTable[airportRow].runway[2].ilsFreq / 100.0, "#.#0");
            ArrILS4 = Strings.Format(AirportTable[airportRow].runway[3].ilsFreq / 100.0, "#.#0");
        }

        private void AltnAirport()
        {
            bool flag = false;
            // Searches from the end, so SelFlightAltnStpt is the last landing waypoint.
            for (int i = FlightTable[SelFlightNr].waypoints.Length - 1; i >= 0; i += -1)
            {
                if (FlightTable[SelFlightNr].waypoints[i].Action == 7)
                {
                    int index = i;
                    SelFlightAltnStpt = index;
                    break;
                }
            }
        }

        private StationsIls GetAptFreqs(int campId)
        {
            // A UHF of -1 means no station matched campId, and callers test for it. Only the first
            // match is used.
            StationsIls result = new StationsIls
            {
                OpsUHF = 0,
                GroundUHF = 0,
                UHF = -1,
                ApproachUHF = 0,
                LsoUHF = 0,
                VHF = 0,
                ATIS_freq_VHF = 0
            };
            for (int i = 0; i < StationIls.Length; i++)
            {
                if (StationIls[i].CampId == campId)
                {
                    result.OpsUHF = StationIls[i].OpsUHF;
                    result.GroundUHF = StationIls[i].GroundUHF;
                    result.UHF = StationIls[i].UHF;
                    result.ApproachUHF = StationIls[i].ApproachUHF;
                    result.LsoUHF = StationIls[i].LsoUHF;
                    result.VHF = StationIls[i].VHF;
                    result.ATIS_freq_VHF = StationIls[i].ATIS_freq_VHF;
                    break;
                }
            }
            return result;
        }

        private void SetMissionRadio()
        {
            // Radio frequencies are written in kHz. Any value under 1000 is taken as MHz and
            // multiplied by 1000. A non-numeric entry falls back to 2 (UHF) or 1 (VHF and backup)
            // before scaling, which gives 2000 or 1000.
            Briefing_WDP.AirBasePanel AirBasePanel = BridaVex.setup.Globals.DataCard.AirBasePanel;

            int depCampId = AirBasePanel.DEP.CampId;
            int arrCampId = AirBasePanel.ARR.CampId;
            int altnCampId = AirBasePanel.ALTN.CampId;

            // Counts the packages with aircraft. Slots 14 to 18 take the first to fifth package in
            // order. The fifth is filled only when the count is exactly 5.
            int acNum = Packages.Count(p => p.AC_Nr > 0);

            BridaVex.BmsFile.BMSUtils.Briefing_WDP.CampRadio[] CampRadio = BridaVex.setup.Globals.DataCard.CampRadio;

            bool flag = true;

            if (depCampId >= 0)
            {
                StationsIls aptFreqs = GetAptFreqs(depCampId);
                if (aptFreqs.UHF >= 0 & flag)
                {
                    CampRadio[0].UHF = (int)aptFreqs.OpsUHF;
                    CampRadio[1].UHF = aptFreqs.GroundUHF;
                    CampRadio[2].UHF = aptFreqs.UHF;
                    CampRadio[3].UHF = (int)aptFreqs.ApproachUHF;
                    CampRadio[19].UHF = (int)aptFreqs.LsoUHF;
                    CampRadio[2].VHF = aptFreqs.VHF;
                    CampRadio[1].VHF = aptFreqs.ATIS_freq_VHF;
                }
            }
            if (arrCampId >= 0)
            {
                StationsIls aptFreqs2 = GetAptFreqs(arrCampId);
                if (aptFreqs2.UHF >= 0 & flag)
                {
                    CampRadio[6].UHF = (int)aptFreqs2.ApproachUHF;
                    CampRadio[7].UHF = aptFreqs2.UHF;
                    CampRadio[8].UHF = aptFreqs2.GroundUHF;
                }
            }
            if (altnCampId >= 0)
            {
                StationsIls aptFreqs3 = GetAptFreqs(altnCampId);
                if (aptFreqs3.UHF >= 0 & flag)
                {
                    CampRadio[9].UHF = (int)aptFreqs3.ApproachUHF;
                    CampRadio[10].UHF = aptFreqs3.UHF;
                    CampRadio[11].UHF = aptFreqs3.GroundUHF;
                    CampRadio[10].VHF = aptFreqs3.VHF;
                    CampRadio[9].VHF = aptFreqs3.ATIS_freq_VHF;
                }
            }
            if (tblAwacsTrack.Length >= 1)
            {
                // Only the first AWACS track sets slot 4, so Awacs must run before this.
                int fltComm = GetFltComm(tblAwacsTrack[0].Name);
                if (fltComm != -1)
                {
                    float awacsUhf = !Versioned.IsNumeric(FltRadio[fltComm].Uhf) ? 2f : Conversions.ToSingle(FltRadio[fltComm].Uhf);
                    if (awacsUhf < 1000f)
                    {
                        awacsUhf *= 1000f;
                    }
                    if (flag)
                    {
                        CampRadio[4].UHF = (int)Math.Round(awacsUhf);
                    }
                }
            }

            float packageUhf = !Versioned.IsNumeric(Packages[0].UHF) ? 2f : Conversions.ToSingle(Packages[0].UHF);
            if (packageUhf < 1000f)
            {
                packageUhf *= 1000f;
            }

            if (flag)
            {
                CampRadio[5].UHF = (int)Math.Round(packageUhf);
            }

            float vHF = !Versioned.IsNumeric(Packages[0].VHF) ? 1f : Conversions.ToSingle(Packages[0].VHF);
            float backupUhf = !Versioned.IsNumeric(Packages[0].UhfBackup) ? 1f : Conversions.ToSingle(Packages[0].UhfBackup);
            if (vHF < 1000f)
            {
                vHF *= 1000f;
            }

            if (backupUhf < 1000f)
            {
                backupUhf *= 1000f;
            }

            if (flag)
            {
                CampRadio[14].VHF = (int)Math.Round(vHF);
                CampRadio[14].UHF = (int)Math.Round(backupUhf);
            }

            if (acNum >= 2)
            {
                vHF = !Versioned.IsNumeric(Packages[1].VHF) ? 1f : Conversions.ToSingle(Packages[1].VHF);
                backupUhf = !Versioned.IsNumeric(Packages[1].UhfBackup) ? 1f : Conversions.ToSingle(Packages[1].UhfBackup);
                if (vHF < 1000f)
                {
                    vHF *= 1000f;
                }

                if (backupUhf < 1000f)
                {
                    backupUhf *= 1000f;
                }

                if (flag)
                {
                    CampRadio[15].VHF = (int)Math.Round(vHF);
                    CampRadio[15].UHF = (int)Math.Round(backupUhf);
                }
            }
            if (acNum >= 3)
            {
                vHF = !Versioned.IsNumeric(Packages[2].VHF) ? 1f : Conversions.ToSingle(Packages[2].VHF);
                backupUhf = !Versioned.IsNumeric(Packages[2].UhfBackup) ? 1f : Conversions.ToSingle(Packages[2].UhfBackup);
                if (vHF < 1000f)
                {
                    vHF *= 1000f;
                }

                if (backupUhf < 1000f)
                {
                    backupUhf *= 1000f;
                }

                if (flag)
                {
                    CampRadio[16].VHF = (int)Math.Round(vHF);
                    CampRadio[16].UHF = (int)Math.Round(backupUhf);
                }
            }
            if (acNum >= 4)
            {
                vHF = !Versioned.IsNumeric(Packages[3].VHF) ? 1f : Conversions.ToSingle(Packages[3].VHF);
                backupUhf = !Versioned.IsNumeric(Packages[3].UhfBackup) ? 1f : Conversions.ToSingle(Packages[3].UhfBackup);
                if (vHF < 1000f)
                {
                    vHF *= 1000f;
                }

                if (backupUhf < 1000f)
                {
                    backupUhf *= 1000f;
                }

                if (flag)
                {
                    CampRadio[17].VHF = (int)Math.Round(vHF);
                    CampRadio[17].UHF = (int)Math.Round(backupUhf);
                }
            }
            if (acNum == 5)
            {
                vHF = !Versioned.IsNumeric(Packages[4].VHF) ? 1f : Conversions.ToSingle(Packages[4].VHF);
                backupUhf = !Versioned.IsNumeric(Packages[4].UhfBackup) ? 1f : Conversions.ToSingle(Packages[4].UhfBackup);
                if (vHF < 1000f)
                {
                    vHF *= 1000f;
                }

                if (backupUhf < 1000f)
                {
                    backupUhf *= 1000f;
                }

                if (flag)
                {
                    CampRadio[18].VHF = (int)Math.Round(vHF);
                    CampRadio[18].UHF = (int)Math.Round(backupUhf);
                }
            }

            CampRadio[12].UHFcomment = "Guard";
            if (BridaVex.setup.Globals.DataCard.Support.Tanker_1.CallSign != null)
            {
                // Parsed with the invariant culture, so the tanker UHF must use '.' as the decimal
                // point. A missing or unparseable value throws.
                CampRadio[12].UHF = (int)(decimal.Parse(BridaVex.setup.Globals.DataCard.Support.Tanker_1.Uhf, System.Globalization.CultureInfo.InvariantCulture) * new decimal(1000));
            }
            // Slot 13 always gets these fixed values.
            CampRadio[13].UHF = 339_750;
            CampRadio[13].VHF = 123_500;
        }
    }
}
