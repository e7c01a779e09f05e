using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BridaVex.BmsFile.BMSUtils
{
    public partial class MyCamp
    {
        /// <summary>
        /// Decides whether a unit still has a live radar-carrying vehicle. Roster holds the
        /// per-slot alive bits, and CT is the unit's class table index. A classInfo_[3] of 1 takes
        /// the first path. Other values branch on the fixed unit name.
        /// </summary>
        private bool SamRadarAlive(int Roster, int CT)
        {
            // flag starts true, and every examined slot with a data index sets it false. It
            // therefore stays true only when every slot's dataType is -1, and the unit then counts
            // as alive. A matching live vehicle returns true at once instead.
            bool flag = true;
            int Nr1 = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.GetUnitNr(CT));
            string str1 = this.L.FixName(new string(this.UnitDataEntries[Nr1].Name));
            // Slot 0's vehicle type decides the path inside case 1. Its class entry needs a
            // dataType of 0 or more here, because this lookup into VehicleDataEntries has no -1
            // check like the loops below.
            int Number = this.UnitDataEntries[Nr1].VehicleType[0];
            int num = this.classTableEntries[Number].dataType;
            string str2 = this.L.FixName(new string(this.VehicleDataEntries[num].Name));
            // Roster packs two bits per vehicle slot into one 32-bit int, and BitArray numbers
            // them from the lowest bit. Slot i counts as alive when bit 2i or bit 2i+1 is set. For
            // example, Roster 192 sets bits 6 and 7, which marks slot 3 alive. A slot index above
            // 15 would read past bit 31 and throw, so VEHICLES_PER_UNIT must stay at 16 or below.
            BitArray bitArray = new BitArray(new int[] { Roster });
            switch (this.classTableEntries[CT].vuClassData.classInfo_[3])
            {
                case 1:
                    // InStr returns a 1-based position, or 0 when the text is absent, so > 0 means
                    // "contains". Binary makes the test case-sensitive. The non-short-circuit |
                    // evaluates every test.
                    if (!(Strings.InStr(str2, "SA-11", CompareMethod.Binary) > 0 | Strings.InStr(str2, "SA-13", CompareMethod.Binary) > 0 | Strings.InStr(str2, "SA-15", CompareMethod.Binary) > 0 | Strings.InStr(str2, "SA-17", CompareMethod.Binary) > 0 | Strings.InStr(str2, "Chapparal", CompareMethod.Binary) > 0 | Strings.InStr(str2, "Crotale", CompareMethod.Binary) > 0 | Strings.InStr(str2, "Roland", CompareMethod.Binary) > 0))
                    {
                        // This path runs when the slot-0 vehicle name contains none of the names
                        // above. Here only the dedicated radar vehicle counts. A RadarVehicle of
                        // 255 gives false, and otherwise only the even bit of that slot
                        // (RadarVehicle * 2) is tested.
                        flag = this.UnitDataEntries[Nr1].RadarVehicle != byte.MaxValue && bitArray[checked(this.UnitDataEntries[Nr1].RadarVehicle * 2)];
                        break;
                    }
                    int num1 = checked(this.L.VEHICLES_PER_UNIT - 1);
                    int Nr2 = 0;
                    while (Nr2 <= num1)
                    {
                        // Index is boxed, so MultiplyObject and AddObject compute 2*Nr and 2*Nr+1
                        // late-bound. The resulting bit positions are the same as with plain
                        // integer arithmetic.
                        object Index = Nr2;
                        Number = this.UnitDataEntries[Nr1].VehicleType[Conversions.ToInteger(Index)];
                        num = this.classTableEntries[Number].dataType;
                        if (num != -1)
                        {
                            str2 = this.L.FixName(new string(this.VehicleDataEntries[num].Name));
                            // Unlike the slot-0 test above, SA-11 and SA-17 here need an exact,
                            // case-sensitive name, with or without the bracketed designation.
                            // Crotale and Roland still match as substrings.
                            if (Operators.CompareString(str2, "SA-11", false) == 0 | Operators.CompareString(str2, "SA-11 (9K37-M1)", false) == 0)
                            {
                                // Either bit of the slot pair counts as alive, so one surviving
                                // vehicle of a matching type is enough to return true.
                                if (bitArray[Conversions.ToInteger(Operators.MultiplyObject(Index, (object)2))] | bitArray[Conversions.ToInteger(Operators.AddObject(Operators.MultiplyObject(Index, (object)2), (object)1))])
                                    return true;
                                flag = false;
                            }
                            else
                                flag = false;
                            if (Operators.CompareString(str2, "SA-17", false) == 0 | Operators.CompareString(str2, "SA-17 (9K37-M2)", false) == 0)
                            {
                                if (bitArray[Conversions.ToInteger(Operators.MultiplyObject(Index, (object)2))] | bitArray[Conversions.ToInteger(Operators.AddObject(Operators.MultiplyObject(Index, (object)2), (object)1))])
                                    return true;
                                flag = false;
                            }
                            else
                                flag = false;
                            if (Strings.InStr(str2, "Crotale", CompareMethod.Binary) > 0)
                            {
                                if (bitArray[Conversions.ToInteger(Operators.MultiplyObject(Index, (object)2))] | bitArray[Conversions.ToInteger(Operators.AddObject(Operators.MultiplyObject(Index, (object)2), (object)1))])
                                    return true;
                                flag = false;
                            }
                            else
                                flag = false;
                            if (Strings.InStr(str2, "Roland", CompareMethod.Binary) > 0)
                            {
                                if (bitArray[Conversions.ToInteger(Operators.MultiplyObject(Index, (object)2))] | bitArray[Conversions.ToInteger(Operators.AddObject(Operators.MultiplyObject(Index, (object)2), (object)1))])
                                    return true;
                                flag = false;
                            }
                            else
                                flag = false;
                        }
                        checked { ++Nr2; }
                    }
                    break;
                default:
                    // This is an exact, case-sensitive match on the name returned by FixName. Any
                    // name other than HQ, Tank, SP Guns or SHORAD falls to the default and reports
                    // no radar.
                    switch (str1)
                    {
                        case "HQ":
                            int num2 = checked(this.L.VEHICLES_PER_UNIT - 1);
                            int Nr3 = 0;
                            while (Nr3 <= num2)
                            {
                                object Index1 = Nr3;
                                Number = this.UnitDataEntries[Nr1].VehicleType[Conversions.ToInteger(Index1)];
                                num = this.classTableEntries[Number].dataType;
                                // An empty slot (dataType -1) is skipped before its name is looked
                                // up, since -1 is no valid index into VehicleDataEntries.
                                if (num == -1)
                                {
                                    checked { ++Nr3; }
                                        continue;
                                }
                                str2 = this.L.FixName(new string(this.VehicleDataEntries[num].Name));
                                if (Strings.InStr(str2, "SA-8", CompareMethod.Binary) > 0)
                                {
                                    if (bitArray[Conversions.ToInteger(Operators.MultiplyObject(Index1, (object)2))] | bitArray[Conversions.ToInteger(Operators.AddObject(Operators.MultiplyObject(Index1, (object)2), (object)1))])
                                        return true;
                                    flag = false;
                                }
                                else
                                    flag = false;
                                if (Strings.InStr(str2, "SA-13", CompareMethod.Binary) > 0)
                                {
                                    if (bitArray[Conversions.ToInteger(Operators.MultiplyObject(Index1, (object)2))] | bitArray[Conversions.ToInteger(Operators.AddObject(Operators.MultiplyObject(Index1, (object)2), (object)1))])
                                        return true;
                                    flag = false;
                                }
                                else
                                    flag = false;
                                if (Strings.InStr(str2, "SA-15", CompareMethod.Binary) > 0)
                                {
                                    if (bitArray[Conversions.ToInteger(Operators.MultiplyObject(Index1, (object)2))] | bitArray[Conversions.ToInteger(Operators.AddObject(Operators.MultiplyObject(Index1, (object)2), (object)1))])
                                        return true;
                                    flag = false;
                                }
                                else
                                    flag = false;
                                if (Strings.InStr(str2, "Crotale", CompareMethod.Binary) > 0)
                                {
                                    if (bitArray[Conversions.ToInteger(Operators.MultiplyObject(Index1, (object)2))] | bitArray[Conversions.ToInteger(Operators.AddObject(Operators.MultiplyObject(Index1, (object)2), (object)1))])
                                        return true;
                                    flag = false;
                                }
                                else
                                    flag = false;
                                if (Strings.InStr(str2, "Roland", CompareMethod.Binary) > 0)
                                {
                                    if (bitArray[Conversions.ToInteger(Operators.MultiplyObject(Index1, (object)2))] | bitArray[Conversions.ToInteger(Operators.AddObject(Operators.MultiplyObject(Index1, (object)2), (object)1))])
                                        return true;
                                    flag = false;
                                }
                                else
                                    flag = false;
                                checked { ++Nr3; }
                            }
                            break;
                        case "Tank":
                            int num3 = checked(this.L.VEHICLES_PER_UNIT - 1);
                            int Nr4 = 0;
                            while (Nr4 <= num3)
                            {
                                object Index2 = Nr4;
                                Number = this.UnitDataEntries[Nr1].VehicleType[Conversions.ToInteger(Index2)];
                                num = this.classTableEntries[Number].dataType;
                                if (num == -1)
                                {
                                    checked { ++Nr4; }
                                        continue;
                                }
                                str2 = this.L.FixName(new string(this.VehicleDataEntries[num].Name));
                                if (Strings.InStr(str2, "SA-13", CompareMethod.Binary) > 0)
                                {
                                    if (bitArray[Conversions.ToInteger(Operators.MultiplyObject(Index2, (object)2))] | bitArray[Conversions.ToInteger(Operators.AddObject(Operators.MultiplyObject(Index2, (object)2), (object)1))])
                                        return true;
                                    flag = false;
                                }
                                else
                                    flag = false;
                                // Both the 2S6 and SA-19 namings are accepted as substrings.
                                if (Strings.InStr(str2, "2S6", CompareMethod.Binary) > 0 | Strings.InStr(str2, "SA-19", CompareMethod.Binary) > 0)
                                {
                                    if (bitArray[Conversions.ToInteger(Operators.MultiplyObject(Index2, (object)2))] | bitArray[Conversions.ToInteger(Operators.AddObject(Operators.MultiplyObject(Index2, (object)2), (object)1))])
                                        return true;
                                    flag = false;
                                }
                                else
                                    flag = false;
                                if (Strings.InStr(str2, "Crotale", CompareMethod.Binary) > 0)
                                {
                                    if (bitArray[Conversions.ToInteger(Operators.MultiplyObject(Index2, (object)2))] | bitArray[Conversions.ToInteger(Operators.AddObject(Operators.MultiplyObject(Index2, (object)2), (object)1))])
                                        return true;
                                    flag = false;
                                }
                                else
                                    flag = false;
                                if (Strings.InStr(str2, "Roland", CompareMethod.Binary) > 0)
                                {
                                    if (bitArray[Conversions.ToInteger(Operators.MultiplyObject(Index2, (object)2))] | bitArray[Conversions.ToInteger(Operators.AddObject(Operators.MultiplyObject(Index2, (object)2), (object)1))])
                                        return true;
                                    flag = false;
                                }
                                else
                                    flag = false;
                                checked { ++Nr4; }
                            }
                            break;
                        // For SP Guns units only an SA-13 vehicle counts as a radar carrier.
                        case "SP Guns":
                            int num4 = checked(this.L.VEHICLES_PER_UNIT - 1);
                            int Nr5 = 0;
                            while (Nr5 <= num4)
                            {
                                object Index3 = Nr5;
                                Number = this.UnitDataEntries[Nr1].VehicleType[Conversions.ToInteger(Index3)];
                                num = this.classTableEntries[Number].dataType;
                                if (num == -1)
                                {
                                    checked { ++Nr5; }
                                        continue;
                                }
                                str2 = this.L.FixName(new string(this.VehicleDataEntries[num].Name));
                                if (Strings.InStr(str2, "SA-13", CompareMethod.Binary) > 0)
                                {
                                    if (bitArray[Conversions.ToInteger(Operators.MultiplyObject(Index3, (object)2))] | bitArray[Conversions.ToInteger(Operators.AddObject(Operators.MultiplyObject(Index3, (object)2), (object)1))])
                                        return true;
                                    flag = false;
                                }
                                else
                                    flag = false;
                                checked { ++Nr5; }
                            }
                            break;
                        case "SHORAD":
                            int num5 = checked(this.L.VEHICLES_PER_UNIT - 1);
                            int Nr6 = 0;
                            while (Nr6 <= num5)
                            {
                                object Index3 = Nr6;
                                Number = this.UnitDataEntries[Nr1].VehicleType[Conversions.ToInteger(Index3)];
                                num = this.classTableEntries[Number].dataType;
                                if (num == -1)
                                {
                                    checked { ++Nr6; }
                                        continue;
                                }
                                str2 = this.L.FixName(new string(this.VehicleDataEntries[num].Name));
                                // SHORAD units need exact SA names, with or without the bracketed
                                // designation. Crotale and Roland match as substrings.
                                if (Operators.CompareString(str2, "SA-8", false) == 0 | Operators.CompareString(str2, "SA-8 (9K33)", false) == 0)
                                {
                                    if (bitArray[Conversions.ToInteger(Operators.MultiplyObject(Index3, (object)2))] | bitArray[Conversions.ToInteger(Operators.AddObject(Operators.MultiplyObject(Index3, (object)2), (object)1))])
                                        return true;
                                    flag = false;
                                }
                                else
                                    flag = false;
                                if (Operators.CompareString(str2, "SA-13", false) == 0 | Operators.CompareString(str2, "SA-13 (9K35)", false) == 0)
                                {
                                    if (bitArray[Conversions.ToInteger(Operators.MultiplyObject(Index3, (object)2))] | bitArray[Conversions.ToInteger(Operators.AddObject(Operators.MultiplyObject(Index3, (object)2), (object)1))])
                                        return true;
                                    flag = false;
                                }
                                else
                                    flag = false;
                                if (Operators.CompareString(str2, "SA-15", false) == 0 | Operators.CompareString(str2, "SA-15 (9K330)", false) == 0)
                                {
                                    if (bitArray[Conversions.ToInteger(Operators.MultiplyObject(Index3, (object)2))] | bitArray[Conversions.ToInteger(Operators.AddObject(Operators.MultiplyObject(Index3, (object)2), (object)1))])
                                        return true;
                                    flag = false;
                                }
                                else
                                    flag = false;
                                if (Operators.CompareString(str2, "SA-19", false) == 0 | Operators.CompareString(str2, "SA-19 (2K22)", false) == 0)
                                {
                                    if (bitArray[Conversions.ToInteger(Operators.MultiplyObject(Index3, (object)2))] | bitArray[Conversions.ToInteger(Operators.AddObject(Operators.MultiplyObject(Index3, (object)2), (object)1))])
                                        return true;
                                    flag = false;
                                }
                                else
                                    flag = false;
                                if (Strings.InStr(str2, "Crotale", CompareMethod.Binary) > 0)
                                {
                                    if (bitArray[Conversions.ToInteger(Operators.MultiplyObject(Index3, (object)2))] | bitArray[Conversions.ToInteger(Operators.AddObject(Operators.MultiplyObject(Index3, (object)2), (object)1))])
                                        return true;
                                    flag = false;
                                }
                                else
                                    flag = false;
                                if (Strings.InStr(str2, "Roland", CompareMethod.Binary) > 0)
                                {
                                    if (bitArray[Conversions.ToInteger(Operators.MultiplyObject(Index3, (object)2))] | bitArray[Conversions.ToInteger(Operators.AddObject(Operators.MultiplyObject(Index3, (object)2), (object)1))])
                                        return true;
                                    flag = false;
                                }
                                else
                                    flag = false;
                                checked { ++Nr6; }
                            }
                            break;
                        default:
                            flag = false;
                            break;
                    }
                    break;
            }
            return flag;
        }

        /// <summary>
        /// Returns -1 when StartId names no objective. Callers must test for it before treating the
        /// value as a distance.
        /// </summary>
        public float GetObjDistToPoint(F4Structs.VU_ID StartId, PointF EndPt)
        {
            int objNr = this.GetObjNr(StartId);
            int GridY1;
            int GridX1;
            float objDistToPoint;
            if (objNr == -1)
            {
                objDistToPoint = -1f;
            }
            else
            {
                GridX1 = this.ObjectiveTable[objNr].x;
                GridY1 = this.ObjectiveTable[objNr].y;
                // Math.Round defaults to round-half-to-even, so an X of 2.5 gives grid 2 and an X
                // of 3.5 gives grid 4.
                int GridX2 = (int)Math.Round((double)EndPt.X);
                int GridY2 = (int)Math.Round((double)EndPt.Y);
                objDistToPoint = (float)this.L.GridDistance(GridX1, GridY1, GridX2, GridY2);
            }
            return objDistToPoint;
        }

        /// <summary>
        /// Maps a vehicle name to its PPT name through VehToPPT. The first exact, case-sensitive
        /// match wins, and an unlisted name comes back unchanged.
        /// </summary>
        private string GetPptName(string VehName)
        {
            string pptName = VehName;
            checked
            {
                int num1 = unchecked(this.VehToPPT.Length) - 1;
                int index = 0;
                while (index <= num1)
                {
                    if (Operators.CompareString(this.VehToPPT[index].VehName, VehName, false) == 0)
                    {
                        pptName = this.VehToPPT[index].PptName;
                        break;
                    }
                    ++index;
                }
                return pptName;
            }
        }

        /// <summary>
        /// Rebuilds the six PPT tables and their counts from tblSamIntel. One site can land in
        /// several tables, for example an inactive site that is also moving.
        /// </summary>
        public void SAMsNewOrg()
        {
            // Returning here leaves the previous tables and counts untouched, because they are
            // reset only further down.
            if (BattalionNR == 0) return;
            MyCamp.Camp_PPT campPpt1 = new MyCamp.Camp_PPT();
            MyCamp.Camp_PPT campPpt2 = new MyCamp.Camp_PPT();
            MyCamp.Camp_PPT campPpt3 = new MyCamp.Camp_PPT();
            MyCamp.Camp_PPT campPpt4 = new MyCamp.Camp_PPT();
            MyCamp.Camp_PPT campPpt5 = new MyCamp.Camp_PPT();
            MyCamp.Camp_PPT campPpt6 = new MyCamp.Camp_PPT();
            List<MyCamp.Camp_PPT> bsPpts = new List<MyCamp.Camp_PPT>();
            List<MyCamp.Camp_PPT> campPptList1 = new List<MyCamp.Camp_PPT>();
            List<MyCamp.Camp_PPT> campPptList2 = new List<MyCamp.Camp_PPT>();
            List<MyCamp.Camp_PPT> campPptList3 = new List<MyCamp.Camp_PPT>();
            List<MyCamp.Camp_PPT> campPptList4 = new List<MyCamp.Camp_PPT>();
            List<MyCamp.Camp_PPT> campPptList5 = new List<MyCamp.Camp_PPT>();
            // Counts are zeroed here and set again after the loop from the same lists as the
            // arrays. Once the method ends, each count equals its array's length.
            this.nmbOfPPT = 0;
            this.nmbOfCheatPPTNoSpot = 0;
            this.nmbOfCheatPPTOnMove = 0;
            this.nmbOfCheatPPTInActive = 0;
            this.nmbOfSamNoRadar = 0;
            this.nmbOfSamOwnSide = 0;
            checked
            {
                int num1 = unchecked(this.tblSamIntel.Length) - 1;
                int Nr1 = 0;
                while (Nr1 <= num1)
                {
                    // Own-side sites are skipped before any test, so none of the tables below ever
                    // holds one.
                    if (!this.CheckOwnSide(this.tblSamIntel[Nr1].Owner))
                    {
                        if (!this.tblSamIntel[Nr1].Active)
                        {
                            campPpt3.FalconX = this.tblSamIntel[Nr1].FalconX;
                            campPpt3.FalconY = this.tblSamIntel[Nr1].FalconY;
                            campPpt3.FalconZ = this.tblSamIntel[Nr1].FalconZ;
                            campPpt3.FalconRNG = this.tblSamIntel[Nr1].FalconRNG;
                            campPpt3.Code = this.tblSamIntel[Nr1].Code;
                            campPptList3.Add(campPpt3);
                        }
                        // Radar-alive sites feed tblCheat_PptNoSpot and moving sites feed
                        // tblCheat_PptOnMove, spotted or not.
                        if (this.tblSamIntel[Nr1].RadarAlive)
                        {
                            campPpt1.FalconX = this.tblSamIntel[Nr1].FalconX;
                            campPpt1.FalconY = this.tblSamIntel[Nr1].FalconY;
                            campPpt1.FalconZ = this.tblSamIntel[Nr1].FalconZ;
                            campPpt1.FalconRNG = this.tblSamIntel[Nr1].FalconRNG;
                            campPpt1.Code = this.tblSamIntel[Nr1].Code;
                            campPptList1.Add(campPpt1);
                        }
                        if (this.tblSamIntel[Nr1].Moving)
                        {
                            campPpt2.FalconX = this.tblSamIntel[Nr1].FalconX;
                            campPpt2.FalconY = this.tblSamIntel[Nr1].FalconY;
                            campPpt2.FalconZ = this.tblSamIntel[Nr1].FalconZ;
                            campPpt2.FalconRNG = this.tblSamIntel[Nr1].FalconRNG;
                            campPpt2.Code = this.tblSamIntel[Nr1].Code;
                            campPptList2.Add(campPpt2);
                        }
                        // Only spotted, non-mobile sites without a live radar go to tblSamNoRadar.
                        // The mobile test is an exact match, so a type such as "SA-8 (9K33)" is
                        // not treated as mobile.
                        if (this.tblSamIntel[Nr1].Spotted && !this.IsMobileSAM(this.tblSamIntel[Nr1].Type) && !this.tblSamIntel[Nr1].RadarAlive)
                        {
                            campPpt4.FalconX = this.tblSamIntel[Nr1].FalconX;
                            campPpt4.FalconY = this.tblSamIntel[Nr1].FalconY;
                            campPpt4.FalconZ = this.tblSamIntel[Nr1].FalconZ;
                            campPpt4.FalconRNG = this.tblSamIntel[Nr1].FalconRNG;
                            campPpt4.Code = this.tblSamIntel[Nr1].Code;
                            campPpt4.Name = this.GetSAMName(this.tblSamIntel[Nr1].Code);
                            // FeetToCoordsBoth takes FalconY before FalconX. North and East are
                            // both read from the one combined string it returns.
                            string coordsBoth = this.clsCoordinates.FeetToCoordsBoth(campPpt4.FalconY, campPpt4.FalconX);
                            campPpt4.North = this.clsCoordinates.GetNorthDeg(coordsBoth);
                            campPpt4.East = this.clsCoordinates.GetEastDeg(coordsBoth);
                            campPptList4.Add(campPpt4);
                        }
                        // Type must equal "SA-2" exactly. Spotted SA-2s go to tblAF_PPT, and
                        // unspotted ones share tblSamOwnSide with the SA-3s.
                        if (this.tblSamIntel[Nr1].Type == "SA-2" && this.tblSamIntel[Nr1].RadarAlive)
                        {
                            campPpt5.FalconX = this.tblSamIntel[Nr1].FalconX;
                            campPpt5.FalconY = this.tblSamIntel[Nr1].FalconY;
                            campPpt5.FalconZ = this.tblSamIntel[Nr1].FalconZ;
                            campPpt5.FalconRNG = this.tblSamIntel[Nr1].FalconRNG;
                            campPpt5.Code = this.tblSamIntel[Nr1].Code;
                            campPpt5.Name = this.tblSamIntel[Nr1].Name;
                            campPpt5.NameId = this.tblSamIntel[Nr1].NameId;
                            string coordsBoth = this.clsCoordinates.FeetToCoordsBoth(campPpt5.FalconY, campPpt5.FalconX);
                            campPpt5.North = this.clsCoordinates.GetNorthDeg(coordsBoth);
                            campPpt5.East = this.clsCoordinates.GetEastDeg(coordsBoth);
                            if (this.tblSamIntel[Nr1].Spotted)
                                bsPpts.Add(campPpt5);
                            else
                                campPptList5.Add(campPpt5);
                        }
                        // SA-3s with a live radar always go to tblSamOwnSide, whether spotted or
                        // not.
                        if (this.tblSamIntel[Nr1].Type == "SA-3" && this.tblSamIntel[Nr1].RadarAlive)
                        {
                            campPpt6.FalconX = this.tblSamIntel[Nr1].FalconX;
                            campPpt6.FalconY = this.tblSamIntel[Nr1].FalconY;
                            campPpt6.FalconZ = this.tblSamIntel[Nr1].FalconZ;
                            campPpt6.FalconRNG = this.tblSamIntel[Nr1].FalconRNG;
                            campPpt6.Code = this.tblSamIntel[Nr1].Code;
                            campPpt6.Name = this.tblSamIntel[Nr1].Name;
                            campPpt6.NameId = this.tblSamIntel[Nr1].NameId;
                            string coordsBoth = this.clsCoordinates.FeetToCoordsBoth(campPpt6.FalconY, campPpt6.FalconX);
                            campPpt6.North = this.clsCoordinates.GetNorthDeg(coordsBoth);
                            campPpt6.East = this.clsCoordinates.GetEastDeg(coordsBoth);
                            campPptList5.Add(campPpt6);
                        }
                    }
                    checked { ++Nr1; }
                }
                // The arrays are built only after the loop, so each table is replaced in a single
                // assignment.
                this.tblAF_PPT = bsPpts.ToArray();
                this.tblCheat_PptNoSpot = campPptList1.ToArray();
                this.tblCheat_PptOnMove = campPptList2.ToArray();
                this.tblCheat_PptInActive = campPptList3.ToArray();
                this.tblSamNoRadar = campPptList4.ToArray();
                this.tblSamOwnSide = campPptList5.ToArray();
                this.nmbOfPPT = bsPpts.Count;
                this.nmbOfCheatPPTNoSpot = campPptList1.Count;
                this.nmbOfCheatPPTOnMove = campPptList2.Count;
                this.nmbOfCheatPPTInActive = campPptList3.Count;
                this.nmbOfSamNoRadar = campPptList4.Count;
                this.nmbOfSamOwnSide = campPptList5.Count;
            }
        }

        /// <summary>
        /// Type names must match exactly and case-sensitively. Anything else, including a name with
        /// a suffix, counts as not mobile.
        /// </summary>
        private bool IsMobileSAM(string type) => Operators.CompareString(type, "SA-8", false) == 0 || Operators.CompareString(type, "SA-13", false) == 0 || Operators.CompareString(type, "SA-15", false) == 0 || Operators.CompareString(type, "SA-17", false) == 0;

        /// <summary>
        /// Returns "Search" for code "S" without consulting PPT. Otherwise it returns the name of
        /// the first PPT entry with an exactly equal code, and an empty string when none matches.
        /// </summary>
        public string GetSAMName(string Code)
        {
            string samName = "";
            if (Operators.CompareString(Code, "S", false) == 0)
                return "Search";
            checked
            {
                int num1 = unchecked(this.PPT.Length) - 1;
                int index = 0;
                while (index <= num1)
                {
                    if (Operators.CompareString(Code, this.PPT[index].Code, false) == 0)
                        return this.PPT[index].Name;
                    checked { ++index; }
                }
                return samName;
            }
        }
    }
}
