/*
 * Tests the voice document search and the kneeboard commands from end to end. The constructor
 * starts the plugin host and a simulator environment and clears the plugin folder. It points the
 * config at the kneeboard executable and a new manual folder, then builds the finder's word index
 * from two generated PDFs, so every test starts from the same index. Each test sets the spoken
 * phrase with Say and calls a SearchDocs entry point, or sends the phrase through the sim command
 * table. It then checks the results PDF (read back with PdfPig), the commands recorded for the
 * kneeboard and the spoken replies. Dispose resets the shared globals that searches and setup
 * change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BMSManualFinder;
using BridaVex.commands;
using BridaVex.commands.other;
using BridaVex.commands.sim;
using BridaVex.map;
using BridaVex.openKneeboards;
using BridaVex.setup;
using BridaVex.Tests.Common;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Outline;
using UglyToad.PdfPig.Outline.Destinations;
using UglyToad.PdfPig.Writer;
using VoiceAttackHost;
using Xunit;

namespace BridaVex.Tests.Docsearch
{
    /// <summary>
    /// The voice manual search and the kneeboard commands, over an index the manual finder builds
    /// from test PDFs; the kneeboard is the C API stand-in, which records each command sent.
    /// </summary>
    public class DocsearchTests : IDisposable
    {
        /// <summary>
        /// Every path in this class lies under USERPROFILE, so the tests only write inside the
        /// user's profile.
        /// </summary>
        private static readonly string Home = Environment.GetEnvironmentVariable("USERPROFILE");
        private static readonly string Docs = Path.Combine(Home, "DocsearchDocs");
        /// <summary>
        /// The search writes its results list here, and SelectDoc writes the chosen manual here.
        /// ResultsText reads this file, and several tests assert it is absent when nothing should
        /// be written. It sits under the PluginMiscFolder that the constructor sets.
        /// </summary>
        private static readonly string Results = Path.Combine(Home, "Saved Games", "DraroNo", "PluginMisc", "Docs", "SearchResults.pdf");
        private readonly VaProxy _proxy;
        private readonly SimEnv _sim;
        /// <summary>
        /// Captured before SimComm can replace Globals.SimCommands, so Dispose can put the shared
        /// table back.
        /// </summary>
        private readonly Dictionary<string, SimCmd> _simCommands = Globals.SimCommands;

        public DocsearchTests()
        {
            _proxy = PluginEnv.Start();
            _sim = new SimEnv();
            // as VA_Init1 sets it; SearchDocs fixes its result file from it when first used
            Globals.PluginMiscFolder = Path.Combine(Home, "Saved Games", "DraroNo", "PluginMisc");
            // Deleting the plugin folder also removes a results PDF left by an earlier test, which
            // the File.Exists(Results) checks rely on.
            if (Directory.Exists(Globals.PluginMiscFolder)) Directory.Delete(Globals.PluginMiscFolder, true);
            ConfigFile.AddEntry("OK_Path", Path.Combine(SimEnv.RepoDir, "stubs", "OpenKneeboard", "Install", "OpenKneeboardApp.exe"));
            ConfigFile.AddEntry("BmsManualFolder", Docs);
            // These copied kneeboard settings hold the profiles and tabs that decide whether a tab
            // command is sent; see TabMissingFromTheActiveProfileIsNotSent.
            CopyFolder(Path.Combine(SimEnv.RepoDir, "stubs", "OpenKneeboard", "Settings"), Path.Combine(Home, "AppData", "Local", "OpenKneeboard", "Settings"));

            // the manual finder's settings and its index of the test manuals
            if (Directory.Exists(BmsManualSearch.MExePath)) Directory.Delete(BmsManualSearch.MExePath, true);
            CopyFolder(Path.Combine(SimEnv.RepoDir, "001_BMSManualFinder", "Config"), Path.Combine(BmsManualSearch.MExePath, "Config"));
            // A fresh manual folder holds only these two PDFs. 'pump' then occurs in Engine Start,
            // in Mission 1 (as 'pumps') and in Mission 2, which gives the three hits that the
            // first test expects.
            if (Directory.Exists(Docs)) Directory.Delete(Docs, true);
            Directory.CreateDirectory(Docs);
            WritePdf(Path.Combine(Docs, "BMS-Manual.pdf"),
                ("Engine Start", "Set the fuel pump switch to norm then start"),
                ("Navigation", "Select the steerpoint page"));
            WritePdf(Path.Combine(Docs, "BMS-Training.pdf"),
                ("Mission 1", "Both fuel pumps must run before taxi"),
                ("Mission 2", "Check the fuel pump"));
            // The folder is initialised and indexed only after both PDFs exist. SearchDoc later
            // searches the index these two calls build.
            BmsManualSearch.InitVars(Docs);
            BmsManualSearch.BuildWordDataTable(Docs);
        }

        public void Dispose()
        {
            // Resets the static state that tests share: the isFoxVox flag set in
            // ShowSearchResultsWritesTheLastResultsAgain, the pending added terms, the kept
            // results used by ShowSearchResults, and the command table that SimComm may have
            // replaced.
            _sim.Dispose();
            Globals.isFoxVox = false;
            Globals.SearchDocVars = null;
            Globals.SortedManualDocResults = null;
            Globals.PluginMiscFolder = "";
            Globals.SimCommands = _simCommands;
        }

        /// <summary>
        /// Copies each file below from to the same relative path below to, creating folders and
        /// overwriting files. The Substring drops from and its separator; for example, from 'a/b'
        /// and file 'a/b/c/d.json' give 'c/d.json'.
        /// </summary>
        private static void CopyFolder(string from, string to)
        {
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, file.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }

        /// <summary>One page per (section, text), each bookmarked with its section.</summary>
        private static void WritePdf(string path, params (string Section, string Text)[] pages)
        {
            var builder = new PdfDocumentBuilder();
            var font = builder.AddStandard14Font(Standard14Font.Helvetica);
            var nodes = new List<BookmarkNode>();
            for (int i = 0; i < pages.Length; i++)
            {
                // Each page holds its whole text as one 10-point line at y=700 on an A4 page.
                builder.AddPage(PageSize.A4).AddText(pages[i].Text, 10, new PdfPoint(40, 700), font);
                // Destination page numbers start at 1, hence i + 1. The results list reports the
                // section and page taken from these bookmarks, for example Mission 2 on page 2.
                var destination = new ExplicitDestination(i + 1, ExplicitDestinationType.XyzCoordinates, new ExplicitDestinationCoordinates(0, 800));
                nodes.Add(new DocumentBookmarkNode(pages[i].Section, 0, destination, new BookmarkNode[0]));
            }
            builder.Bookmarks = new Bookmarks(nodes);
            File.WriteAllBytes(path, builder.Build());
        }

        /// <summary>
        /// Fills both the segment list and the space-joined phrase, the way a recognized voice
        /// command would. For example, ("search document for", "pump") gives the phrase "search
        /// document for pump".
        /// </summary>
        private void Say(params string[] segments)
        {
            _proxy.Command.Segments = segments.ToList();
            _proxy.Command.Phrase = string.Join(" ", segments);
        }

        /// <summary>The words of the results list, one string per line of the PDF.</summary>
        private static string ResultsText()
        {
            // Joins every word of every page with single spaces, so the header, the column titles
            // and the rows compare as one string.
            using (var pdf = UglyToad.PdfPig.PdfDocument.Open(Results))
            {
                return string.Join(" ", pdf.GetPages().SelectMany(p => p.GetWords()).Select(w => w.Text));
            }
        }

        /// <summary>
        /// The two kneeboard commands expected whenever a results list is shown: switch to the docs
        /// tab, then show the kneeboard.
        /// </summary>
        private static readonly string[] ShowDocs =
        {
            "SetTabByName {\"Name\": \"DraroNo Docs\"}",
            "RemoteUserAction SHOW"
        };

        [Fact]
        public void SearchDocListsTheHitsAndShowsThemOnTheKneeboard()
        {
            Say("search document for", "pump");

            SearchDocs.SearchDoc();

            // The hits are numbered 1 to 3. That number is what "select document" picks:
            // SelectDocShowsThePageOfTheChosenManual uses 3 to get BMS-Training.pdf at page 2.
            Assert.Equal("Search Results for: pump No. Manual Section Page " +
                         "1 BMS-Manual.pdf Engine Start 1 " +
                         "2 BMS-Training.pdf Mission 1 1 " +
                         "3 BMS-Training.pdf Mission 2 2", ResultsText());
            Assert.Equal(ShowDocs, _sim.Record("kneeboard"));
            Assert.Equal(new[] { "Searching documents for pump. Please wait", "Select document number" }, PluginEnv.Spoken());
        }

        [Fact]
        public void WildcardSearchTakesTwoWordsAfterTheCommand()
        {
            ConfigFile.AddEntry("UseSearchWildCard", true);
            // The wildcard option only takes effect once InitProfile has read the config entry.
            PluginEnv.Invoke(_proxy, "InitProfile");

            // Only the two words after the command are used. 'fuel' and 'pump' are searched, and
            // 'and taxi' is dropped, as the header "fuel pump" shows.
            PluginEnv.Invoke(_proxy, "SimSearch", "search document for fuel and pump and taxi");

            // "fuel pump" as a phrase: the pumps of Mission 1 are not it
            Assert.Equal("Search Results for: fuel pump No. Manual Section Page " +
                         "1 BMS-Manual.pdf Engine Start 1 " +
                         "2 BMS-Training.pdf Mission 2 2", ResultsText());
        }

        [Fact]
        public void AddedSearchTermsAreSearchedTogether()
        {
            Say("add search term", "fuel");
            SearchDocs.SearchDoc();
            Say("add search term", "pumps");
            SearchDocs.SearchDoc();
            // Each "add search term" only stores and speaks back the word. No results file exists
            // until PerformDocSearch runs.
            Assert.False(File.Exists(Results));

            // Searches the stored terms together and then clears them, which is why SearchDocVars
            // is null afterwards.
            SearchDocs.PerformDocSearch();

            // Only Mission 1 holds both 'fuel' and 'pumps'; the other pages say 'pump'.
            Assert.Equal("Search Results for: fuel pumps No. Manual Section Page 1 BMS-Training.pdf Mission 1 1", ResultsText());
            Assert.Null(Globals.SearchDocVars);
            Assert.Equal(new[] { "fuel", "pumps", "Searching documents for fuel and pumps. Please wait", "Select document number" }, PluginEnv.Spoken());
        }

        [Fact]
        public void SearchWithoutHitsSaysSo()
        {
            Say("search document for", "afterburner");

            SearchDocs.SearchDoc();

            // 'afterburner' appears in neither PDF, so no file is written and nothing is sent to
            // the kneeboard.
            Assert.False(File.Exists(Results));
            Assert.Empty(_sim.Record("kneeboard"));
            Assert.Equal("No search entries found.", PluginEnv.Spoken().Last());
        }

        [Fact]
        public void SelectDocShowsThePageOfTheChosenManual()
        {
            Say("search document for", "pump");
            SearchDocs.SearchDoc();
            // Drops the commands sent by the search itself, so only SelectDoc's command is
            // checked.
            _sim.ClearRecord();

            // Hit 3 of the 'pump' search is BMS-Training.pdf, Mission 2. The whole manual is
            // copied over the results file byte for byte, and the kneeboard opens the docs tab at
            // page 2.
            Say("select document", "3");
            SearchDocs.SelectDoc();

            Assert.Equal(File.ReadAllBytes(Path.Combine(Docs, "BMS-Training.pdf")), File.ReadAllBytes(Results));
            Assert.Equal(new[] { "SetTabByName { \"Name\": \"DraroNo Docs\", \"PageNumber\": 2}" }, _sim.Record("kneeboard"));
        }

        [Fact]
        public void ShowSearchResultsWritesTheLastResultsAgain()
        {
            Say("show search results");
            SearchDocs.ShowSearchResults();
            // Before any search there are no kept results, so only the spoken notice follows.
            Assert.Equal(new[] { "No previous search results are available." }, PluginEnv.Spoken());

            Say("search document for", "steerpoint");
            SearchDocs.SearchDoc();
            Say("select document", "1");
            SearchDocs.SelectDoc();
            // SelectDoc has overwritten the results file with the manual itself. The final check
            // therefore shows that ShowSearchResults writes the list again from the kept results,
            // headed "previous search".
            _sim.ClearRecord();
            // the other PDF writer (iTextSharp) this time
            Globals.isFoxVox = true;

            Say("show search results");
            SearchDocs.ShowSearchResults();

            Assert.Equal("Search Results for: previous search No. Manual Section Page 1 BMS-Manual.pdf Navigation 2", ResultsText());
            Assert.Equal(ShowDocs, _sim.Record("kneeboard"));
        }

        /// <summary>Says a sim command, with the segments its row makes, through the shipped command table.</summary>
        private void SimComm(params string[] segments)
        {
            // The shipped command table is generated only when its "clear search" row is missing.
            // It replaces the global table, and Dispose restores the original.
            if (!Globals.SimCommands.ContainsKey("clear search"))
            {
                Globals.SimCommands = new Dictionary<string, SimCmd>();
                CommandGen.GenAllCommand();
            }
            Say(segments);
            // Sends the phrase set by Say through the generated table, as a recognized sim command
            // would.
            CmdSelect.Send("SimComm");
        }

        [Fact]
        public void KneeboardCommandsReachTheKneeboard()
        {
            // The night profile command takes its profile name from this entry, which gives
            // SetProfileByName Night.
            ConfigFile.AddEntry("OK_ProfileNameNight", "Night");

            SimComm("show kneeboard");
            SimComm("hide kneeboard");
            SimComm("next page");
            SimComm("previous page");
            SimComm("next tab");
            SimComm("previous tab");
            SimComm("kneeboard brighter");
            SimComm("kneeboard night profile");
            // A brightness of 50 is sent in absolute mode as the fraction 0.5.
            SimComm("set", "kneeboard", "brightness", "50");
            SimComm("show map on kneeboard");

            Assert.Equal(new[]
            {
                "RemoteUserAction SHOW", "RemoteUserAction HIDE", "RemoteUserAction NEXT_PAGE", "RemoteUserAction PREVIOUS_PAGE",
                "RemoteUserAction NEXT_TAB", "RemoteUserAction PREVIOUS_TAB", "RemoteUserAction INCREASE_BRIGHTNESS",
                "SetProfileByName {\"Name\": \"Night\"}",
                "SetBrightness { \"Mode\": \"Absolute\", \"Brightness\": 0.5}",
                "SetTabByName {\"Name\": \"DraroNo Maps\"}", "RemoteUserAction SHOW"
            }, _sim.Record("kneeboard"));
        }

        [Fact]
        public void ClearSearchDropsTheAddedTerms()
        {
            Say("add search term", "fuel");
            SearchDocs.SearchDoc();

            // Clearing through the command table drops the stored term; "cleared" is spoken after
            // the echoed "fuel".
            SimComm("clear search");

            Assert.Null(Globals.SearchDocVars);
            Assert.Equal(new[] { "fuel", "cleared" }, PluginEnv.Spoken());
        }

        [Fact]
        public void TabMissingFromTheActiveProfileIsNotSent()
        {
            // The copied Default profile has no such tab, so nothing reaches the kneeboard and a
            // log line reports it.
            OpenKneeboardSender.SendCommandToOk("selectTabByName", "DraroNo Music");

            Assert.Empty(_sim.Record("kneeboard"));
            Assert.Contains(_proxy.LogLines, l => l.Message == "there is no DraroNo Music tab in Default profile.");
        }

        [Fact]
        public void ShowChartShowsTheChartsOfTheNearestAirport()
        {
            Globals.FalconDir = _sim.FalconDir;
            ChartsTests.LinkTheaterSpellings(_sim.FalconDir);
            Globals.TheaterDataFolder = Path.Combine(PluginEnv.DataDir, "Theaters");
            AirportsData.Save("Korea KTO", Map.MapData.Airports());
            AirportsData.DefineTheater("Korea KTO");
            // Places the aircraft at 37.0, 127.0, which makes Osan the nearest airport in the
            // saved Korea KTO table.
            _sim.EditFlightData(j =>
            {
                j["latitude"] = 37.0;
                j["longitude"] = 127.0;
            });
            // the position is read only while the simulator flies
            _sim.StartFalcon();
            try
            {
                // Writes the nearest airport's chart into the Charts folder, then switches to the
                // charts tab and shows the kneeboard.
                OpenKneeboardSender.ShowChart();

                Assert.Equal(new[] { "1_Osan_airport.png" }, Directory.GetFiles(Path.Combine(Home, "Saved Games", "DraroNo", "PluginMisc", "Charts")).Select(Path.GetFileName));
                Assert.Equal(new[] { "SetTabByName {\"Name\": \"DraroNo Charts\"}", "RemoteUserAction SHOW" }, _sim.Record("kneeboard"));
            }
            finally
            {
                // Resets the theater and airport globals that this test's setup filled, since
                // Dispose does not reset them.
                Globals.FalconDir = "";
                Globals.DraroNoTheater = "";
                Globals.DraroNoAirportsData.Clear();
                Globals.DraroNoRunway = new Airport();
            }
        }
    }
}
