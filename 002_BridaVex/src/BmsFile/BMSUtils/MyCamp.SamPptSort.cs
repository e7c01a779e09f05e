using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BridaVex.BmsFile.BMSUtils
{
    public partial class MyCamp
    {
        #region Camp thingies
        //
        // Sorts the campaign SAM intel into the PPT tables
        //
        public void SAMsNewGood()
        {
            // With a zero BattalionNR the method returns before the reset below, so the tables and
            // counts from the previous run stay exactly as they were.
            if (BattalionNR == 0) return;       // Fail safe option
            //
            //
            List<MyCamp.Camp_PPT> tblAF_PPT = new List<MyCamp.Camp_PPT>();               // Air Force PPTs
            // These locals share their names with the output fields, so inside this method the
            // plain names mean the lists and the fields are touched only through "this." at the
            // end. A field that is renamed while its local keeps the old name would leave the
            // matching output stale.
            List<MyCamp.Camp_PPT> tblCheat_PptNoSpot = new List<MyCamp.Camp_PPT>();      // Cheat PPTs to be destroyed
            // Moving enemy items land here whatever their radar or activity state.
            List<MyCamp.Camp_PPT> tblCheat_PptOnMove = new List<MyCamp.Camp_PPT>();      // Cheat PPTs to be destroyed while moving
            // Inactive enemy items go here even when their radar is alive or they are moving.
            List<MyCamp.Camp_PPT> tblCheat_PptInActive = new List<MyCamp.Camp_PPT>();    // Cheat PPTs to be destroyed while inactive
            // Filled only in the enemy branch, so own-side items never reach this list.
            List<MyCamp.Camp_PPT> tblSamNoRadar = new List<MyCamp.Camp_PPT>();           // Spotted mobile SAMs without radar
            // Both own-side radar sites and unspotted enemy radar sites of the listed types end up
            // in this one list, so an entry alone does not tell which side owns it.
            List<MyCamp.Camp_PPT> tblSamOwnSide = new List<MyCamp.Camp_PPT>();           // Own side or unspotted radar SAMs
            //
            // Reset variables on every run
            //
            this.nmbOfPPT = 0;                    // CAMP PPT
            // The counts are overwritten from the list sizes at the end. These zeros are what
            // stays visible only if the loop stops on an exception.
            this.nmbOfCheatPPTNoSpot = 0;         // Cheat PPTs to be destroyed
            this.nmbOfCheatPPTOnMove = 0;         // Cheat PPTs to be destroyed while moving
            this.nmbOfCheatPPTInActive = 0;       // Cheat PPTs to be destroyed while inactive
            this.nmbOfSamNoRadar = 0;             // Spotted mobile SAMs without radar
            this.nmbOfSamOwnSide = 0;             // Own side or unspotted radar SAMs
            //
            //
            // We want these variables to be local only
            //
            bool toSA2 = true; bool toSA3 = true; bool toSA4 = true; bool toSA5 = true;
            // Each flag gates one type's block in both the enemy and the own-side branch. All
            // flags start true and this method never clears them, so every listed type is
            // reported.
            bool toSA6 = true; bool toSA8 = true; bool toSA10 = true; bool toSA11 = true;
            bool toSA12 = true; bool toSA13 = true; bool toSA15 = true; bool toSA17 = true;
            // toSA19 gates the block that takes both SA-19 and 2S6 units.
            bool toSA19 = true; bool toChap = true; bool toCrotale = true; bool toRoland = true;
            // There is one flag per block pair. A new type needs its own flag and a matching block
            // in both branches, or it will show up only in the cheat lists.
            bool toSkyg = true; bool toNike = true; bool toHawk = true; bool toPatriot = true;
            //
            for (int i = 0; i < tblSamIntel.Length; i++)
            {
                // An empty tblSamIntel skips the loop, so every output table becomes an empty
                // array and every count is zero.
                MyCamp.Camp_PPT item = tblSamIntel[i];
                //
                bool camp_unit_own_side = this.CheckOwnSide(item.Owner);
                //
                var unitType = item.Type;
                //
                if (camp_unit_own_side == false)
                {
                    #region Camp PPTs to be destroyed
                    //
                    if (item.Active == false)
                    {
                        // The inactive, radar and moving checks are independent, so one enemy item
                        // that is inactive, moving and has a live radar yields three separate
                        // entries. Cheat entries carry only position, range and Code; Name,
                        // NameId, North and East are left unset.
                        Camp_PPT camp_pptNOtACTIVE = new Camp_PPT();
                        camp_pptNOtACTIVE.FalconX = item.FalconX;
                        camp_pptNOtACTIVE.FalconY = item.FalconY;
                        camp_pptNOtACTIVE.FalconZ = item.FalconZ;
                        camp_pptNOtACTIVE.FalconRNG = item.FalconRNG;
                        camp_pptNOtACTIVE.Code = item.Code;
                        //
                        tblCheat_PptInActive.Add(camp_pptNOtACTIVE);
                    }
                    //
                    if (item.RadarAlive == true)
                    {
                        // Any enemy with a live radar lands here, including types that have no
                        // block in the radar region below. Unspotted ones land here as well.
                        Camp_PPT camp_pptRadarAlive = new Camp_PPT();
                        camp_pptRadarAlive.FalconX = item.FalconX;
                        camp_pptRadarAlive.FalconY = item.FalconY;
                        camp_pptRadarAlive.FalconZ = item.FalconZ;
                        camp_pptRadarAlive.FalconRNG = item.FalconRNG;
                        camp_pptRadarAlive.Code = item.Code;
                        //
                        tblCheat_PptNoSpot.Add(camp_pptRadarAlive);
                    }
                    //
                    if (item.Moving == true)
                    {
                        // Movement is recorded whether or not the item is spotted.
                        Camp_PPT camp_pptNoSpotMoving = new Camp_PPT();
                        camp_pptNoSpotMoving.FalconX = item.FalconX;
                        camp_pptNoSpotMoving.FalconY = item.FalconY;
                        camp_pptNoSpotMoving.FalconZ = item.FalconZ;
                        camp_pptNoSpotMoving.FalconRNG = item.FalconRNG;
                        camp_pptNoSpotMoving.Code = item.Code;
                        //
                        tblCheat_PptOnMove.Add(camp_pptNoSpotMoving);
                    }
                    //
                    #endregion
                    //
                    #region Camp PPTs spotted (NON RADAR)
                    //
                    if ((item.Spotted == true) && (IsMobileSAM(unitType) == true) && (item.RadarAlive == false))
                    {
                        // This needs spotted, a mobile type by IsMobileSAM, and a dead radar. The
                        // radar blocks below need a live radar, so an item is never in both this
                        // list and tblAF_PPT.
                        Camp_PPT camp_pptNoSpot = new Camp_PPT();
                        camp_pptNoSpot.FalconX = item.FalconX;
                        camp_pptNoSpot.FalconY = item.FalconY;
                        camp_pptNoSpot.FalconZ = item.FalconZ;
                        camp_pptNoSpot.FalconRNG = item.FalconRNG;
                        // The name below comes from GetSAMName on the Code, unlike the radar
                        // tables, which copy item.Name and NameId. NameId stays unset in this
                        // list.
                        camp_pptNoSpot.Code = item.Code;
                        //
                        camp_pptNoSpot.Name = GetSAMName(item.Code);
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_pptNoSpot.FalconY, camp_pptNoSpot.FalconX);
                        //
                        camp_pptNoSpot.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        // North and East are both parsed back out of the one text that
                        // FeetToCoordsBoth built, so both getters depend on its format.
                        camp_pptNoSpot.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamNoRadar.Add(camp_pptNoSpot);
                    }
                    //
                    #endregion
                    //
                    #region SAMs radar alive sending to the core
                    //
                    if ((toSA2 == true) && (unitType == "SA-2") && (item.RadarAlive == true))
                    {
                        // Type matching is an exact, case-sensitive string comparison. A unit
                        // whose type is spelled any other way gets no entry in tblAF_PPT or
                        // tblSamOwnSide, only in the cheat lists above.
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        // Radar tables keep the intel's own Name and NameId rather than a
                        // GetSAMName lookup.
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        // A spotted enemy with a live radar goes to tblAF_PPT. An unspotted one
                        // goes to tblSamOwnSide, not to a separate enemy list.
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        if (item.Spotted)
                            tblAF_PPT.Add(camp_ppt);
                        else
                            tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA3 == true) && (unitType == "SA-3") && (item.RadarAlive == true))
                    {
                        // The type strings differ from block to block, so each item matches at
                        // most one radar block and is added at most once to tblAF_PPT or
                        // tblSamOwnSide.
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        // Every call passes FalconY before FalconX. Keep that order the same in
                        // all blocks so that North and East mean the same thing in every table.
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        if (item.Spotted)
                            tblAF_PPT.Add(camp_ppt);
                        else
                            tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA4 == true) && (unitType == "SA-4") && (item.RadarAlive == true))
                    {
                        // This uses the same copy and routing as the SA-2 block. A change to one
                        // block's fields must be repeated in every other block and in the own-side
                        // branch.
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        if (item.Spotted)
                            tblAF_PPT.Add(camp_ppt);
                        else
                            tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA5 == true) && (unitType == "SA-5") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        if (item.Spotted)
                            tblAF_PPT.Add(camp_ppt);
                        else
                            tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA6 == true) && (unitType == "SA-6") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        if (item.Spotted)
                            tblAF_PPT.Add(camp_ppt);
                        else
                            tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA8 == true) && (unitType == "SA-8") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        if (item.Spotted)
                            tblAF_PPT.Add(camp_ppt);
                        else
                            tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA10 == true) && (unitType == "SA-10") && (item.RadarAlive == true))
                    {
                        // A spotted SA-10 with a live radar goes to tblAF_PPT, and an unspotted
                        // one goes to tblSamOwnSide.
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        if (item.Spotted)
                            tblAF_PPT.Add(camp_ppt);
                        else
                            tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA11 == true) && (unitType == "SA-11") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        if (item.Spotted)
                            tblAF_PPT.Add(camp_ppt);
                        else
                            tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA12 == true) && (unitType == "SA-12") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        if (item.Spotted)
                            tblAF_PPT.Add(camp_ppt);
                        else
                            tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA13 == true) && (unitType == "SA-13") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        if (item.Spotted)
                            tblAF_PPT.Add(camp_ppt);
                        else
                            tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA15 == true) && (unitType == "SA-15") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        if (item.Spotted)
                            tblAF_PPT.Add(camp_ppt);
                        else
                            tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA17 == true) && (unitType == "SA-17") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        if (item.Spotted)
                            tblAF_PPT.Add(camp_ppt);
                        else
                            tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA19 == true) && ((unitType == "SA-19") || (unitType == "2S6")) && (item.RadarAlive == true))
                    {
                        // One block serves both SA-19 and 2S6 under the toSA19 flag. Each still
                        // copies the item's own Name and NameId.
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        if (item.Spotted)
                            tblAF_PPT.Add(camp_ppt);
                        else
                            tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    //
                    if ((toChap == true) && (unitType == "Chapparal") && (item.RadarAlive == true))
                    {
                        // "Chapparal" is matched exactly as spelled here. Intel that spells the
                        // type another way fails this test.
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        if (item.Spotted)
                            tblAF_PPT.Add(camp_ppt);
                        else
                            tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toCrotale == true) && (unitType == "Crotale") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        if (item.Spotted)
                            tblAF_PPT.Add(camp_ppt);
                        else
                            tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toRoland == true) && (unitType == "Roland") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        if (item.Spotted)
                            tblAF_PPT.Add(camp_ppt);
                        else
                            tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSkyg == true) && (unitType == "Skyguard") && (item.RadarAlive == true))
                    {
                        // Skyguard follows the same live-radar rule as the missile types. With a
                        // dead radar it reaches no table in this region, and as it is matched here
                        // by type rather than by IsMobileSAM, it reaches tblSamNoRadar only if
                        // IsMobileSAM accepts it.
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        if (item.Spotted)
                            tblAF_PPT.Add(camp_ppt);
                        else
                            tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toNike == true) && (unitType == "Nike") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        if (item.Spotted)
                            tblAF_PPT.Add(camp_ppt);
                        else
                            tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toHawk == true) && (unitType == "Hawk") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        if (item.Spotted)
                            tblAF_PPT.Add(camp_ppt);
                        else
                            tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toPatriot == true) && (unitType == "Patriot") && (item.RadarAlive == true))
                    {
                        // This is the last listed type. An enemy with a live radar of any other
                        // type appears only in tblCheat_PptNoSpot.
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        if (item.Spotted)
                            tblAF_PPT.Add(camp_ppt);
                        else
                            tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    #endregion
                }
                else // Own side SAMs
                {
                    #region SAMs radar alive sending to the core
                    // Own-side items are not split by Spotted: every listed type with a live radar
                    // goes to tblSamOwnSide. Own-side items that are inactive, moving or
                    // radar-dead are not recorded in any table, and none reach the cheat lists.
                    if ((toSA2 == true) && (unitType == "SA-2") && (item.RadarAlive == true))
                    {
                        // Built the same way as the enemy radar entries, so tblSamOwnSide entries
                        // look alike whichever branch added them.
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA3 == true) && (unitType == "SA-3") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA4 == true) && (unitType == "SA-4") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA5 == true) && (unitType == "SA-5") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA6 == true) && (unitType == "SA-6") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA8 == true) && (unitType == "SA-8") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA10 == true) && (unitType == "SA-10") && (item.RadarAlive == true))
                    {
                        // The own-side branch has the same type list as the enemy branch, so each
                        // listed type routes for both sides.
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA11 == true) && (unitType == "SA-11") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA12 == true) && (unitType == "SA-12") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA13 == true) && (unitType == "SA-13") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA15 == true) && (unitType == "SA-15") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA17 == true) && (unitType == "SA-17") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSA19 == true) && ((unitType == "SA-19") || (unitType == "2S6")) && (item.RadarAlive == true))
                    {
                        // SA-19 and 2S6 share this block, as they do on the enemy side.
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    //
                    if ((toChap == true) && (unitType == "Chapparal") && (item.RadarAlive == true))
                    {
                        // "Chapparal" is matched as spelled here too. Both branches must use the
                        // same spelling for a type to route the same way.
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toCrotale == true) && (unitType == "Crotale") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toRoland == true) && (unitType == "Roland") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toSkyg == true) && (unitType == "Skyguard") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toNike == true) && (unitType == "Nike") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toHawk == true) && (unitType == "Hawk") && (item.RadarAlive == true))
                    {
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamOwnSide.Add(camp_ppt);
                    }
                    //
                    if ((toPatriot == true) && (unitType == "Patriot") && (item.RadarAlive == true))
                    {
                        // An own-side type without a block here leaves no trace in any table, even
                        // with a live radar.
                        Camp_PPT camp_ppt = new Camp_PPT();
                        camp_ppt.FalconX = item.FalconX;
                        camp_ppt.FalconY = item.FalconY;
                        camp_ppt.FalconZ = item.FalconZ;
                        camp_ppt.FalconRNG = item.FalconRNG;
                        camp_ppt.Code = item.Code;
                        //
                        camp_ppt.Name = item.Name;
                        camp_ppt.NameId = item.NameId;
                        //
                        string coordtxt = this.clsCoordinates.FeetToCoordsBoth(camp_ppt.FalconY, camp_ppt.FalconX);
                        //
                        camp_ppt.North = this.clsCoordinates.GetNorthDeg(coordtxt);
                        camp_ppt.East = this.clsCoordinates.GetEastDeg(coordtxt);
                        //
                        tblSamOwnSide.Add(camp_ppt);
                    }
                    #endregion
                }
            }
            //
            //
            // Output
            this.tblAF_PPT = tblAF_PPT.ToArray();
            // Each field gets a new array rather than being refilled in place, so a caller still
            // holding the previous array keeps seeing the old contents.
            this.tblCheat_PptNoSpot = tblCheat_PptNoSpot.ToArray();
            this.tblCheat_PptOnMove = tblCheat_PptOnMove.ToArray();
            this.tblCheat_PptInActive = tblCheat_PptInActive.ToArray();
            this.tblSamNoRadar = tblSamNoRadar.ToArray();
            this.tblSamOwnSide = tblSamOwnSide.ToArray();
            //
            this.nmbOfPPT = tblAF_PPT.Count;
            // The counts come from the same lists as the arrays, so each count equals its array's
            // Length.
            this.nmbOfCheatPPTNoSpot = tblCheat_PptNoSpot.Count;
            this.nmbOfCheatPPTOnMove = tblCheat_PptOnMove.Count;
            this.nmbOfCheatPPTInActive = tblCheat_PptInActive.Count;
            this.nmbOfSamNoRadar = tblSamNoRadar.Count;
            this.nmbOfSamOwnSide = tblSamOwnSide.Count;
            //
        }
        //
        #endregion
    }
}
