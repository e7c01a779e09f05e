using System.Collections.Generic;

namespace BridaVex.BmsFile.BMSUtils
{

    public partial class MyCamp
    {
        public void SAMsNew()
        {
            // With no battalions the tables and counts are cleared before returning.
            if (BattalionNR == 0)
            {
                tblAF_PPT = new Camp_PPT[0];
                tblCheat_PptNoSpot = new Camp_PPT[0];
                tblCheat_PptOnMove = new Camp_PPT[0];
                tblCheat_PptInActive = new Camp_PPT[0];
                tblSamNoRadar = new Camp_PPT[0];
                tblSamOwnSide = new Camp_PPT[0];
                nmbOfPPT = 0;
                nmbOfCheatPPTNoSpot = 0;
                nmbOfCheatPPTOnMove = 0;
                nmbOfCheatPPTInActive = 0;
                nmbOfSamNoRadar = 0;
                nmbOfSamOwnSide = 0;
                return;
            }
            var actives = new List<Camp_PPT>();
            var cheatsNoSpot = new List<Camp_PPT>();
            var moving = new List<Camp_PPT>();
            var inactive = new List<Camp_PPT>();
            var noRadar = new List<Camp_PPT>();
            var ownSide = new List<Camp_PPT>();

            nmbOfPPT = 0;
            nmbOfCheatPPTNoSpot = 0;
            nmbOfCheatPPTOnMove = 0;
            nmbOfCheatPPTInActive = 0;
            nmbOfSamNoRadar = 0;
            nmbOfSamOwnSide = 0;

            // Type-based filter flags (all enabled by default)
            bool enable_sa2 = true, enable_sa3 = true, enable_sa4 = true, enable_sa5 = true;
            bool enable_sa6 = true, enable_sa8 = true, enable_sa10 = true, enable_sa11 = true;
            bool enable_sa12 = true, enable_sa13 = true, enable_sa15 = true, enable_sa17 = true;
            bool enable_chaparral = true, enable_crotale = true, enable_roland = true, enable_skyguard = true;
            bool enable_nike = true, enable_hawk = true, enable_patriot = true;
            bool enableStationary = true;

            // Dictionary-based lookup
            var typeFilters = new Dictionary<string, bool>
            {
                { "SA-2", enable_sa2 }, { "SA-3", enable_sa3 }, { "SA-4", enable_sa4 },
                { "SA-5", enable_sa5 }, { "SA-6", enable_sa6 }, { "SA-8", enable_sa8 },
                { "SA-10", enable_sa10 }, { "SA-11", enable_sa11 }, { "SA-12", enable_sa12 },
                { "SA-13", enable_sa13 }, { "SA-15", enable_sa15 }, { "SA-17", enable_sa17 },
                { "Chapparal", enable_chaparral }, { "Crotale", enable_crotale },
                { "Roland", enable_roland }, { "Skyguard", enable_skyguard },
                { "Nike", enable_nike }, { "Hawk", enable_hawk }, { "Patriot", enable_patriot }
            };

            var torTypes = new[] { "SA-19", "2S6" };

            foreach (var sam in tblSamIntel)
            {
                bool isSideOwn = CheckOwnSide(sam.Owner);
                string samType = sam.Type;

                // Own-side sites skip the inactive, moving, not-spotted and no-radar lists, and
                // ownSide is passed as both target lists, so they can never reach actives.
                if (!isSideOwn)
                {
                    // These checks are independent, so one enemy site can appear in several lists;
                    // each list gets its own new Camp_PPT.
                    if (sam.Active == false)
                        inactive.Add(CreateBasicPPT(sam));

                    if (sam.Spotted == false)
                        cheatsNoSpot.Add(CreateBasicPPT(sam));

                    if (sam.Moving == true)
                        moving.Add(CreateBasicPPT(sam));

                    // Spotted mobile SAMs without radar - add to no-radar list
                    if (sam.Spotted == true && IsMobileSAM(samType) && sam.RadarAlive == false)
                    {
                        // Only no-radar entries get the GetSAMName name and North/East; entries in
                        // the other lists keep sam.Name and no coordinates.
                        var mobileItem = CreateBasicPPT(sam);
                        mobileItem.Name = GetSAMName(sam.Code);
                        // Passed by ref so the North/East writes reach mobileItem even if Camp_PPT
                        // is a value type.
                        SetCoordinates(ref mobileItem);
                        noRadar.Add(mobileItem);
                    }

                    // Check for type-based filters and add to main list
                    ProcessSamTypes(sam, samType, typeFilters, torTypes, enableStationary, actives, ownSide);
                }
                else
                {
                    // Own side SAMs go only to ownSide list
                    ProcessSamTypes(sam, samType, typeFilters, torTypes, enableStationary, ownSide, ownSide);
                }
            }

            // Create arrays
            tblAF_PPT = actives.ToArray();
            tblCheat_PptNoSpot = cheatsNoSpot.ToArray();
            tblCheat_PptOnMove = moving.ToArray();
            tblCheat_PptInActive = inactive.ToArray();
            tblSamNoRadar = noRadar.ToArray();
            tblSamOwnSide = ownSide.ToArray();

            // Each count equals the length of its table above.
            nmbOfPPT = actives.Count;
            nmbOfCheatPPTNoSpot = cheatsNoSpot.Count;
            nmbOfCheatPPTOnMove = moving.Count;
            nmbOfCheatPPTInActive = inactive.Count;
            nmbOfSamNoRadar = noRadar.Count;
            nmbOfSamOwnSide = ownSide.Count;
        }

        /// <summary>
        /// sam is dynamic, so a missing member fails only at run time, when it is read.
        /// </summary>
        private Camp_PPT CreateBasicPPT(dynamic sam)
        {
            return new Camp_PPT()
            {
                FalconX = sam.FalconX,
                FalconY = sam.FalconY,
                FalconZ = sam.FalconZ,
                FalconRNG = sam.FalconRNG,
                Code = sam.Code,
                Name = sam.Name,
                NameId = sam.NameId
            };
        }

        private void SetCoordinates(ref Camp_PPT item)
        {
            // FalconY is passed first and FalconX second, and both degree values are parsed from
            // the one returned string.
            string coords = clsCoordinates.FeetToCoordsBoth(item.FalconY, item.FalconX);
            item.North = clsCoordinates.GetNorthDeg(coords);
            item.East = clsCoordinates.GetEastDeg(coords);
        }
    }
}
