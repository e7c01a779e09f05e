using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using Newtonsoft.Json;
using BridaVex.BmsFile.BMSUtils;

namespace BridaVex.BmsFile.BMSUtils
{
    public partial class MyCamp
    {
        /// <summary>
        /// Adds a marker for a site whose type key is enabled in samTypes, and again if the type is
        /// in sa19Types and the SA19 box is checked. A type matching both paths gets two markers.
        /// Both paths require a working radar.
        /// </summary>
        private void ProcessSamTypes(dynamic sam, string type, Dictionary<string, bool> samTypes, string[] sa19Types, bool chbSA19_Checked, List<Camp_PPT> spottedList, List<Camp_PPT> ownSideList)
        {
            foreach (var item in samTypes)
            {
                if (item.Value && type == item.Key && sam.RadarAlive)
                {
                    // A new entity is built per match, so the two paths never share one instance.
                    Camp_PPT samEntity = CreateBasicPPT(sam);
                    SetCoordinates(ref samEntity);

                    // Comparing the list references means that when both arguments are the same
                    // list, every marker goes to it through the own-side branch.
                    if (sam.Spotted && spottedList != ownSideList)
                    {
                        spottedList.Add(samEntity);
                    }
                    else
                    {
                        ownSideList.Add(samEntity);
                    }
                }
            }

            if (chbSA19_Checked && Array.IndexOf(sa19Types, type) >= 0 && sam.RadarAlive)
            {
                Camp_PPT samEntity = CreateBasicPPT(sam);
                SetCoordinates(ref samEntity);

                if (sam.Spotted && spottedList != ownSideList)
                {
                    spottedList.Add(samEntity);
                }
                else
                {
                    ownSideList.Add(samEntity);
                }
            }
        }
    }
}
