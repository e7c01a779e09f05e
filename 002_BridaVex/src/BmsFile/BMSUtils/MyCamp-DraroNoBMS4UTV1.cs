#region  using functions

using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BridaVex.sharedMem;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using BridaVex.setup;


using System.ComponentModel.Design;

#endregion

namespace BridaVex.BmsFile.BMSUtils
{
    public partial class MyCamp
    {
        /// <summary>
        /// Returns the straight-line distance from point P to the closed segment A-B. Example:
        /// P(1,1), A(0,0), B(2,0) gives t=0.5, closest point (1,0), distance 1.
        /// </summary>
        private double PointToSegmentDistance(double px, double py, double ax, double ay, double bx, double by)
        {
            double dx = bx - ax;
            double dy = by - ay;
            double denom = dx * dx + dy * dy;
            // A and B coincide, so the projection would divide by zero; the distance to A is
            // returned instead.
            if (denom == 0)
            {
                double ex = px - ax, ey = py - ay;
                return Math.Sqrt(ex * ex + ey * ey);
            }

            // t is P's projection onto the infinite line through A and B, in units of the segment
            // length: 0 at A, 1 at B.
            double t = ((px - ax) * dx + (py - ay) * dy) / denom;
            // Clamping t to [0,1] keeps the closest point on the segment. Example: P(5,0), A(0,0),
            // B(2,0) gives t=2.5, clamped to 1, so the distance is 3 and not 0.
            t = Math.Max(0, Math.Min(1, t));
            double cx = ax + t * dx;
            double cy = ay + t * dy;
            double ddx = px - cx;
            double ddy = py - cy;
            return Math.Sqrt(ddx * ddx + ddy * ddy);
        }


        /// <summary>
        /// Picks up to two tankers whose on-station window overlaps the selected flight's
        /// departure-to-arrival span, copies them into the data card's Tanker 1 and Tanker 2 slots,
        /// then adds every other named tanker to SupportElements only.
        /// </summary>
        private void FillTankerNew()
        {
            Briefing_WDP.SupportPanel support = setup.Globals.DataCard.Support;

            // An empty name in the first track entry is taken to mean no tanker tracks at all, so
            // both slots are cleared without scanning.
            if (string.IsNullOrEmpty(tblTankerTrack[0].Name))
            {
                FirstTanker = -1;
                SecondTanker = -1;
            }
            else
            {
                // The overlap window runs from departure at the first waypoint to arrival at the
                // selected arrival steerpoint.
                uint depart = FlightTable[SelFlightNr].waypoints[0].Depart;
                uint arrive = FlightTable[SelFlightNr].waypoints[SelFlightArrStpt].Arrive;

                var validTankerIndices = new List<int>();
                for (int j = 0; j < TankerNR; j++)
                {
                    // This looks up FlightTable before the empty-name check below, so it runs even
                    // for unnamed entries and needs a valid FlightNr for each of the first
                    // TankerNR entries.
                    Flight tankerFlight = FlightTable[tblTankerTrack[j].FlightNr];

                    if (string.IsNullOrEmpty(tblTankerTrack[j].Name)) continue;

                    // A tanker that comes on station after the flight arrives, or leaves before it
                    // departs, cannot serve this flight.
                    if (tblTankerTrack[j].Time1 > arrive)
                    {
                        continue;
                    }


                    if (tblTankerTrack[j].Time2 < depart)
                    {
                        continue;
                    }
                    validTankerIndices.Add(j);
                }

                // When no tanker overlaps, the method returns before the loop below, so no tanker
                // reaches SupportElements at all.
                if (validTankerIndices.Count == 0)
                {
                    FirstTanker = -1;
                    SecondTanker = -1;
                    return;
                }

                // The first two overlapping tankers, in track-table order, fill the two card
                // slots.
                FirstTanker = validTankerIndices[0];
                AddTankerSupport(FirstTanker, "Tanker 1");
                // AddTankerSupport has just appended this tanker's entry, so the last element of
                // SupportElements is the one to copy.
                support.Tanker_1.AcType = SupportElements[SupportElements.Count - 1].AcType;
                support.Tanker_1.Tacan = SupportElements[SupportElements.Count - 1].Tacan;
                support.Tanker_1.Uhf = SupportElements[SupportElements.Count - 1].Uhf;
                support.Tanker_1.Loc = SupportElements[SupportElements.Count - 1].Loc;
                support.Tanker_1.Notes = SupportElements[SupportElements.Count - 1].Notes;
                support.Tanker_1.CallSign = SupportElements[SupportElements.Count - 1].CallSign;

                if (validTankerIndices.Count > 1)
                {
                    SecondTanker = validTankerIndices[1];
                    AddTankerSupport(SecondTanker, "Tanker 2");
                    support.Tanker_2.AcType = SupportElements[SupportElements.Count - 1].AcType;
                    support.Tanker_2.Tacan = SupportElements[SupportElements.Count - 1].Tacan;
                    support.Tanker_2.Uhf = SupportElements[SupportElements.Count - 1].Uhf;
                    support.Tanker_2.Loc = SupportElements[SupportElements.Count - 1].Loc;
                    support.Tanker_2.Notes = SupportElements[SupportElements.Count - 1].Notes;
                    support.Tanker_2.CallSign = SupportElements[SupportElements.Count - 1].CallSign;
                }
                else
                {
                    SecondTanker = -1;
                }

                // All other named tankers are added in track order, labelled by their 1-based
                // table index. Example: index 2 becomes "Tanker 3".
                for (int j = 0; j < TankerNR; j++)
                {
                    if (j != FirstTanker && j != SecondTanker && !string.IsNullOrEmpty(tblTankerTrack[j].Name))
                    {
                        AddTankerSupport(j, $"Tanker {j + 1}");
                    }
                }
            }
        }

        /// <summary>
        /// Fills the card's AWACS block from the first AWACS track only; there is no empty or
        /// bounds check on the table.
        /// </summary>
        private void FillAwacs()
        {
            Briefing_WDP.SupportPanel support = setup.Globals.DataCard.Support;
            // UHF starts blank and stays blank when no radio entry matches the callsign or neither
            // branch below applies.
            support.AWACS.Uhf = "";
            support.AWACS.AcType = tblAwacsTrack[0].Name + " - " + tblAwacsTrack[0].VehType;

            string tmp4 = L.GetTime(tblAwacsTrack[0].Time1);
            // Drops the last three characters of the formatted time. Each time must be at least
            // three characters long, or Mid gets a negative length.
            tmp4 = Strings.Mid(tmp4, 1, tmp4.Length - 3);
            string tmp5 = L.GetTime(tblAwacsTrack[0].Time2);
            tmp5 = Strings.Mid(tmp5, 1, tmp5.Length - 3);
            support.AWACS.Notes = tmp4 + " - " + tmp5;

            support.AWACS.Loc = tblAwacsTrack[0].Loc;

            int anr00 = GetFltComm(tblAwacsTrack[0].Name);
            if (anr00 != -1)
            {
                int num = MinorPart;
                int num2 = Build;
                // A non-short-circuit AND of the two version numbers. With MinorPart of 36 or more
                // and Build of 12345 or more, the radio-map frequency is used; otherwise it falls
                // back to the lead package flight's UHF.
                if ((num >= 36) & (num2 >= 12345))
                {
                    // Radio-map values are taken as kHz and shown in MHz. Example: "251000"
                    // becomes "251.000".
                    support.AWACS.Uhf = Strings.Format((Conversions.ToDouble(FltRadio[anr00].Uhf) / 1000.0), "#.000");
                }
                else if (Packages[0].AC_Nr != 0)
                {
                    support.AWACS.Uhf = Packages[0].UHF;
                }

            }
        }

        /// <summary>
        /// Fills the card's JSTARS block from the first JSTARS track only.
        /// </summary>
        private void FillJSTAR()
        {
            Briefing_WDP.SupportPanel support = setup.Globals.DataCard.Support;
            support.JSTAR.AcType = tblJSTARTrack[0].Name + " - " + tblJSTARTrack[0].VehType;

            string tmp4 = L.GetTime(tblJSTARTrack[0].Time1);
            tmp4 = Strings.Mid(tmp4, 1, tmp4.Length - 3);
            string tmp5 = L.GetTime(tblJSTARTrack[0].Time2);
            tmp5 = Strings.Mid(tmp5, 1, tmp5.Length - 3);
            support.JSTAR.Notes = tmp4 + " - " + tmp5;
            support.JSTAR.Loc = tblJSTARTrack[0].Loc;

            int anr00 = GetFltComm(tblJSTARTrack[0].Name);
            // Even when the callsign has a radio entry, the UHF shown is the lead package flight's
            // UHF, not the JSTARS one. Without a radio entry, Uhf keeps whatever value it had
            // before.
            if (anr00 != -1)
            {
                if (Packages[0].AC_Nr != 0 && !string.IsNullOrEmpty(Packages[0].UHF))
                {
                    support.JSTAR.Uhf = Packages[0].UHF;
                }
                else
                {
                    // Shows "None" when there is no lead flight or its UHF is empty.
                    support.JSTAR.Uhf = "None";
                }
            }
        }


        /// <summary>
        /// Builds one tanker Support entry and appends it to SupportElements. Callers read the new
        /// entry back as the last element.
        /// </summary>
        private void AddTankerSupport(int tankerIndex, string type)
        {
            Tanker tanker = tblTankerTrack[tankerIndex];
            string tcn = tanker.Tcn;
            if (!string.IsNullOrEmpty(tcn))
            {
                // Strips the trailing band letter and keeps the channel number.
                tcn = Strings.Mid(tcn, 1, tcn.Length - 1);
                if (Versioned.IsNumeric(tcn))
                {
                    int tankerAz = Conversions.ToInteger(tcn);
                    // Maps the channel across the 63 boundary and always marks it Y band. Example:
                    // "10X" becomes 73Y and "70X" becomes 7Y. Non-numeric values are kept as they
                    // are, minus the last character.
                    tankerAz = tankerAz >= 64 ? tankerAz - 63 : tankerAz + 63;
                    tcn = Conversions.ToString(tankerAz) + "Y";
                }
            }

            string tmp4 = L.GetTime(tanker.Time1);
            tmp4 = Strings.Mid(tmp4, 1, tmp4.Length - 3);
            string tmp5 = L.GetTime(tanker.Time2);
            tmp5 = Strings.Mid(tmp5, 1, tmp5.Length - 3);

            string uhf = "";
            int anr00 = GetFltComm(tanker.Name);
            if (anr00 != -1)
            {
                // kHz to MHz, as in the AWACS block. Without a radio entry the UHF stays empty.
                uhf = Strings.Format((Conversions.ToDouble(FltRadio[anr00].Uhf) / 1000.0), "#.000");
            }

            string formattedCallsign = FormatCallsign(tanker.Name);

            SupportElements.Add(new Briefing_WDP.Support
            {
                Type = type,
                AcType = tanker.Name + " - " + tanker.VehType,
                Tacan = tcn,
                Uhf = uhf,
                Loc = tanker.Loc,
                Notes = tmp4 + " - " + tmp5,
                CallSign = formattedCallsign
            });
        }

        private string FormatCallsign(string name)
        {
            if (string.IsNullOrEmpty(name)) return name;
            // Puts a space between the trailing digits and the letter before them. Example:
            // "Shell1" becomes "Shell 1". Names without trailing digits are returned unchanged.
            return Regex.Replace(name, @"([A-Za-z])(\d+)$", "$1 $2");
        }


        /// <summary>
        /// Rebuilds the card's package list from the five package slots. Slots with no aircraft are
        /// skipped, so list positions need not match slot indices.
        /// </summary>
        public void FillDataCard()
        {
            Briefing_WDP.DataCard dataCard = setup.Globals.DataCard;
            // Presence flags are reset first so slots left empty from an earlier fill read false.
            blnLead = false;
            blnWing = false;
            blnElmLead = false;
            blnElmWing = false;
            dataCard.Packages.Clear();
            // Slot order sets the flight position: slot 0 is lead, 1 wing, 2 element lead, 3
            // element wing. Slot 4 sets no flag.
            for (int i = 0; i < 5; i++)
            {
                if (Packages[i].AC_Nr == 0)
                {
                    continue;
                }

                switch (i)
                {
                    case 0:
                        blnLead = true;
                        break;
                    case 1:
                        blnWing = true;
                        break;
                    case 2:
                        blnElmLead = true;
                        break;
                    case 3:
                        blnElmWing = true;
                        break;
                }

                // The own flight is found by a case-insensitive callsign match, and its 1-based
                // slot becomes flightPosition and SelPackage.
                bool flag = string.Equals(dataCard.OwnCallSign, Packages[i].Callsign, StringComparison.OrdinalIgnoreCase);
                if (flag)
                {
                    CallSignInfo callSignInfo = (CallSignInfo)SharedMem.GetReadings("callSignInfo");
                    m_PilotSeat = (int)callSignInfo.PlayerSlot;
                    flightPosition = (FlightPosition)(i + 1);
                }

                bool flag2 = string.Equals(dataCard.OwnCallSign, Packages[i].Callsign, StringComparison.OrdinalIgnoreCase);
                if (flag2)
                {
                    SelPackage = i + 1;
                    dataCard.OwnCampId = Packages[i].Flight.campId;
                }

                dataCard.Packages.Add(new Briefing_WDP.PackageBrf
                {
                    OwnShip = flag2,
                    CallSign = Packages[i].Callsign,
                    AcType = $"{Packages[i].AC_Nr} {Packages[i].AC_Type}",
                    Uhf = Packages[i].UHF,
                    UhfBackup = Packages[i].UhfBackup,
                    Vhf = Packages[i].VHF,
                    IDM = Packages[i].IDM,
                    Tacan = Packages[i].TCN,
                    Task = Packages[i].Task,
                    Flight = Packages[i].Flight
                });
            }
        }

        /// <summary>
        /// Sets per-slot radio, IDM and TACAN values for occupied package slots. A slot whose
        /// callsign is not in the radio map gets no radios. Any exception is logged and skipped,
        /// which leaves the later slots unset.
        /// </summary>
        public void FillAutoPackages()
        {
            try
            {
                // A loaded radio map gives real frequencies in MHz. Without it, each occupied slot
                // gets placeholder channel labels.
                if (FltRadio.Length >= 1)
                {
                    if (Packages[0].AC_Nr != 0 && GetFltComm(Packages[0].Callsign) >= 0)
                    {
                        int anr = GetFltComm(Packages[0].Callsign);
                        Packages[0].VHF = Strings.Format(Conversions.ToDouble(FltRadio[anr].Vhf) / 1000.0, "#.000");
                        Packages[0].UHF = Strings.Format(Conversions.ToDouble(FltRadio[anr].Uhf) / 1000.0, "#.000");
                        Packages[0].UhfBackup = Strings.Format(Conversions.ToDouble(FltRadio[anr].UhfBackup) / 1000.0, "#.000");
                    }

                    if (Packages[1].AC_Nr != 0 && GetFltComm(Packages[1].Callsign) >= 0)
                    {
                        int anr = GetFltComm(Packages[1].Callsign);
                        Packages[1].VHF = Strings.Format(Conversions.ToDouble(FltRadio[anr].Vhf) / 1000.0, "#.000");
                        Packages[1].UHF = Strings.Format(Conversions.ToDouble(FltRadio[anr].Uhf) / 1000.0, "#.000");
                        Packages[1].UhfBackup = Strings.Format(Conversions.ToDouble(FltRadio[anr].UhfBackup) / 1000.0, "#.000");
                    }

                    if (Packages[2].AC_Nr != 0 && GetFltComm(Packages[2].Callsign) >= 0)
                    {
                        int anr = GetFltComm(Packages[2].Callsign);
                        Packages[2].VHF = Strings.Format(Conversions.ToDouble(FltRadio[anr].Vhf) / 1000.0, "#.000");
                        Packages[2].UHF = Strings.Format(Conversions.ToDouble(FltRadio[anr].Uhf) / 1000.0, "#.000");
                        Packages[2].UhfBackup = Strings.Format(Conversions.ToDouble(FltRadio[anr].UhfBackup) / 1000.0, "#.000");
                    }

                    if (Packages[3].AC_Nr != 0 && GetFltComm(Packages[3].Callsign) >= 0)
                    {
                        int anr = GetFltComm(Packages[3].Callsign);
                        Packages[3].VHF = Strings.Format(Conversions.ToDouble(FltRadio[anr].Vhf) / 1000.0, "#.000");
                        Packages[3].UHF = Strings.Format(Conversions.ToDouble(FltRadio[anr].Uhf) / 1000.0, "#.000");
                        Packages[3].UhfBackup = Strings.Format(Conversions.ToDouble(FltRadio[anr].UhfBackup) / 1000.0, "#.000");
                    }

                    if (Packages[4].AC_Nr != 0 && GetFltComm(Packages[4].Callsign) >= 0)
                    {
                        int anr = GetFltComm(Packages[4].Callsign);
                        Packages[4].VHF = Strings.Format(Conversions.ToDouble(FltRadio[anr].Vhf) / 1000.0, "#.000");
                        Packages[4].UHF = Strings.Format(Conversions.ToDouble(FltRadio[anr].Uhf) / 1000.0, "#.000");
                        Packages[4].UhfBackup = Strings.Format(Conversions.ToDouble(FltRadio[anr].UhfBackup) / 1000.0, "#.000");
                    }
                }
                else
                {
                    if (Packages[0].AC_Nr != 0)
                    {
                        Packages[0].VHF = "#1";
                        Packages[0].UHF = "6";
                    }

                    if (Packages[1].AC_Nr != 0)
                    {
                        Packages[1].VHF = "#2";
                        Packages[1].UHF = "6";
                    }

                    if (Packages[2].AC_Nr != 0)
                    {
                        Packages[2].VHF = "#3";
                        Packages[2].UHF = "6";
                    }

                    if (Packages[3].AC_Nr != 0)
                    {
                        Packages[3].VHF = "#4";
                        Packages[3].UHF = "6";
                    }

                    if (Packages[4].AC_Nr != 0)
                    {
                        Packages[4].VHF = "#5";
                        Packages[4].UHF = "6";
                    }
                }

                // IDM and TACAN values are fixed per slot and do not depend on the radio map.
                if (Packages[0].AC_Nr != 0)
                {
                    Packages[0].IDM = "XMT 10";
                    Packages[0].TCN = "12Y";
                }

                if (Packages[1].AC_Nr != 0)
                {
                    Packages[1].IDM = "XMT 20";
                    Packages[1].TCN = "13Y";
                }

                if (Packages[2].AC_Nr != 0)
                {
                    Packages[2].IDM = "XMT 30";
                    Packages[2].TCN = "14Y";
                }

                if (Packages[3].AC_Nr != 0)
                {
                    Packages[3].IDM = "XMT 40";
                    Packages[3].TCN = "15Y";
                }

                if (Packages[4].AC_Nr != 0)
                {
                    Packages[4].IDM = "XMT 50";
                    Packages[4].TCN = "16Y";
                }
            }
            catch (Exception ex)
            {
                setup.WellaVo.LogException(ex, "FillAutoPackages");
            }
        }

        /// <summary>
        /// Loads radiomap.dat into FltRadio as callsign, UHF, VHF and, when MinorPart is 36 or
        /// more, backup UHF per line.
        /// </summary>
        private void ReadRadio()
        {
            try
            {
                string[] strArr = new string[1];
                if (string.IsNullOrEmpty(campaigndir))
                {
                    // With no campaign folder set, the default save folder under the Falcon
                    // directory is used and kept for later calls.
                    campaigndir = strFalconDir + @"\data\campaign\save\";
                }

                var path = campaigndir + @"radiomap.dat";

                // A missing file returns early and leaves the previous FltRadio contents in place.
                if (!File.Exists(path)) return;

                // FltRadio is cleared only once the file is known to exist.
                Array.Resize(ref FltRadio, 0);

                var fileStream = new FileStream(path, FileMode.Open);
                var streamReader = new StreamReader(fileStream);

                try
                {
                    while (!streamReader.EndOfStream)
                    {
                        // Each line fills the last slot before the array grows by one, so strArr
                        // always ends with a null slot. The loop below skips it through the null
                        // check.
                        strArr[strArr.Length - 1] = streamReader.ReadLine();
                        Array.Resize(ref strArr, strArr.Length + 1);
                    }
                }
                catch (Exception ex)
                {
                    setup.Globals.vaProxy.WriteToLog(
                        $"An error has occurred with reading file:\r\n{path}\r\nError: {ex}", "orange");
                    setup.PluginSounds.PlayUiSound(PluginSounds.UiSound.Error);
                    // A read error returns with FltRadio already emptied, and the stream is not
                    // closed on this path.
                    return;
                }

                fileStream.Flush();
                fileStream.Close();

                int num = strArr.Length - 1;
                for (int i = 0; i <= num; i++)
                {
                    string text = strArr[i];
                    string callsign = "";
                    string uhf = "";
                    string vhf = "";
                    string backup = "";
                    if (text != null && !SH.IsComment(text))
                    {
                        int num2 = SH.FirstComma(text);
                        // A field is taken only when the comma is past position 1 and is not the
                        // last character. A line with no usable comma is dropped.
                        if (num2 > 1 & num2 < text.Length)
                        {
                            callsign = Strings.Mid(text, 1, num2 - 1);
                            text = Strings.Mid(text, num2 + 1);
                            text = Strings.Trim(text);
                            num2 = SH.FirstComma(text);
                            if (num2 > 1 & num2 < text.Length)
                            {
                                uhf = Strings.Mid(text, 1, num2 - 1);
                                uhf = uhf.Replace(",", "");
                                uhf = Strings.Trim(uhf);
                                text = Strings.Mid(text, num2 + 1);
                                text = Strings.Trim(text);
                                num2 = SH.FirstComma(text);
                                if (num2 > 1 & num2 < text.Length)
                                {
                                    vhf = Strings.Mid(text, 1, num2 - 1);
                                    vhf = vhf.Replace(",", "");
                                    vhf = Strings.Trim(vhf);
                                }
                                else
                                {
                                    // With no further comma, the rest of the line is the VHF.
                                    vhf = Strings.Mid(text, 1, text.Length);
                                    vhf = vhf.Replace(",", "");
                                    vhf = Strings.Trim(vhf);
                                }

                                if ((MinorPart >= 36))
                                {
                                    text = Strings.Mid(text, num2 + 1);
                                    text = Strings.Trim(text);
                                    backup = Strings.Mid(text, 1, text.Length);
                                    backup = backup.Replace(",", "");
                                    backup = Strings.Trim(backup);
                                }
                            }

                            // Only lines that produced a callsign are kept. UHF and VHF may still
                            // be empty strings.
                            if (string.Compare(callsign, "", false) != 0)
                            {
                                Array.Resize(ref FltRadio, FltRadio.Length + 1);
                                FltRadio[FltRadio.Length - 1].Callsign = callsign;
                                FltRadio[FltRadio.Length - 1].Uhf = uhf;
                                FltRadio[FltRadio.Length - 1].Vhf = vhf;
                                FltRadio[FltRadio.Length - 1].UhfBackup = backup;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                setup.WellaVo.LogException(ex, "ReadRadio");
            }
        }


        /// <summary>
        /// Collects every flight of the selected flight's package, orders them by id number,
        /// records the selected flight's 1-based place in SelFltInPack, and fills Packages in that
        /// order.
        /// </summary>
        private void FillPackages()
        {
            try
            {
                SelPackageNr = GetPackageNr(FlightTable[SelFlightNr].package);

                SelPackageName = (Conversions.ToString(PackageTable[SelPackageNr].campId));
                int[] numArray = new int[1];
                F4Structs.VU_ID[] vuIdArray = new F4Structs.VU_ID[1];
                F4Structs.VU_ID[] vuIdArray2 = new F4Structs.VU_ID[1];
                int num = 0;
                int num2 = FlightTable.Length - 1;
                uint num7 = FlightTable[SelFlightNr].package.num_;
                for (int i = 0; i <= num2; i++)
                {
                    // text is built for each flight but not used afterwards.
                    string text = "";
                    if (FlightTable[i].callsign_id >= 0 && FlightTable[i].callsign_id < CallsignTable.Length)
                    {
                        text = CallsignTable[FlightTable[i].callsign_id].Name + " " + FlightTable[i].callsign_num;
                    }

                    // Package membership needs both the id number and the creator to match.
                    if (FlightTable[SelFlightNr].package.num_ != FlightTable[i].package.num_ ||
                        FlightTable[SelFlightNr].package.creator_ != FlightTable[i].package.creator_) continue;

                    // The first hit reuses the preallocated slot, and later hits grow the array,
                    // so its length equals the hit count. When there are no hits it stays at one
                    // default entry.
                    if (num == 0)
                    {
                        vuIdArray[num] = FlightTable[i].id;
                    }
                    else
                    {
                        Array.Resize(ref vuIdArray, vuIdArray.Length + 1);
                        vuIdArray[num] = FlightTable[i].id;
                    }

                    num++;
                }

                Array.Resize(ref numArray, vuIdArray.Length);


                int num3 = vuIdArray.Length - 1;
                for (int i = 0; i <= num3; i++)
                {
                    numArray[i] = (int)vuIdArray[i].num_;
                }

                try
                {
                    // Ordering is by id number alone. Two members with the same number but
                    // different creators would both be matched to the same slot below.
                    Array.Sort(numArray);
                }
                catch (Exception)
                {
                    setup.Globals.vaProxy.WriteToLog("Package not sorted", "orange");
                    setup.PluginSounds.PlayUiSound(PluginSounds.UiSound.Error);
                }

                Array.Resize(ref vuIdArray2, vuIdArray.Length);


                num3 = numArray.Length - 1;
                for (int i = 0; i <= num3; i++)
                {
                    int num5 = vuIdArray.Length - 1;
                    for (int j = 0; j <= num5; j++)
                    {
                        if (numArray[i] != vuIdArray[j].num_) continue;

                        vuIdArray2[i].num_ = vuIdArray[j].num_;
                        vuIdArray2[i].creator_ = vuIdArray[j].creator_;
                    }
                }

                num3 = vuIdArray2.Length - 1;
                for (int i = 0; i <= num3; i++)
                {
                    if (vuIdArray2[i].num_ != FlightTable[SelFlightNr].id.num_ ||
                        vuIdArray2[i].creator_ != FlightTable[SelFlightNr].id.creator_) continue;

                    SelFltInPack = i + 1;
                    break;
                }


                int num2222 = 0;
                int num4 = num - 1;
                // Packages has a fixed size, so a package with more flights than slots throws
                // here. The exception is logged, and the slots filled so far are kept.
                for (int i = 0; i <= num4; i++)
                {
                    int num22 = GetFlightNr(vuIdArray2[i]);
                    Flight flt = FlightTable[num22];

                    Packages[num2222].Flight = flt;

                    Packages[num2222].FltNr = GetFlightNr(FlightTable[num22].id);
                    Packages[num2222].Flt_Id_Num = FlightTable[num22].id.num_;
                    Packages[num2222].Flt_Id_Creator = FlightTable[num22].id.creator_;
                    Packages[num2222].Callsign = CallsignTable[FlightTable[num22].callsign_id].Name + " " +
                                                   Conversions.ToString(FlightTable[num22].callsign_num);
                    Packages[num2222].Task = GetMissionName(FlightTable[num22].mission);

                    Packages[num2222].AC_Type = (GetFlightVehName(GetFlightNr(FlightTable[num22].id)));
                    Packages[num2222].AC_Nr = GetNrOfAc(Packages[num2222].FltNr);
                    if (IsF16(GetFlightVehId(Packages[num2222].FltNr)))
                    {
                        Packages[num2222].F16 = true;
                    }
                    else
                    {
                        Packages[num2222].F16 = false;
                    }

                    Packages[num2222].TakeOffTime = FlightTable[num22].waypoints[0].Depart;

                    int num5 = FlightTable[num22].numWaypoints - 1;
                    for (int j = 0; j <= num5; j++)
                    {
                        byte action = FlightTable[num22].waypoints[j].Action;
                        // Action 2 marks the push steerpoint and action 4 a target. Action 6 or 9
                        // and above ends the scan with that steerpoint as the target.
                        if (action == 2)
                        {
                            Packages[num2222].PushStpt = (byte)j;
                        }

                        if (action == 4)
                        {
                            Packages[num2222].TargetStpt = (byte)j;
                        }

                        if (action == 6 | action >= 9)
                        {
                            Packages[num2222].TargetStpt = (byte)j;
                            break;
                        }
                    }

                    // With no push point found and a target after steerpoint 3, the steerpoint
                    // before the target is used as the push point.
                    if (Packages[num2222].PushStpt == 0 && Packages[num2222].TargetStpt > 3)
                    {
                        Packages[num2222].PushStpt = (byte)(Packages[num2222].TargetStpt - 1);
                    }

                    num2222++;
                }
            }
            catch (Exception ex)
            {
                setup.WellaVo.LogException(ex, "FillPackages");
            }
        }


        /// <summary>
        /// Resolves a flight's first vehicle type to its vehicle-data index through the class and
        /// unit tables, or returns -1 on a bad input or a lookup failure.
        /// </summary>
        public int GetFlightVehId(int FlightNr)
        {
            if (FlightNr == -1)
            {
                return -1;
            }


            int result;
            try
            {
                // Flight entity types are offset by 100 from class-table indices.
                int dataType = classTableEntries[FlightTable[FlightNr].entityType - 100].dataType;
                int dataType2 = classTableEntries[UnitDataEntries[dataType].VehicleType[0]].dataType;
                result = dataType2;
            }
            catch (Exception ex)
            {
                setup.Globals.vaProxy.WriteToLog($@"An error has occurred with reading GetFlightVehId: {ex}", "orange");
                setup.PluginSounds.PlayUiSound(PluginSounds.UiSound.Error);
                result = -1;
            }

            return result;
        }


        /// <summary>
        /// Matches "F-16" anywhere in the cleaned vehicle name, so variant names also count.
        /// </summary>
        public bool IsF16(int vhlNr)
        {
            if (vhlNr == -1)
            {
                return false;
            }

            var fixName = L.FixName(new string(VehicleDataEntries[vhlNr].Name));
            var left = "F-16";
            int num = Strings.InStr(fixName, left) != 0 ? 1 : 0;
            return num != 0;
        }


        private void InitAircraft()
        {
            // Each aircraft gets room for 32 loadout entries.
            Aircraft = new AC[m_NrOfAc];
            for (int i = 0; i < Aircraft.Length; i++)
            {
                Aircraft[i].LoadoutTable = new Loadout[32];
            }
        }
    }
}
