using BridaVex.setup;
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using DatabaseStructs;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BridaVex.BmsFile.BMSUtils
{
    public partial class MyCamp
    {
        public bool ReadWeather()
        {
            string FilePath = Path.GetDirectoryName(SaveFile);
            WeatherFile = FilePath + @"\" + System.IO.Path.GetFileNameWithoutExtension(SaveFile) + ".twx";
            bool retval = false;
            tblWeather = new F4Structs.Weather[4];
             
            try
            {

                FileStream fs = new FileStream(WeatherFile, FileMode.Open, FileAccess.Read);
                // The buffer is one byte longer than the file, and only fs.Length bytes are read
                // into it. Every field below is read at a running offset, so any change to a
                // field's presence or width shifts every later read.
                byte[] TWX = new byte[checked((int)fs.Length + 1)];
                int ResetIndex = 0;

                fs.Read(TWX, 0, (int)fs.Length);
            fs.Close();
                fs.Dispose();
                int FileVersion = 0;

                // The leading int's meaning depends on the build. Newer saves store the
                // weather-file version there; older ones store nLastConditionCheck. FileVersion
                // stays 0 for older builds, and the later version tests rely on that.
                if (MinorPart >= 34 & Build > 18000)
                {
                    BasicWeather.campFileWeatherInfoFileVersion = BitConverter.ToInt32(TWX, ResetIndex);
                    FileVersion = BasicWeather.campFileWeatherInfoFileVersion;
                    ResetIndex += 4;
                }
                else
                {
                    BasicWeather.nLastConditionCheck = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;

                }

                if (MinorPart >= 35 & Build > 20383)
                {
                    // The year, month and day fields exist only when both the build and the stored
                    // file version are new enough. The other 12-byte paths skip them.
                    if (BasicWeather.campFileWeatherInfoFileVersion >= 4)
                    {
                        BasicWeather.nYear = BitConverter.ToInt32(TWX, ResetIndex);
                        ResetIndex += 4;
                        BasicWeather.nMonth = BitConverter.ToInt32(TWX, ResetIndex);
                        ResetIndex += 4;
                        BasicWeather.nDay = BitConverter.ToInt32(TWX, ResetIndex);
                        ResetIndex += 4;
                    }
                }

                // From file version 6 on, this field is read as unsigned and cast back to int.
                // Values above int.MaxValue therefore become negative.
                if (FileVersion < 6)
                {
                    BasicWeather.nLastCheck = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                }
                else
                {
                    BasicWeather.nLastCheck = (int)BitConverter.ToUInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                }
                BasicWeather.BasicOldCondition = BitConverter.ToInt32(TWX, ResetIndex);
                tblWeather[0].Type = BasicWeather.BasicOldCondition;
                ResetIndex += 4;
                BasicWeather.BasicCondition = BitConverter.ToInt32(TWX, ResetIndex);
                ResetIndex += 4;
                BasicWeather.BasicConditionCounter = BitConverter.ToInt32(TWX, ResetIndex);

                ResetIndex += 4;

                BasicWeather.CurCondition = BitConverter.ToInt32(TWX, ResetIndex);
                ResetIndex += 4;

                BasicWeather.conditionChangeInterval = BitConverter.ToInt32(TWX, ResetIndex);

                ResetIndex += 4;
                // Here the running offset is discarded and replaced by a fixed offset chosen by
                // build and file version. The bytes between the condition fields and Model are
                // never parsed, so a new layout needs its own offset here.
                if (MinorPart >= 35 & Build > 20383)
                {
                    if (FileVersion < 4)
                    {
                        ResetIndex = 216;
                    }
                    else if (FileVersion >= 7)
                        ResetIndex = 236;
                    else
                        ResetIndex = 228;
                }
                else if (MinorPart >= 34 & Build > 19000)
                    ResetIndex = 216;
                else if (MinorPart >= 34 & Build > 18000)
                    ResetIndex = 212;
                else
                    ResetIndex = 204;



                BasicWeather.Model = BitConverter.ToInt32(TWX, ResetIndex);
                ResetIndex += 4;

                if (Build > 13000)
                {
                    BasicWeather.MapUpdates = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                }

                BasicWeather.MinInterval = BitConverter.ToInt32(TWX, ResetIndex);
                ResetIndex += 4;

                BasicWeather.MaxInterval = BitConverter.ToInt32(TWX, ResetIndex);
                ResetIndex += 4;

                BasicWeather.WxProbSunny = BitConverter.ToSingle(TWX, ResetIndex);
                ResetIndex += 4;

                BasicWeather.WxProbFair = BitConverter.ToSingle(TWX, ResetIndex);
                ResetIndex += 4;

                BasicWeather.WxProbPoor = BitConverter.ToSingle(TWX, ResetIndex);
                ResetIndex += 4;

                BasicWeather.WxProbInclement = BitConverter.ToSingle(TWX, ResetIndex);
                ResetIndex += 4;

                BasicWeather.ShiftTime = new long[checked(MAXUSERSHIFT + 1)];
                BasicWeather.ShiftType = new long[checked(MAXUSERSHIFT + 1)];

                // This reads MAXUSERSHIFT - 1 time/type pairs, though both arrays hold
                // MAXUSERSHIFT + 1 entries. The trailing slots stay 0, and GetTrend only looks at
                // indices 0 to 4.
                int loopTo = checked(MAXUSERSHIFT - 2);
                for (int I = 0, loopTo1 = loopTo; I <= loopTo1; I++)
                {
                    BasicWeather.ShiftTime[I] = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                    BasicWeather.ShiftType[I] = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                }

                BasicWeather.m_Wind_Heading_Model = BitConverter.ToInt32(TWX, ResetIndex);
                ResetIndex += 4;
                BasicWeather.m_Wind_Heading = BitConverter.ToInt32(TWX, ResetIndex);
                ResetIndex += 4;
                tblWeather[0].WindDir = BasicWeather.m_Wind_Heading;
                tblWeather[1].WindDir = BasicWeather.m_Wind_Heading;
                tblWeather[2].WindDir = BasicWeather.m_Wind_Heading;
                tblWeather[3].WindDir = BasicWeather.m_Wind_Heading;
                // A stored heading of 0 is reported as 360, so a wind from north never shows as
                // 000.
                if (tblWeather[0].WindDir == 0L)
                {
                    tblWeather[0].WindDir = 360L;
                    tblWeather[1].WindDir = 360L;
                    tblWeather[2].WindDir = 360L;
                    tblWeather[3].WindDir = 360L;
                }

                // The map wind fields are present only in builds between 13000 and 18000. Reading
                // them outside that range would shift every later field by 8 bytes.
                if (Build > 13000 & Build < 18000)
                {
                    BasicWeather.m_Map_Wind_Heading = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                    BasicWeather.m_Map_Wind_Speed = BitConverter.ToSingle(TWX, ResetIndex);
                    ResetIndex += 4;
                }

                // Each of the four weather types stores three wind speeds, plus four burst fields
                // when Build is above 1300.
                int I1 = 0;
                do
                {
                    tblWeather[I1].WindMaxSpdNight = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                    tblWeather[I1].WindMaxSpdDawn = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                    tblWeather[I1].WindMaxSpdDay = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                    if (Build > 1300)
                    {
                        tblWeather[I1].BurstInterval = BitConverter.ToInt32(TWX, ResetIndex);

                        ResetIndex += 4;
                        tblWeather[I1].BurstDuration = BitConverter.ToInt32(TWX, ResetIndex);

                        ResetIndex += 4;
                        tblWeather[I1].BurstSpeed = BitConverter.ToInt32(TWX, ResetIndex);

                        ResetIndex += 4;
                        tblWeather[I1].BurstDirection = BitConverter.ToInt32(TWX, ResetIndex);

                        ResetIndex += 4;
                    }

                    I1 = checked(I1 + 1);
                }
                while (!(I1 > 3));
                // The array holds seven entries, but the loop fills only indices 0 to 5.
                BasicWeather.WthTurbu = new F4Structs.TurbuUpdate[7];

                int I2 = 0;
                do
                {
                    BasicWeather.WthTurbu[I2].RotXWind = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                    BasicWeather.WthTurbu[I2].RotYWind = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                    BasicWeather.WthTurbu[I2].RotZWind = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                    BasicWeather.WthTurbu[I2].RotXRot = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                    BasicWeather.WthTurbu[I2].RotYRot = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                    BasicWeather.WthTurbu[I2].RotZRot = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                    // From file version 5 on, each turbulence entry carries one more int. It is
                    // skipped, not stored.
                    if (!(BasicWeather.campFileWeatherInfoFileVersion < 5))
                    {
                        ResetIndex += 4;
                    }

                    I2 = checked(I2 + 1);
                }
                while (!(I2 > 5));
                BasicWeather.m_MechLayer = BitConverter.ToInt32(TWX, ResetIndex);
                ResetIndex += 4;

                BasicWeather.m_HeatLayer = BitConverter.ToInt32(TWX, ResetIndex);
                ResetIndex += 4;

                BasicWeather.m_Occurence = BitConverter.ToInt32(TWX, ResetIndex);
                ResetIndex += 4;

                BasicWeather.m_Duration = BitConverter.ToInt32(TWX, ResetIndex);
                ResetIndex += 4;

                int I3 = 0;
                do
                {
                    tblWeather[I3].FogStart = BitConverter.ToSingle(TWX, ResetIndex);
                    ResetIndex += 4;
                    I3 = checked(I3 + 1);
                }
                while (!(I3 > 3));

                int I4 = 0;
                do
                {
                    tblWeather[I4].FogEnd = BitConverter.ToSingle(TWX, ResetIndex);
                    ResetIndex += 4;
                    I4 = checked(I4 + 1);
                }
                while (!(I4 > 3));

                if (Build > 13000)
                {
                    int I7 = 0;
                    do
                    {
                        tblWeather[I7].StratusLayer = BitConverter.ToInt32(TWX, ResetIndex);
                        ResetIndex += 4;
                        I7 = checked(I7 + 1);
                    }
                    while (!(I7 > 3));

                    if (Build < 18000)
                    {
                        int I9 = 0;
                        do
                        {
                            tblWeather[I9].StratusThick = BitConverter.ToInt32(TWX, ResetIndex);
                            ResetIndex += 4;
                            I9 = checked(I9 + 1);
                        }
                        while (!(I9 > 3));
                    }

                    int I10 = 0;
                    do
                    {
                        tblWeather[I10].CumulusLayer = BitConverter.ToInt32(TWX, ResetIndex);
                        ResetIndex += 4;
                        I10 = checked(I10 + 1);
                    }
                    while (!(I10 > 3));

                    int I11 = 0;
                    do
                    {
                        tblWeather[I11].Contrail = BitConverter.ToInt32(TWX, ResetIndex);
                        ResetIndex += 4;
                        I11 = checked(I11 + 1);
                    }
                    while (!(I11 > 3));

                    // Before file version 7 there is no fog-layer block in the file, so FogLayerZ
                    // takes the cumulus layer value and nothing is read.
                    if (Build > 24791)
                    {
                        if (FileVersion < 7)
                        {
                            int I14 = 0;
                            do
                            {
                                tblWeather[I14].FogLayerZ = tblWeather[I14].CumulusLayer;
                                I14 = checked(I14 + 1);
                            }
                            while (!(I14 > 3));




                        }
                        else
                        {
                            int I16 = 0;
                            do
                            {
                                tblWeather[I16].FogLayerZ = BitConverter.ToInt32(TWX, ResetIndex);
                                ResetIndex += 4;
                                I16 = checked(I16 + 1);
                            }
                            while (!(I16 > 3));

                        }
                    }

                    // Cumulus density and size are read only in the Build > 13000 branch, after
                    // all the per-type cloud arrays.
                    BasicWeather.m_CumulusDensity = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                    BasicWeather.m_CumulusSize = BitConverter.ToSingle(TWX, ResetIndex);
                    ResetIndex += 4;
                }

                int I17 = 0;
                do
                {
                    tblWeather[I17].TempNight = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                    tblWeather[I17].TempDawn = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                    tblWeather[I17].TempDay = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                    I17 = checked(I17 + 1);
                }
                while (!(I17 > 3));

                int I18 = 0;
                do
                {
                    tblWeather[I18].QnhNight = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                    tblWeather[I18].QnhDawn = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                    tblWeather[I18].QnhDay = BitConverter.ToInt32(TWX, ResetIndex);
                    ResetIndex += 4;
                    I18 = checked(I18 + 1);
                }
                while (!(I18 > 3));

                // Dew point is not stored in the file. It is estimated from each type's
                // visibility, so the fog arrays must be loaded before this loop.
                int I19 = 0;
                do
                {
                    tblWeather[I19].DpNight = GetDPOld(I19, (int)tblWeather[I19].TempNight);
                    tblWeather[I19].DpDawn = GetDPOld(I19, (int)tblWeather[I19].TempDawn);
                    tblWeather[I19].DpDay = GetDPOld(I19, (int)tblWeather[I19].TempDay);
                    I19 = checked(I19 + 1);
                }
                while (!(I19 > 3));

                // Humidity drops 5 points per degree of dew-point spread. For example, temp 20 and
                // dew point 17 give 100 - 3 * 5 = 85.
                int I20 = 0;
                do
                {
                    tblWeather[I20].HumidityNight = checked(100L - checked(tblWeather[I20].TempNight - tblWeather[I20].DpNight) * 5L);
                    tblWeather[I20].HumidityDawn = checked(100L - checked(tblWeather[I20].TempDawn - tblWeather[I20].DpDawn) * 5L);
                    tblWeather[I20].HumidityDay = checked(100L - checked(tblWeather[I20].TempDay - tblWeather[I20].DpDay) * 5L);
                    I20 = checked(I20 + 1);
                }
                while (!(I20 > 3));
                retval = true;
            }
            catch (Exception ex)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                Exception er = ex;
                retval = false;
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }

            return retval;
        }
        /// <summary>
        /// Picks the weather type from entry 0's CloudType, clamped to the range 0 to 3.
        /// </summary>
        private int CurrentWthType()
        {
            int CurrentWthType;
            CurrentWthType = tblWeather[0].CloudType;
            if (CurrentWthType < 0)
                CurrentWthType = 0;
            if (CurrentWthType > 3)
                CurrentWthType = 3;
            return CurrentWthType;
        }

        /// <summary>
        /// Maps visibility to a dew-point depression. Visibility is in feet and is turned into
        /// metres here. The depression grows by about 1 degree per 2000 m, then by 1 per 1000 m
        /// above 11000 m, and is capped at 10.
        /// </summary>
        public int GetDPOld(int Type, int Temp)
        {
            // The sum and difference of FogStart cancel out, so this is FogEnd rounded.
            int VisMiles = (int)Math.Round(tblWeather[Type].FogEnd - tblWeather[Type].FogStart + tblWeather[Type].FogStart);
            int DisplayInM = (int)Math.Round(VisMiles / P.FEET_PER_METER);
            DisplayInM = (int)Math.Round(VisMiles / P.FEET_PER_METER);
            if (DisplayInM < 500)
            {
                return Temp;
            }

            else if (DisplayInM > 500 && DisplayInM < 1000)
            {
                return Temp;
            }

            else if (DisplayInM > 1000 && DisplayInM < 2000)
            {
                return Temp - 1;
            }

            else if (DisplayInM > 2000 && DisplayInM < 3000)
            {
                return Temp - 1;
            }

            else if (DisplayInM > 3000 && DisplayInM < 4000)
            {
                return Temp - 2;
            }

            else if (DisplayInM > 4000 && DisplayInM < 5000)
            {
                return Temp - 2;
            }

            else if (DisplayInM > 5000 && DisplayInM < 6000)
            {
                return Temp - 3;
            }

            else if (DisplayInM > 6000 && DisplayInM < 7000)
            {
                return Temp - 3;
            }

            else if (DisplayInM > 7000 && DisplayInM < 8000)
            {
                return Temp - 4;
            }

            else if (DisplayInM > 8000 && DisplayInM < 9000)
            {
                return Temp - 4;
            }

            else if (DisplayInM > 9000 && DisplayInM < 10000)
            {
                return Temp - 5;
            }

            else if (DisplayInM > 10000 && DisplayInM < 11000)
            {
                return Temp - 5;
            }

            else if (DisplayInM > 11000 && DisplayInM < 12000)
            {
                return Temp - 6;
            }

            else if (DisplayInM > 12000 && DisplayInM < 13000)
            {
                return Temp - 7;
            }

            else if (DisplayInM > 13000 && DisplayInM < 14000)
            {
                return Temp - 8;
            }

            else if (DisplayInM > 14000 && DisplayInM < 15000)
            {
                return Temp - 9;
            }

            else if (DisplayInM > 15000)
            {
                return Temp - 10;
            }

            else
            {
                // Exact range bounds land here and take the step of the range they start.
                int spread = DisplayInM >= 11000 ? DisplayInM / 1000 - 5 : (DisplayInM / 1000 + 1) / 2;
                return Temp - spread;
            }
        }

        /// <summary>
        /// Builds two lines for the selected flight's first waypoint. The first holds the station,
        /// ATIS letter, time, wind and either clouds or the colour code. The second holds
        /// temperature, pressure and the trend.
        /// </summary>
        public List<string> GenerateAtis()
        {
            Flight Fl = FlightTable[SelFlightNr];

            Waypoint WP = Fl.waypoints[0];
            // The +0.5 moves the point to the centre of the grid cell before it is scaled from km
            // to feet for the terrain lookup.
            var tempLoc = new PointF(checked(WP.GridX + 0.5f) * P.KM_TO_FT, checked(WP.GridY + 0.5f) * P.KM_TO_FT);

            int wthType = CurrentWthType();

            uint Day;
            // The report time is set back from the waypoint's departure time by 31 campaign
            // minutes.
            if (FlightTable != null)
                Day = (uint)((long)WP.Depart - 31L * L.CampaignMinutes);
            else
                Day = CampaignTable[0].CurrentTime;


            string AtisLetter = AtisNr(AtisTime(Day));
            string AtisTime_Renamed = AtisTime(Day).ToString() + (MinorPart >= 35 & Build >= 20383 ? "Z " : "LT ");
            int DayCycle = TimeOfDayGeneral(Day);
            string Service = setup.Globals.DataCard.AirBasePanel.ARR.Name;
            int PhDeg = Convert.ToInt32(CurrentWindDir(wthType));
            int PRwy = Convert.ToInt32(PreferedRwy(PhDeg));
            string RVR = "????";
            string WindShear = "";
            string Wind;
            string Temperature;

            int pSpd;
            int Temp;
            int QNH;
            if (DayCycle == L.TOD_NIGHT)
            {
                pSpd = (int)(tblWeather[wthType].WindMaxSpdNight);
                Temp = (int)(tblWeather[wthType].TempNight);
                QNH = (int)(tblWeather[wthType].QnhNight);
            }

            else if (DayCycle == L.TOD_DAWNDUSK)
            {
                pSpd = (int)(tblWeather[wthType].WindMaxSpdDawn);
                Temp = (int)(tblWeather[wthType].TempDawn);
                QNH = (int)(tblWeather[wthType].QnhDawn);
            }

            else
            {
                pSpd = (int)(tblWeather[wthType].WindMaxSpdDay);
                Temp = (int)(tblWeather[wthType].TempDay);
                QNH = (int)(tblWeather[wthType].QnhDay);
            }

            // Speeds under 4 knots are reported as variable at 3 knots, not as a direction.
            if (pSpd >= 4)
                Wind = string.Format("{0}/{1}KT ", PhDeg, pSpd);
            else
                Wind = "VRB03KT ";

            int cumulo_height = GetCumulusHeight(wthType, tempLoc);
            // Cloud heights below 3000 are rounded to the nearest 100, others to the nearest 1000.
            // For example, 2740 becomes 2700 and 4600 becomes 5000.
            if (cumulo_height < 3000)
                cumulo_height = checked((int)Math.Round(Math.Round(cumulo_height / 100d) * 100d));
            else
                cumulo_height = checked((int)Math.Round(Math.Round(cumulo_height / 1000d) * 1000d));
            string sCloud = blnVersion ? CreateCloudOld(wthType, cumulo_height) : CreateCloudAF(tblWeather[wthType].FogEnd);
            // Visibility is left out when the cloud group is CAVOK, because CAVOK already implies
            // it.
            string visib = sCloud != "CAVOK " ? VisibilityOld(wthType) : "";
            string Prec = blnVersion ? PrecipitationOld(wthType, Temp) : "";
            int Dp = GetDPOld(wthType, Temp);
            Temperature = string.Format("{0}/{1} ", Temp, Dp);
            // Metric output gives QNH in hPa. Otherwise it is converted to inches of mercury and
            // written without the decimal point, so 1013 * 0.02953 = 29.91 becomes A2991.
            string qnh = blnKmSm ? string.Format("Q{0} ", QNH) : string.Format("A{0} ", Math.Round((double)(QNH * 0.02953f), 2) * 100.0d);
            int fogend = MinorPart >= 34 & Build > 17665 & BasicWeather.Model != 3L ? checked((int)Math.Round(tblWeather[wthType].FogEnd)) : checked((int)Math.Round(tblWeather[wthType].FogEnd));
            string FlightRule = MilColCode(fogend, cumulo_height);
            // wthType is passed by ref as Tr, so GetTrend may overwrite it with the trend type.
            // Nothing after this call reads it.
            string line = GetTrend(wthType, WP.Depart, DayCycle, ref wthType, tempLoc);

            // ATIS mode shows visibility and cloud groups. The other mode shows the colour code in
            // their place.
            string metar = blnAtis ? Service + AtisLetter + AtisTime_Renamed + RVR + WindShear + Wind + visib + Prec + sCloud : Service + AtisLetter + AtisTime_Renamed + RVR + WindShear + Wind + FlightRule + Prec;
            string metar2 = Temperature + qnh + " " + line;
            return new List<string>() { metar, metar2 };
        }
        /// <summary>
        /// Converts a heading in degrees to a two-digit runway number, rounding half up. For
        /// example, 247 gives 24.7, x = 24, plus 1 for the 7, so "25". Headings under 5 give "36".
        /// </summary>
        private string GetRwyName(int Hed)
        {
            string displayWindDir = "";
            float getWindDir = (float)(Hed / 10d);
            int roundUpToOne = Hed % 10;
            int x = checked((int)(Math.Round(getWindDir - roundUpToOne / 10d)));
            if (roundUpToOne >= 5)
                x += 1;
            if (getWindDir >= 0.5f && getWindDir < 10f)
            {
                return "0" + Conversion.Int(x);
            }
            else if (getWindDir >= 0.5f && getWindDir <= 35.5f)
            {
                return Conversion.Int(x).ToString();
            }
            else
            {
                return "36";
            }
        }
        /// <summary>
        /// Returns the index (0 to 3) of the runway course closest to the wind direction, as a
        /// string. Runways 3 and 4 with course 0 count as absent and score 180, so they only win if
        /// every other score is worse.
        /// </summary>
        private string PreferedRwy(float WindDir)
        {
            int AirBaseIndex = GetAirportRow(intSelApt);
            int R1 = checked((int)Math.Round((double)AirportTable[AirBaseIndex].runway[0].coarse));
            int R2 = checked((int)Math.Round((double)AirportTable[AirBaseIndex].runway[1].coarse));
            int R3 = checked((int)Math.Round((double)AirportTable[AirBaseIndex].runway[2].coarse));
            int R4 = checked((int)Math.Round((double)AirportTable[AirBaseIndex].runway[3].coarse));
            ;
            float a;
            float b = 0f;
            float c;
            float d;
            // Winds between 270 and 360, and between 0 and 90, get special handling so that
            // courses across north are measured the short way round.
            if (WindDir <= 360f && WindDir >= 270f)
            {
                if (R1 < 90)
                    a = (float)(360.0 - WindDir + R1);
                else if (R1 > 270)
                    a = Math.Abs(R1 - WindDir);
                else
                    a = Math.Abs(R1 - WindDir);

                if (R2 < 90)
                    b = (float)(360.0 - WindDir + R2);
                else if (R2 > 270)
                    b = Math.Abs(R2 - WindDir);
                else
                    b = Math.Abs(R2 - WindDir);

                if (R3 == 0)
                    c = 180f;
                else if (R3 > 0 && R3 < 90)
                    c = (float)(360.0 - WindDir + R3);
                else if (R3 > 270)
                    c = Math.Abs(R3 - WindDir);
                else
                    c = Math.Abs(R3 - WindDir);

                if (R4 == 0)
                    d = 180f;
                else if (R4 > 0 && R4 < 90)
                    d = (float)(360.0 - WindDir + R4);
                else if (R4 > 270)
                    d = Math.Abs(R4 - WindDir);
                else
                    d = Math.Abs(R4 - WindDir);
            }
            else if (WindDir > 0f && WindDir <= 90f)
            {
                if (R1 <= 270)
                    a = Math.Abs(R1 - WindDir);
                else
                    a = (float)(360 - R1) + checked(WindDir);
                if (R2 <= 270)
                    b = Math.Abs(R2 - WindDir);
                else
                    b = (float)(360 - R2) + checked(WindDir);
                if (R3 == 0)
                    c = 180f;
                else if (R3 <= 270)
                    c = Math.Abs(R3 - WindDir);
                else
                    c = (float)(360 - R3) + checked(WindDir);
                if (R4 == 0)
                    d = 180f;
                else if (R4 != 0 & R4 <= 270)
                    d = Math.Abs(R4 - WindDir);
                else
                    d = (float)(360 - R4) + checked(WindDir);

                if (R4 == 0)
                    d = 180f;
                else if (R4 > 0 && R4 < 90)
                    d = Math.Abs(R4 - WindDir);
                else if (R4 > 270)
                    d = (float)(360 - R4) + checked(WindDir);
                else
                    d = Math.Abs(R4 - WindDir);
            }
            else
            {
                a = Math.Abs(R1 - WindDir);
                b = Math.Abs(R2 - WindDir);
                c = R3 != 0 ? Math.Abs(R3 - WindDir) : 180f;
                d = R4 != 0 ? Math.Abs(R4 - WindDir) : 180f;
            }

            // This nested ternary picks the smallest of a, b, c and d. On a tie the later runway
            // wins, because each test is a strict less-than.
            int min = a < b ? a < c ? a < d ? 0 : 3 : c < d ? 2 : 3 : b < c ? b < d ? 1 : 3 : c < d ? 2 : 3;
            return Conversions.ToString(min);
        }
        /// <summary>
        /// Pads the direction to three digits, so 5 becomes "005" and 45 becomes "045". A direction
        /// of 0 becomes "360".
        /// </summary>
        private string CurrentWindDir(int Type)
        {
            string curWind = Conversions.ToString(tblWeather[Type].WindDir);
            if (Conversions.ToDouble(curWind) < 100.0)
                curWind = Conversions.ToDouble(curWind) == 0.0 ? Conversions.ToString(360) : Conversions.ToDouble(curWind) < 10.0 ? "00" + curWind : "0" + curWind;
            return curWind;
        }

        /// <summary>
        /// Folds the time into one campaign day and then sorts it into a period. It is night before
        /// sunup, dawn for two hours after sunup, and day until two hours before sundown. From
        /// there it is dusk until sundown, then night again.
        /// </summary>
        private int TimeOfDayGeneral(ulong time)
        {
            time = Convert.ToUInt64(decimal.Remainder(new decimal(time), new decimal(checked(L.CampaignDay))));
            if (decimal.Compare(new decimal(time), new decimal(checked(L.TOD_SUNUP * L.CampaignMinutes))) < 0)
                return L.TOD_NIGHT;
            if (decimal.Compare(new decimal(time), new decimal(checked(checked(L.TOD_SUNUP * L.CampaignMinutes) + checked(120 * L.CampaignMinutes)))) < 0)
                return L.TOD_DAWNDUSK;
            return decimal.Compare(new decimal(time), new decimal(checked(checked(L.TOD_SUNDOWN * L.CampaignMinutes) - checked(120 * L.CampaignMinutes)))) < 0 ? L.TOD_DAY : decimal.Compare(new decimal(time), new decimal(checked(L.TOD_SUNDOWN * L.CampaignMinutes))) < 0 ? L.TOD_DAWNDUSK : L.TOD_NIGHT;
        }
        /// <summary>
        /// Gives the time as day + hour + minute, snapped to half-hourly issue slots. Minutes from
        /// 25 up give :25. Earlier minutes give :55 of the previous hour, so 14:10 becomes 1355.
        /// </summary>
        private string AtisTime(uint Time)
        {
            string reg = L.GetTimeDay(Time);

            string Category = SH.FirstWordCsv(reg);
            reg = SH.CutFirstWordCsv(reg);
            string Hours = Strings.Mid(reg, 1, 2);
            string Minutes = Strings.Mid(reg, 4, 2);
            int iCategory = 0;
            if(Versioned.IsNumeric(Category))
            {
                iCategory = Conversions.ToInteger(Category);
            }
            else
            {
                Category = "01";
            }
            // The day is always taken from iCategory. A non-numeric day field therefore yields
            // "00"; the "01" set above is overwritten.
            Category = iCategory < 10 ? "0" + Conversions.ToString(iCategory) : Conversions.ToString(iCategory);
            if (Conversions.ToDouble(Minutes) < 25)
            {
                Minutes = "55";
                Hours = Conversions.ToString(Conversions.ToDouble(Hours) - 1d);
                if (Conversions.ToDouble(Hours) < 0)
                {
                    Hours = "23";
                    iCategory = iCategory - 1;
                    Category = iCategory < 10 ? "0" + Conversions.ToString(iCategory) : Conversions.ToString(iCategory);
                }
                if (Conversions.ToDouble(Hours) < 10)
                {
                    Hours = "0" + Hours;
                }
            }
            else
            {
                Minutes = "25";
            }

            string retval = Category.ToString() + Hours.ToString() + Minutes.ToString();
            return retval;
        }
        /// <summary>
        /// Looks for the first of the first five weather shifts that falls within the next two
        /// campaign hours. When the shift type equals Tr, or no shift is found, the result is
        /// "NOSIG " if Tr is 1 and empty otherwise. A found trend is valid for one campaign hour,
        /// and Tr is set to its type.
        /// </summary>
        private string GetTrend(int W_Type, long Time, int Day, ref int Tr, PointF Loc)
        {
            // When no shift matches, TrType stays 3 and ind stays 0, and case 0 then returns
            // early.
            int TrType = 3;
            int ind = 0;
            string Cloud = "";
            string Precip = "";
            if (BasicWeather.ShiftTime[0] > Time & BasicWeather.ShiftTime[0] < checked(Time + L.CampaignHours * 2))
            {
                ind = 1;
                TrType = checked((int)BasicWeather.ShiftType[0]);
            }
            else if (BasicWeather.ShiftTime[1] > Time & BasicWeather.ShiftTime[1] < checked(Time + L.CampaignHours * 2))
            {
                ind = 2;
                TrType = checked((int)BasicWeather.ShiftType[1]);
            }
            else if (BasicWeather.ShiftTime[2] > Time & BasicWeather.ShiftTime[2] < checked(Time + L.CampaignHours * 2))
            {
                ind = 3;
                TrType = checked((int)BasicWeather.ShiftType[2]);
            }
            else if (BasicWeather.ShiftTime[3] > Time & BasicWeather.ShiftTime[3] < checked(Time + L.CampaignHours * 2))
            {
                ind = 4;
                TrType = checked((int)BasicWeather.ShiftType[3]);
            }
            else if (BasicWeather.ShiftTime[4] > Time & BasicWeather.ShiftTime[4] < checked(Time + L.CampaignHours * 2))
            {
                ind = 5;
                TrType = checked((int)BasicWeather.ShiftType[4]);
            }

            if (TrType == W_Type)
            {
                if (Tr == 1)
                    return "NOSIG ";
                else
                    return "";
            }

            int trendTime = 0;
            switch (ind)
            {
                case 0:
                    {
                        if (Tr == 1)
                        {
                            return "NOSIG ";
                        }

                        return "";
                    }

                case 1:
                    {
                        trendTime = checked((int)BasicWeather.ShiftTime[0]);
                        break;
                    }

                case 2:
                    {
                        trendTime = checked((int)BasicWeather.ShiftTime[1]);
                        break;
                    }

                case 3:
                    {
                        trendTime = checked((int)BasicWeather.ShiftTime[2]);
                        break;
                    }

                case 4:
                    {
                        trendTime = checked((int)BasicWeather.ShiftTime[3]);
                        break;
                    }

                case 5:
                    {
                        trendTime = checked((int)BasicWeather.ShiftTime[4]);
                        break;
                    }
            }

            string beginTime = TafTime(checked((uint)trendTime));
            trendTime = checked(trendTime + L.CampaignHours);
            string endTime = TafTime(checked((uint)trendTime));
            // This height is measured above the terrain at the waypoint, and it is rounded the
            // same way as in GenerateAtis.
            int cumulo_height = GetCumulusHeightOld(TrType, Loc);
            if (cumulo_height < 3000)
            {
                cumulo_height = checked((int)Math.Round(cumulo_height / 100d));
                cumulo_height = checked(cumulo_height * 100);
            }
            else if (cumulo_height >= 3000)
            {
                cumulo_height = checked((int)Math.Round(cumulo_height / 1000d));
                cumulo_height = checked(cumulo_height * 1000);
            }

            // The day period picks which temperature decides rain or snow: 1 for night, 2 for
            // dawn, 3 for day.
            switch (Day)
            {
                case 1:
                    {
                        if (blnVersion)
                        {
                            Cloud = CreateCloudOld(TrType, cumulo_height);
                            Precip = PrecipitationOld(TrType, (int)tblWeather[TrType].TempNight);
                        }
                        else
                        {
                            Cloud = CreateCloudAF(tblWeather[TrType].FogEnd);
                        }

                        break;
                    }

                case 2:
                    {
                        if (blnVersion)
                        {
                            Cloud = CreateCloudOld(TrType, cumulo_height);
                            Precip = PrecipitationOld(TrType, (int)tblWeather[TrType].TempDawn);
                        }
                        else
                        {
                            Cloud = CreateCloudAF(tblWeather[TrType].FogEnd);
                        }

                        break;
                    }

                case 3:
                    {
                        if (blnVersion)
                        {
                            Cloud = CreateCloudOld(TrType, cumulo_height);
                            Precip = PrecipitationOld(TrType, (int)tblWeather[TrType].TempDay);
                        }
                        else
                        {
                            Cloud = CreateCloudAF(tblWeather[TrType].FogEnd);
                        }

                        break;
                    }
            }

            string visib = Operators.CompareString(Cloud, "CAVOK ", false) != 0 ? VisibilityOld(TrType) : "";
            Tr = TrType;
            int fogend = 0;
            if (MinorPart >= 34 & Build > 17665)
            {
                if (BasicWeather.Model == 3L)
                {
                    fogend = checked((int)Math.Round(tblWeather[TrType].FogEnd - tblWeather[TrType].FogStart + tblWeather[TrType].FogStart));
                }
                else if (BasicWeather.Model == 2L)
                {
                    fogend = checked((int)Math.Round(tblWeather[TrType].FogEnd - tblWeather[TrType].FogStart + tblWeather[TrType].FogStart));
                }
                else if (BasicWeather.Model == 1L)
                {
                    fogend = checked((int)Math.Round(tblWeather[TrType].FogEnd - tblWeather[TrType].FogStart + tblWeather[TrType].FogStart));
                }
            }
            else
            {
                fogend = checked((int)Math.Round(tblWeather[TrType].FogEnd));
            }

            string FlightRule = MilColCode(fogend, cumulo_height);
            return !blnAtis ? "BCMG " + beginTime + "/" + endTime + " " + FlightRule + Precip : "BCMG " + beginTime + "/" + endTime + " " + visib + Precip + Cloud;
        }
        /// <summary>
        /// The per-type default heights apply only when Build is 13000 or lower. Later builds take
        /// the layer stored in the file. The result is relative to the terrain, so it can be
        /// negative.
        /// </summary>
        private int GetCumulusHeightOld(int Type, PointF Loc)
        {
            int CumulusHeight = 0;
            switch (Type)
            {
                case 0:
                    {
                        CumulusHeight = 10000;
                        break;
                    }

                case 1:
                    {
                        CumulusHeight = 8000;
                        break;
                    }

                case 2:
                    {
                        CumulusHeight = 7000;
                        break;
                    }

                case 3:
                    {
                        CumulusHeight = 1000;
                        break;
                    }

                case 4:
                    {
                        CumulusHeight = 1000;
                        break;
                    }
            }
            if (Build > 13000)
            {
                CumulusHeight = tblWeather[Type].CumulusLayer;
            }
            int terrain_height = checked((int)Math.Round(GetTerrainHeight(Loc.Y, Loc.X)));
            int finalheight = checked(CumulusHeight - terrain_height);
            return finalheight;
        }

        /// <summary>
        /// Like AtisTime but it gives day + hour only. The hour is moved back by one when the
        /// minutes are under 25.
        /// </summary>
        private string TafTime(uint Time)
        {
            string reg = L.GetTimeDay(Time);
            string Category = SH.FirstWordCsv(reg);
            reg = SH.CutFirstWordCsv(reg);
            string Hours = Strings.Mid(reg, 1, 2);
            string Minutes = Strings.Mid(reg, 4, 2);
            int iCategory = 0;
            if (Versioned.IsNumeric(Category))
            {
                iCategory = Conversions.ToInteger(Category);
            }
            else
            {
                Category = "01";
            }

            Category = iCategory < 10 ? "0" + Conversions.ToString(iCategory) : Conversions.ToString(iCategory);
            if (Conversions.ToDouble(Minutes) < 25.0)
            {
                Hours = Conversions.ToString(Conversions.ToDouble(Hours) - 1.0);
                if (Conversions.ToDouble(Hours) < 0.0)
                {
                    Hours = "23";
                    iCategory = iCategory - 1;
                    Category = iCategory < 10 ? "0" + Conversions.ToString(iCategory) : Conversions.ToString(iCategory);
                }
                if (Conversions.ToDouble(Hours) < 10.0)
                {
                    Hours = "0" + Hours;
                }
            }

            return Category + Hours;
        }
        /// <summary>
        /// Scores visibility (feet turned into metres) and cloud height each from 1 to 6 and keeps
        /// the lower score. For example, 6000 m (score 5) with cloud at 1000 (score 4) gives "GRN
        /// ". A result of 0 gives an empty string.
        /// </summary>
        private string MilColCode(float Vis, int CloudHeight)
        {
            string MilColCode;
            MilColCode = "";
            int VisMiles = checked((int)Math.Round((double)(Vis / P.FEET_PER_METER)));
            int sViz;
            if (VisMiles >= 8000)
            {
                sViz = 6;
            }
            else if (VisMiles < 8000 && VisMiles >= 5000)
            {
                sViz = 5;
            }
            else if (VisMiles < 5000 && VisMiles >= 3700)
            {
                sViz = 4;
            }
            else if (VisMiles < 3700 && VisMiles >= 1600)
            {
                sViz = 3;
            }
            else if (VisMiles < 1600 && VisMiles >= 800)
            {
                sViz = 2;
            }
            else if (VisMiles < 800)
            {
                sViz = 1;
            }
            else
            {
                sViz = 0;
            }

            int sCloud;

            if (CloudHeight >= 2500)
            {
                sCloud = 6;
            }
            else if (CloudHeight < 2500 && CloudHeight >= 1500)
            {
                sCloud = 5;
            }
            else if (CloudHeight < 1500 && CloudHeight >= 700)
            {
                sCloud = 4;
            }
            else if (CloudHeight < 700 && CloudHeight >= 300)
            {
                sCloud = 3;
            }
            else if (CloudHeight < 300 && CloudHeight >= 200)
            {
                sCloud = 2;
            }
            else if (CloudHeight < 200)
            {
                sCloud = 1;
            }
            else
            {
                sCloud = 0;
            }
            int a = sViz >= sCloud ? sCloud : sViz;
            switch (a)
            {
                case 1:
                    {
                        MilColCode = "RED ";
                        break;
                    }

                case 2:
                    {
                        MilColCode = "AMB ";
                        break;
                    }

                case 3:
                    {
                        MilColCode = "YLO ";
                        break;
                    }

                case 4:
                    {
                        MilColCode = "GRN ";
                        break;
                    }

                case 5:
                    {
                        MilColCode = "WHT ";
                        break;
                    }

                case 6:
                    {
                        MilColCode = "BLU ";
                        break;
                    }
            }
            return MilColCode;
        }
        /// <summary>
        /// Only weather types 3 and above precipitate. It is snow below 0 degrees and rain
        /// otherwise.
        /// </summary>
        private string PrecipitationOld(int Type, long Temp)
        {
            string precip = "";
            bool storm = Type >= 3;
            if(storm == true)
            {
                if (Temp < 0)
                {
                    return "SN ";
                }
                

                

                return "RA ";
            }
            

            return "";
        }
        private string VisibilityOld(int Type)
        {
            // metres is always false here, so every branch below returns statute miles via
            // MeterToSm.
            bool metres = false;
            // Visibility is turned from feet into metres and rounded to 100 m, with 100 m as the
            // minimum. Values from 3000 to 9999 are cut down to whole thousands, so 4700 becomes
            // 4000. Anything above 9999 is capped at 9999.
            int VisMiles = checked((int)Math.Round((double)(Math.Round(tblWeather[Type].FogEnd - tblWeather[Type].FogStart + tblWeather[Type].FogStart) / P.FEET_PER_METER)));
            VisMiles = checked((int)Math.Round(VisMiles / 100d));
            VisMiles = checked(VisMiles * 100);
            if (VisMiles < 100)
            {
                VisMiles = 100;
            }

            if (VisMiles >= 3000)
            {
                if (VisMiles >= 3000 & VisMiles <= 9999)
                {
                    float i = (float)(checked(VisMiles) / 1000d);
                    float decmil = i % 1;
                    VisMiles = checked((int)Math.Round(i - decmil));
                    VisMiles = checked(VisMiles * 1000);
                }
                else if (VisMiles > 9999)
                {
                    VisMiles = 9999;
                }
            }

            if (Type == 0)
            {
                if (VisMiles < 10000)
                {
                    if (metres)
                    {
                        return Conversions.ToString(VisMiles) + " ";
                    }
                    return MeterToSm(VisMiles) + "SM ";
                }
                return "";
            }

            // Visibility under 1000 m is tagged FG. From 1000 to 4999 m it is tagged HZ when night
            // humidity is under 80, and BR otherwise.
            if (VisMiles < 1000)
            {
                if (metres)
                {
                    return Conversions.ToString(VisMiles) + " FG ";
                }
                return MeterToSm(VisMiles) + "SM FG ";
            }

            if (VisMiles >= 1000 && VisMiles < 5000)
            {
                if (tblWeather[Type].HumidityNight < 80L)
                {
                    if (metres)
                    {
                        return Conversions.ToString(VisMiles) + " HZ ";
                    }
                    return MeterToSm(VisMiles) + "SM HZ ";
                }
                else if (metres)
                {
                    return Conversions.ToString(VisMiles) + " BR ";
                }
                return MeterToSm(VisMiles) + "SM BR ";
            }
            if (metres)
            {
                return Conversions.ToString(VisMiles) + " ";
            }
            return MeterToSm(VisMiles) + "SM ";
        }
    }
}
