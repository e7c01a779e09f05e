using System.Collections.Generic;
using BridaVex.setup;

namespace BridaVex.Reports.Templates
{
    /// <summary>
    /// Builds the token values and highlight colours for the radio-channel page.
    /// </summary>
    public static class Comm
    {
        /// <summary>
        /// Returns the token values with frequencies in MHz, plus a colour for each highlighted
        /// token. Token names use one-based channel numbers, so channel 1 reads CampRadio[0].
        /// </summary>
        public static (Dictionary<string, object>, Dictionary<string, string>) Build()
        {
            var dc = Globals.DataCard;
            // CampRadio must hold at least 19 entries, because indexes 0 to 18 are read directly
            // and a shorter list throws before anything is returned.
            var c = Globals.DataCard.CampRadio;
            var t = new Dictionary<string, object>();
            var colors = new Dictionary<string, string>();

            // Dividing by 1000.0 forces floating-point division, so 251000 becomes 251.0 and
            // 243500 becomes 243.5. Integer division would drop the fraction.
            t["uhf_freq1"] = c[0].UHF / 1000.0; t["uhf_com1"] = c[0].UHFcomment;
            t["vhf_freq1"] = c[0].VHF / 1000.0; t["vhf_com1"] = c[0].VHFcomment;
            t["uhf_freq2"] = c[1].UHF / 1000.0; t["uhf_com2"] = c[1].UHFcomment;
            t["vhf_freq2"] = c[1].VHF / 1000.0; t["vhf_com2"] = c[1].VHFcomment;
            t["uhf_freq3"] = c[2].UHF / 1000.0; t["uhf_com3"] = c[2].UHFcomment;
            t["vhf_freq3"] = c[2].VHF / 1000.0; t["vhf_com3"] = c[2].VHFcomment;
            t["uhf_freq4"] = c[3].UHF / 1000.0; t["uhf_com4"] = c[3].UHFcomment;
            t["vhf_freq4"] = c[3].VHF / 1000.0; t["vhf_com4"] = c[3].VHFcomment;
            t["uhf_freq5"] = c[4].UHF / 1000.0; t["uhf_com5"] = c[4].UHFcomment;
            t["vhf_freq5"] = c[4].VHF / 1000.0; t["vhf_com5"] = c[4].VHFcomment;
            t["uhf_freq6"] = c[5].UHF / 1000.0; t["uhf_com6"] = c[5].UHFcomment;
            t["vhf_freq6"] = c[5].VHF / 1000.0; t["vhf_com6"] = c[5].VHFcomment;
            t["uhf_freq7"] = c[6].UHF / 1000.0; t["uhf_com7"] = c[6].UHFcomment;
            t["vhf_freq7"] = c[6].VHF / 1000.0; t["vhf_com7"] = c[6].VHFcomment;
            t["uhf_freq8"] = c[7].UHF / 1000.0; t["uhf_com8"] = c[7].UHFcomment;
            t["vhf_freq8"] = c[7].VHF / 1000.0; t["vhf_com8"] = c[7].VHFcomment;
            t["uhf_freq9"] = c[8].UHF / 1000.0; t["uhf_com9"] = c[8].UHFcomment;
            t["vhf_freq9"] = c[8].VHF / 1000.0; t["vhf_com9"] = c[8].VHFcomment;
            t["uhf_freq10"] = c[9].UHF / 1000.0; t["uhf_com10"] = c[9].UHFcomment;
            t["vhf_freq10"] = c[9].VHF / 1000.0; t["vhf_com10"] = c[9].VHFcomment;
            t["uhf_freq11"] = c[10].UHF / 1000.0; t["uhf_com11"] = c[10].UHFcomment;
            t["vhf_freq11"] = c[10].VHF / 1000.0; t["vhf_com11"] = c[10].VHFcomment;
            t["uhf_freq12"] = c[11].UHF / 1000.0; t["uhf_com12"] = c[11].UHFcomment;
            t["vhf_freq12"] = c[11].VHF / 1000.0; t["vhf_com12"] = c[11].VHFcomment;
            t["uhf_freq13"] = c[12].UHF / 1000.0; t["uhf_com13"] = c[12].UHFcomment;
            t["vhf_freq13"] = c[12].VHF / 1000.0; t["vhf_com13"] = c[12].VHFcomment;
            t["uhf_freq14"] = c[13].UHF / 1000.0; t["uhf_com14"] = c[13].UHFcomment;
            t["vhf_freq14"] = c[13].VHF / 1000.0; t["vhf_com14"] = c[13].VHFcomment;
            t["uhf_freq15"] = c[14].UHF / 1000.0; t["uhf_com15"] = c[14].UHFcomment;
            t["vhf_freq15"] = c[14].VHF / 1000.0; t["vhf_com15"] = c[14].VHFcomment;
            t["uhf_freq16"] = c[15].UHF / 1000.0; t["uhf_com16"] = c[15].UHFcomment;
            t["vhf_freq16"] = c[15].VHF / 1000.0; t["vhf_com16"] = c[15].VHFcomment;
            t["uhf_freq17"] = c[16].UHF / 1000.0; t["uhf_com17"] = c[16].UHFcomment;
            t["vhf_freq17"] = c[16].VHF / 1000.0; t["vhf_com17"] = c[16].VHFcomment;
            t["uhf_freq18"] = c[17].UHF / 1000.0; t["uhf_com18"] = c[17].UHFcomment;
            t["vhf_freq18"] = c[17].VHF / 1000.0; t["vhf_com18"] = c[17].VHFcomment;
            t["uhf_freq19"] = c[18].UHF / 1000.0; t["uhf_com19"] = c[18].UHFcomment;
            t["vhf_freq19"] = c[18].VHF / 1000.0; t["vhf_com19"] = c[18].VHFcomment;

            // Channels 15 to 19 belong to packages 0 to 4. A missing package or a short list gives
            // null here instead of throwing.
            var p15 = dc.Packages != null && dc.Packages.Count > 0 ? dc.Packages[0] : null;
            var p16 = dc.Packages != null && dc.Packages.Count > 1 ? dc.Packages[1] : null;
            var p17 = dc.Packages != null && dc.Packages.Count > 2 ? dc.Packages[2] : null;
            var p18 = dc.Packages != null && dc.Packages.Count > 3 ? dc.Packages[3] : null;
            var p19 = dc.Packages != null && dc.Packages.Count > 4 ? dc.Packages[4] : null;
            // Only the VHF frequency and comment of these five channels are highlighted, never the
            // UHF ones. Every key still gets an entry, even when there is no match.
            colors["vhf_freq15"] = p15?.CallSign == dc.OwnCallSign ? Helpers.OwnColor : "";
            colors["vhf_freq16"] = p16?.CallSign == dc.OwnCallSign ? Helpers.OwnColor : "";
            colors["vhf_freq17"] = p17?.CallSign == dc.OwnCallSign ? Helpers.OwnColor : "";
            colors["vhf_freq18"] = p18?.CallSign == dc.OwnCallSign ? Helpers.OwnColor : "";
            colors["vhf_freq19"] = p19?.CallSign == dc.OwnCallSign ? Helpers.OwnColor : "";
            colors["vhf_com15"] = p15?.CallSign == dc.OwnCallSign ? Helpers.OwnColor : "";
            colors["vhf_com16"] = p16?.CallSign == dc.OwnCallSign ? Helpers.OwnColor : "";
            colors["vhf_com17"] = p17?.CallSign == dc.OwnCallSign ? Helpers.OwnColor : "";
            colors["vhf_com18"] = p18?.CallSign == dc.OwnCallSign ? Helpers.OwnColor : "";
            colors["vhf_com19"] = p19?.CallSign == dc.OwnCallSign ? Helpers.OwnColor : "";
            return (t, colors);
        }
    }
}
