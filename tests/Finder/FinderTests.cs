/*
 * Tests the manual finder's index building and search. The constructor recreates the finder's
 * folder with the shipped Config files. It also writes a Reader.cfg naming pdfreader.sh, and three
 * PDFs: BMS-Manual.pdf under Docs/Manuals, BMS-Training.pdf in Docs, and Other.pdf, which the
 * index leaves out. Tests build the index with InitVars and BuildWordDataTable, query it through
 * Search, and compare sorted manual|section|page strings. They reach SearchForm's private controls
 * and handlers by reflection. RecordsFoundCount starts at -99, so a test can see that a search set
 * it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BMSManualFinder;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Outline;
using UglyToad.PdfPig.Outline.Destinations;
using UglyToad.PdfPig.Writer;
using Xunit;

namespace BridaVex.Tests.Finder
{
    /// <summary>
    /// The manual finder's jobs through BmsManualSearch, SearchEngine and SearchForm, on PDFs the
    /// tests write into a Docs folder under USERPROFILE, with the shipped Config files.
    /// </summary>
    public class FinderTests
    {
        /// <summary>
        /// The repository root, found by walking up from the test binaries until the solution file
        /// appears.
        /// </summary>
        static readonly string Root = FindRoot();
        static readonly string Docs = Path.Combine(Environment.GetEnvironmentVariable("USERPROFILE"), "FinderDocs");

        public FinderTests()
        {
            if (Directory.Exists(BmsManualSearch.MExePath))
            {
                Directory.Delete(BmsManualSearch.MExePath, true);
            }
            Directory.CreateDirectory(Path.Combine(BmsManualSearch.MExePath, "Config"));
            foreach (string cfg in Directory.GetFiles(Path.Combine(Root, "001_BMSManualFinder", "Config")))
            {
                File.Copy(cfg, Path.Combine(BmsManualSearch.MExePath, "Config", Path.GetFileName(cfg)));
            }
            // A result click starts pdfreader.sh. The click test reads the log named by
            // PDFREADER_LOG for the arguments the reader was given.
            File.WriteAllText(Path.Combine(BmsManualSearch.MExePath, "Config", "Reader.cfg"),
                "Reader=" + Path.Combine(Root, "stubs", "PdfReader", "pdfreader.sh") + "\n");
            if (Directory.Exists(Docs))
            {
                Directory.Delete(Docs, true);
            }
            Directory.CreateDirectory(Path.Combine(Docs, "Manuals"));
            // This manual sits one folder below Docs, so the reader must receive its full path
            // from the index, as the click test checks.
            WritePdf(Path.Combine(Docs, "Manuals", "BMS-Manual.pdf"),
                ("Engine Start", "Set the fuel pump switch to norm then wait for the engine start light"),
                ("Navigation", "Select the [mode] page and set 50% gain for a*b steering"),
                ("Appendix", Filler));
            WritePdf(Path.Combine(Docs, "BMS-Training.pdf"),
                ("Mission 1", "Both fuel pumps must run before taxi"),
                ("Mission 2", "Land with fuel pump check done"),
                ("Appendix", Filler));
            // Other.pdf also holds 'fuel pump'. It never shows up in results, and fullPathLookup
            // lists only the other two manuals.
            WritePdf(Path.Combine(Docs, "Other.pdf"), ("Other", "fuel pump"));
            // -99 is not a count any search gives, so
            // SearchFindsWordAndPhraseWithManualSectionPage can see that a search with no hits
            // sets it to 0.
            BmsManualSearch.RecordsFoundCount = -99;
        }

        /// <summary>60 words at the end of each manual, so that the proximity window (50 words each way) stays in one manual.</summary>
        static readonly string Filler = string.Join(" ", Enumerable.Repeat("blank", 60));

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "BridaVex.sln")))
            {
                // Each step drops the last path part, after trimming a trailing separator.
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }

        /// <summary>
        /// Writes a PDF with one page per (section, text), each page bookmarked with its section
        /// (the second one fits its page, with no top), then a link bookmark; the text goes in lines
        /// of 12 words.
        /// </summary>
        static void WritePdf(string path, params (string Section, string Text)[] pages)
        {
            var builder = new PdfDocumentBuilder();
            var font = builder.AddStandard14Font(Standard14Font.Helvetica);
            var nodes = new List<BookmarkNode>();
            for (int i = 0; i < pages.Length; i++)
            {
                var page = builder.AddPage(PageSize.A4);
                string[] words = pages[i].Text.Split(' ');
                for (int line = 0; line * 12 < words.Length; line++)
                {
                    page.AddText(string.Join(" ", words.Skip(line * 12).Take(12)), 10, new PdfPoint(40, 700 - 14 * line), font);
                }
                // Page 2's FitPage bookmark has no coordinates. The index must still give it its
                // section, as the search for 'Steering' returning Navigation|2 shows.
                var destination = i == 1
                    ? new ExplicitDestination(i + 1, ExplicitDestinationType.FitPage, ExplicitDestinationCoordinates.Empty)
                    : new ExplicitDestination(i + 1, ExplicitDestinationType.XyzCoordinates, new ExplicitDestinationCoordinates(0, 800));
                nodes.Add(new DocumentBookmarkNode(pages[i].Section, 0, destination, new BookmarkNode[0]));
            }
            // The trailing link bookmark points to no page, and building the index has to pass
            // over it.
            nodes.Add(new UriBookmarkNode("Forum", 0, "https://www.example.com/", new BookmarkNode[0]));
            builder.Bookmarks = new Bookmarks(nodes);
            File.WriteAllBytes(path, builder.Build());
        }

        static void BuildIndex()
        {
            BmsManualSearch.InitVars(Docs);
            BmsManualSearch.BuildWordDataTable(Docs);
        }

        static List<string> Search(string text, bool prox = false, bool flex = false, bool whole = false)
        {
            BmsManualSearch.Search(text, prox, flex, whole);
            // Flattens the result rows to sorted "manual|section|page" strings, so assertions do
            // not depend on row order.
            return BmsManualSearch.resultsTable.Rows.Cast<DataRow>()
                .Select(r => r["Manual"] + "|" + r["Section"] + "|" + r["Page"]).OrderBy(s => s).ToList();
        }

        static T Field<T>(object form, string name)
        {
            // A wrong name gives a null FieldInfo, and the test fails with a
            // NullReferenceException.
            return (T)typeof(SearchForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static void Call(SearchForm form, string name, params object[] args)
        {
            // Invokes a private handler directly, with the sender and event arguments the UI would
            // pass.
            typeof(SearchForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        [Fact]
        public void StartReadsBackStoredIndex()
        {
            BuildIndex();
            int rows = BmsManualSearch.dataTable.Rows.Count;

            // Called without a folder, InitVars must read back the index BuildIndex stored, with
            // the same row count.
            BmsManualSearch.InitVars();
            using (var form = new SearchForm())
            {
                Assert.True(BmsManualSearch.indexPopulatedFromCSV);
                Assert.Equal(rows, BmsManualSearch.dataTable.Rows.Count);
                Assert.Equal("Index read OK", Field<Label>(form, "patienceLabel").Text);
                Assert.Equal(Docs, Field<TextBox>(form, "docPathTextBox").Text);
                Assert.True(Field<Button>(form, "searchButton").Enabled);
            }
        }

        [Fact]
        public void StoredRowsHoldingASemicolonAreReadBack()
        {
            // Rewrites the manual with semicolons in both a section name and a word, so the stored
            // CSV must keep them inside their fields when it is read back.
            WritePdf(Path.Combine(Docs, "Manuals", "BMS-Manual.pdf"), ("Fuel; Oil", "Check the valve;seal first"), ("Appendix", Filler));
            BuildIndex();
            int rows = BmsManualSearch.dataTable.Rows.Count;

            BmsManualSearch.InitVars();

            Assert.True(BmsManualSearch.indexPopulatedFromCSV);
            Assert.Equal(rows, BmsManualSearch.dataTable.Rows.Count);
            Assert.Equal(new[] { "BMS-Manual.pdf|Fuel; Oil|1" }, Search("valve;seal"));
        }

        [Fact]
        public void WpfFinderStartsWithoutAStoredIndex()
        {
            // A fresh finder folder has no stored index, yet uniqueTerms.csv is still written.
            BmsManualSearchWpf.InitVars(Docs);

            Assert.False(BmsManualSearchWpf.indexPopulatedFromCSV);
            Assert.True(File.Exists(Path.Combine(BmsManualSearchWpf.MExePath, "Files", "uniqueTerms.csv")));
        }

        [Fact]
        public void BuildIndexWritesFilesOfListedManuals()
        {
            BuildIndex();

            foreach (string csv in new[] { "pdfRoot.csv", "pdffiles.csv", "fullPathLookup.csv", "dataTable.csv" })
            {
                Assert.True(BmsManualSearch.csvFileExistsAndNotEmpty(csv), csv);
            }
            Assert.Equal(new[] { "BMS-Manual.pdf", "BMS-Training.pdf" }, BmsManualSearch.fullPathLookup.Keys.OrderBy(k => k));
            Assert.True(BmsManualSearch.indexBuilt);
            // 'light' occurs once, on page 1 under Engine Start.
            DataRow light = BmsManualSearch.dataTable.Select("cleanWord = 'light'").Single();
            Assert.Equal(1, light["PageNo"]);
            Assert.Equal("Engine Start", light["BookmarkName"]);
        }

        [Fact]
        public void SearchFindsWordAndPhraseWithManualSectionPage()
        {
            BuildIndex();

            // 'Steering' matches the lowercase word on page 2. 'fuel pump' matches Engine Start
            // and Mission 2 but not Mission 1's 'fuel pumps'.
            Assert.Equal(new[] { "BMS-Manual.pdf|Navigation|2" }, Search("Steering"));
            Assert.Equal(new[] { "BMS-Manual.pdf|Engine Start|1", "BMS-Training.pdf|Mission 2|2" }, Search("fuel pump"));
            Assert.Empty(Search("afterburner"));
            Assert.Equal(0, BmsManualSearch.RecordsFoundCount);
        }

        [Fact]
        public void ProximityAndWholeWordOptionsChangeResult()
        {
            BuildIndex();

            // No page has 'pump' next to 'engine'. With proximity, Engine Start qualifies, since
            // its 'engine' lies within the 50-word window.
            Assert.Empty(Search("pump engine"));
            Assert.Equal(new[] { "BMS-Manual.pdf|Engine Start|1" }, Search("pump engine", prox: true));
            // A plain search also matches Mission 1's 'pumps'; whole-word search drops it, leaving
            // 2.
            Assert.Equal(3, Search("pump").Count);
            Assert.Equal(2, Search("pump", whole: true).Count);
            Assert.Equal(new[] { "BMS-Training.pdf|Mission 1|1", "BMS-Training.pdf|Mission 2|2" }, Search("pump afterburner taxi", flex: true));
            Assert.Empty(Search("pump afterburner taxi", prox: true));
        }

        [Fact]
        public void ClickOnResultLinkStartsReaderWithFileAndPage()
        {
            string log = Path.Combine(Docs, "reader.log");
            Environment.SetEnvironmentVariable("PDFREADER_LOG", log);
            BuildIndex();
            using (var form = new SearchForm())
            {
                form.Show();
                Field<TextBox>(form, "textBox1").Text = "steering";
                // DoEvents lets the grid fill before the click on row 0, the Navigation hit.
                Call(form, "button1_Click", null, EventArgs.Empty);
                Application.DoEvents();
                var grid = Field<DataGridView>(form, "dataGridView1");
                Call(form, "dataGridView1_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["Link"].Index, 0));
                // The reader starts in its own process, so the test polls for up to 50 × 100 ms
                // for its log.
                for (int i = 0; i < 50 && !File.Exists(log); i++)
                {
                    Thread.Sleep(100);
                }
                form.Close();
            }
            // Cleared, so later reader starts do not write to this log.
            Environment.SetEnvironmentVariable("PDFREADER_LOG", null);

            Assert.Equal("/A page=2 " + Path.Combine(Docs, "Manuals", "BMS-Manual.pdf"), File.ReadAllText(log).Trim());
        }

        [Fact]
        public void OddSearchTextIsTakenLiterally()
        {
            BuildIndex();

            // '*', '[', ']' and '%' have special meaning in DataTable.Select patterns; here they
            // must match only the page that contains them.
            Assert.Equal(new[] { "BMS-Manual.pdf|Navigation|2" }, Search("a*"));
            Assert.Equal(new[] { "BMS-Manual.pdf|Navigation|2" }, Search("[mode]"));
            Assert.Equal(new[] { "BMS-Manual.pdf|Navigation|2" }, Search("50%"));
        }

        [Fact]
        public void DoubleSpaceInPhraseMakesNoEmptyWord()
        {
            BuildIndex();

            // The double space must not make an empty word that changes the hits.
            Assert.Equal(Search("fuel pump"), Search("fuel  pump"));
        }

        [Fact]
        public void IndexOfManualDroppedFromListIsRejected()
        {
            BuildIndex();
            // The stored index still holds BMS-Training.pdf, which the new list drops, so reading
            // it back has to fail with this message.
            File.WriteAllText(Path.Combine(BmsManualSearch.MExePath, "Config", "ManualList.cfg"), "BMS-Manual.pdf\n");

            BmsManualSearch.InitVars();

            Assert.False(BmsManualSearch.indexPopulatedFromCSV);
            Assert.Equal("Stored index contains manuals not in ManualList.cfg. Please rebuild index", BmsManualSearch.indexPopulatedFromCSVMsg);
        }

        [Fact]
        public void SmartTermsDropNumbersVerbsAndCodes()
        {
            BuildIndex();

            BmsManualSearch.WriteUniqueTermsCsv();
            // Smart terms are derived after the unique terms. 'done', 'run', '50%' and 'a*b' must
            // be left out, while 'fuel' and 'steering' stay.
            BmsManualSearch.WriteSmartTermsCSV();

            string[] smart = File.ReadAllLines(Path.Combine(BmsManualSearch.MExePath, "Files", "smartTerms.csv"));
            Assert.Contains("fuel", smart);
            Assert.Contains("steering", smart);
            Assert.DoesNotContain("done", smart);
            Assert.DoesNotContain("run", smart);
            Assert.DoesNotContain("50%", smart);
            Assert.DoesNotContain("a*b", smart);
        }
    }
}
