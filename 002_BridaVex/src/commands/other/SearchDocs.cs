using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using BMSManualFinder;
using BridaVex.openKneeboards;
using BridaVex.setup;
using itextsharp = iTextSharp.text;
using itextpdf = iTextSharp.text.pdf;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Grid;
using System.IO;
using System.Threading;

namespace BridaVex.commands.other
{
    public static class SearchDocs
    {
        private static readonly string MExePath = Path.Combine(Environment.GetEnvironmentVariable("USERPROFILE"), "Saved Games", "DraroNo\\BMSManualFinder" );
        /// <summary>
        /// The folder is chosen once, at type initialization. Changing OK_UseSingleTab later has no
        /// effect until the plugin reloads.
        /// </summary>
        private static readonly string _searchFolderName = Path.Combine(Globals.PluginMiscFolder, (ConfigFile.IsTrue("OK_UseSingleTab") ? "DraroNo" : "Docs" ));
        private static readonly string _searchFileName = Path.Combine(Globals.PluginMiscFolder, (ConfigFile.IsTrue("OK_UseSingleTab") ? "DraroNo" : "Docs" ), "SearchResults.pdf");


        /// <summary>
        /// Check to see if the BMS Manual Finder in already indexed. If not, the database will
        /// need to be built before searching is possible. If already indexed, building
        /// will still occur if the documents or index files are changed.
        /// </summary>
        /// <returns></returns>
        public static bool IsBmsManualIndexed()
        { 
            // All four index files must exist in the Files folder. If any one is missing, the
            // manuals are treated as not indexed.
            List<string> requiredFiles = new List<string> { "dataTable.csv", "fullPathLookup.csv", "pdffiles.csv", "pdfRoot.csv"};

            if (!Directory.Exists(MExePath)) return false;

            string filesFolder = Path.Combine(MExePath, "Files");
            
            if (!Directory.Exists(filesFolder)) return false;

            foreach (var file in requiredFiles)
            {
                string fullPath = Path.Combine(filesFolder, file);

                if (!File.Exists(fullPath))
                {
                    return false; // Stop checking if any file is missing
                }
            }

            return true; // All files exist
        }



        /// <summary>
        /// Takes the last spoken search word and adds it to the global search terms
        /// </summary>
        public static void AddSearchDocTerm()
        {
            string newSearchWords = Globals.vaProxy.Command.Segment(1);

            // The first added term creates the list. It is set back to null after each search or
            // selection.
            if (Globals.SearchDocVars == null)
            {
                Globals.SearchDocVars = new List<string> { newSearchWords };
            }
            else
            {
                Globals.SearchDocVars.Add(newSearchWords);
            }

            WellaVo.WriteToVaLog($"Adding {newSearchWords} to search terms", "blue");
            Config.SaySomething(newSearchWords, true);
        }


        /// <summary>
        /// executes the search of all terms found in global saved search terms
        /// </summary>
        public static void PerformDocSearch()
        {
            Debug.Print("Sending search doc...", 1, "purple");
            SearchDoc(Globals.SearchDocVars);
            // The queued terms are cleared after the search, so the next query starts empty.
            Globals.SearchDocVars = null;
        }



        /// <summary>
        /// Displays the last search results 
        /// </summary>
        public static void ShowSearchResults()
        {
            // ShowSearchResults re-exports the cached table, which overwrites whatever manual
            // SelectDoc last copied into the results file.
            var showCachedTable = Globals.SortedManualDocResults;

            if (showCachedTable == null || showCachedTable.Rows.Count == 0)
            {
                Config.SaySomething("No previous search results are available.");
                return;
            }

            // The iText exporter is used when isFoxVox is set, and Syncfusion is used otherwise.
            // Both write the same file and cache the table on success.
            bool success = !Globals.isFoxVox
                ? ExportToPdf(showCachedTable, "previous search")
                : ExportToPdf_iText(showCachedTable, "previous search");
            if (!success)
            {
                Config.SaySomething("Unable to show the previous search results.");
                return;
            }

            var kbName = ConfigFile.IsTrue("OK_UseSingleTab")
            ? "DraroNo"
            : "DraroNo Docs";
            OpenKneeboardSender.SendCommandToOk("selectTabByName", kbName);
            OpenKneeboardSender.SendCommandToOk("show");

            Config.SaySomething("Select document number");
        }



        /// <summary>
        /// Search all docs and create search results pdf. If no search terms are passed as parameters
        /// then the search terms are taken from the spoken command.
        /// </summary>
        /// <param name="searchWords">Default is null, search terms are taken from the spoken command</param>
        public static void SearchDoc(List<string> searchWords = null)
        {
            List<string> searchVars;

            if (searchWords == null)
            {
                string commandText;

                if (!ConfigFile.IsTrue("UseSearchWildCard"))
                {
                    commandText = (string)Globals.vaProxy.Command.Segment(0);
                }
                else
                {
                    // Extract everything before "wildcard"
                    commandText = (string)Globals.vaProxy.Command.Before();

                }

                // When the wildcard setting is on, the phrase before the wildcard decides the
                // action. "add search term" only queues a term and does not search.
                switch (commandText)
                {
                    case "add search term":
                        AddSearchDocTerm();
                        return;
                }
            }

            // is null if doc search comes from the spoken command
            if (searchWords == null)
            {
                if (ConfigFile.IsTrue("UseSearchWildCard"))
                {
                    // Extract everything after "wildcard"
                    string afterWildcard = Globals.vaProxy.Command.After();
                    // The first Replace removes the joining word " and" between terms. The second
                    // also strips "and" from inside words, so a term like "landing" becomes
                    // "ling".
                    afterWildcard = afterWildcard.Replace(" and", "").Replace("and", "");

                    List<string> words = afterWildcard.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    // At most two terms are used from a wildcard phrase, and any further spoken
                    // words are dropped.
                    searchVars = words.Take(2).ToList();

                } else
                {
                    var val = Globals.vaProxy.Command.Segment(1);
                    var searchWordSegment = new List<string>();

                    // Without the wildcard setting, only a single term is taken from segment 1.
                    searchWordSegment.Add(val);

                    searchVars = searchWordSegment;
                }

            } else
            {
                searchVars = searchWords;
            }
            

            bool exportStatus = SearchAllDocs(searchVars);

            if (exportStatus)
            {
                var kbName = ConfigFile.IsTrue("OK_UseSingleTab")
                    ? "DraroNo"
                    : "DraroNo Docs";
                OpenKneeboardSender.SendCommandToOk("selectTabByName", kbName);
                OpenKneeboardSender.SendCommandToOk("show");
                Config.SaySomething("Select document number");

            } else
            {
                Config.SaySomething("No search entries found.");

            }

            // The queued terms are cleared whether or not there were hits, so the next "add search
            // term" starts a new list.
            Globals.SearchDocVars = null;
        }


        /// <summary>
        /// Choosing a particular search result will open it to the corresponding manual and page
        /// using OpenKneeboard
        /// </summary>
        public static void SelectDoc()
        {
            var stringDocNum = Globals.vaProxy.Command.Segment(1);

            int docNum;
            // A failed parse leaves docNum at 0, so a non-numeric segment and a spoken "zero" are
            // both rejected by the same check below.
            int.TryParse(stringDocNum, out docNum);

            if (docNum == 0)
            {
                WellaVo.WriteToVaLog("Invalid document number", "red");
                PluginSounds.PlayUiSound(PluginSounds.UiSound.Error);
                return;
            }

            // Spoken numbers are 1-based while table rows are 0-based, so "3" reads row index 2.
            // An index past the end returns a null path, which CopyPdfTo then reports as not
            // found.
            var (path, page) = SearchDocs.GetPdfPathAndPage(Globals.SortedManualDocResults, docNum-1);

            // The chosen manual is copied over SearchResults.pdf, so the kneeboard tab that showed
            // the results list now shows the manual. The results list itself stays cached in
            // SortedManualDocResults and can be rebuilt by ShowSearchResults.
            CopyPdfTo(path);

            // The copy finishes before the kneeboard is told to jump to the page. The one second
            // pause gives the kneeboard time to notice the replaced file before the page command
            // arrives.
            Thread.Sleep(1000);

            var kbName = ConfigFile.IsTrue("OK_UseSingleTab")
                ? "DraroNo"
                : "DraroNo Docs";
            OpenKneeboardSender.SendCommandToOk("selectTabByName", kbName, page);

            Globals.SearchDocVars = null; // clear search terms once search results are displayed
        }


        /// <summary>
        /// Search all manuals for search results
        /// </summary>
        /// <param name="searchVars">Search terms</param>
        /// <returns></returns>
        public static bool SearchAllDocs(List<string> searchVars)
        {

            string joined = string.Join(" and ", searchVars);
            Config.SaySomething(
                $"Searching documents for {joined}. Please wait", false);

            var search = new SearchEngine();
            // The database is rebuilt before every search. As the IsBmsManualIndexed summary says,
            // this is what picks up changed manuals or index files.
            search.BuildDatabaseSilent(ConfigFile.GetEntry("BmsManualFolder"));
            var prox = ConfigFile.IsTrue("proxAllCb");
            var whole = ConfigFile.IsTrue("wholeWordCb");
            search.SearchNew(searchVars, prox, whole);
                
            // The rows are sorted by manual, then page, before numbering. SelectDoc resolves a
            // spoken number against this same order through the cached table, so the sort and the
            // export must stay in step.
            BmsManualSearch.resultsTable.DefaultView.Sort = "Manual ASC,Page ASC";
                
            // Get sorted DataTable
            DataTable sortedResultsTable = BmsManualSearch.resultsTable.DefaultView.ToTable();

            // single tab delete old drarono pdf 
            if (ConfigFile.IsTrue("OK_UseSingleTab"))
            {
                // In single-tab mode every file in the shared folder is removed, so a manual
                // copied there by an earlier selection does not stay beside the new results list.
                FileIo.ClearFolder(_searchFolderName);
            }

            bool status;

            if (!Globals.isFoxVox)
            {
                status = ExportToPdf(sortedResultsTable, string.Join(" ", searchVars));
            } else
            {
                status = ExportToPdf_iText(sortedResultsTable, string.Join(" ", searchVars));
            }

            return status;
        }


        /// <summary>
        /// Create Pdf search results file. 
        /// </summary>
        /// <param name="sortedTable">Hit Table</param>
        /// <param name="searchTerm">Search terms</param>
        /// <param name="pageWidth">min default</param>
        /// <returns></returns>
        public static bool ExportToPdf(DataTable sortedTable, string searchTerm, int pageWidth = 800)
        {
            var hits = GetSortedHits(sortedTable);
            if (hits == null || hits.Count == 0) return false;

            var document = new PdfDocument();
            document.PageSettings.Orientation = PdfPageOrientation.Landscape;
            PdfPage page = document.Pages.Add();
            PdfGraphics graphics = page.Graphics;
            PdfStandardFont titleFont = new PdfStandardFont(PdfFontFamily.Helvetica, 14, PdfFontStyle.Bold);

            // Draw title
            graphics.DrawString($"Search Results for: {searchTerm}", titleFont, PdfBrushes.Black, new PointF(10, 10));

            PdfGrid pdfGrid = new PdfGrid();

            // Define DataTable columns
            DataTable table = new DataTable();
            table.Columns.Add("No.");
            table.Columns.Add("Manual");
            table.Columns.Add("Section");
            table.Columns.Add("Page");

            int listLimit = (int.Parse(ConfigFile.GetEntry("BmsManualMaxLines")));
            // The list shows at most BmsManualMaxLines rows, but the cached table keeps every hit.
            // Numbers in the list match row indices in the cache because both follow the same
            // sorted order. If the setting is missing or not an integer, int.Parse throws.
            int useLimit = Math.Min(listLimit, hits.Count);
            
            // Fill rows from the sorted DataTable
            for (int i = 0; i < useLimit; i++)
            {
                var hit = hits[i];
                
                var row = table.NewRow();
                row[0] = (i + 1).ToString();
                row[1] = hit.Manual ?? "";
                row[2] = hit.Section ?? "";
                row[3] = hit.Page.ToString();
                table.Rows.Add(row);
            }

            pdfGrid.DataSource = table;
            pdfGrid.Columns[0].Width = 25;
            pdfGrid.Columns[1].Width = 200;
            pdfGrid.Columns[2].Width = 300;
            pdfGrid.Columns[3].Width = 40;
            pdfGrid.Style.Font = new PdfStandardFont(PdfFontFamily.Helvetica, 9);
            pdfGrid.Style.CellPadding = new PdfPaddings(1, 1, 1, 1);
            pdfGrid.ApplyBuiltinStyle(PdfGridBuiltinStyle.GridTable4);
            pdfGrid.Draw(page, new PointF(10, 40));

            try
            {
                Directory.CreateDirectory(_searchFolderName);
                document.Save(_searchFileName);
                document.Close(true);
                WellaVo.WriteToVaLog($"PDF file created: {_searchFileName}", "pink");
            }
            catch (IOException ex)
            {
                WellaVo.WriteToVaLog($"Error creating PDF: {ex.Message}", "pink");
                document.Close();
            }

            // The results are cached even when Save threw an IOException above, so this method
            // returns true without a file on disk. The iText version returns false in that case.
            Globals.SortedManualDocResults = sortedTable;
            return true;
        }


        /// <summary>
        /// Create Pdf search results file. 
        /// </summary>
        /// <param name="sortedTable">Hit Table</param>
        /// <param name="searchTerm">Search terms</param>
        /// <param name="pageWidth">min default</param>
        /// <returns></returns>
        public static bool ExportToPdf_iText(DataTable sortedTable, string searchTerm, int pageWidth = 800)
        {
            var hits = GetSortedHits(sortedTable);
            if (hits == null || hits.Count == 0) return false;

            try
            {
                int listLimit = (int.Parse(ConfigFile.GetEntry("BmsManualMaxLines")));
                int useLimit = Math.Min(listLimit, hits.Count);

                itextpdf.PdfPTable table = new itextpdf.PdfPTable(4);
                table.WidthPercentage = 100;
                table.SetWidths(new float[] { 30, 200, 300, 50 });

                itextsharp.Font headerFont = itextsharp.FontFactory.GetFont("Helvetica", 10, itextsharp.Font.BOLD, itextsharp.BaseColor.White);
                itextsharp.Font rowFont = itextsharp.FontFactory.GetFont("Helvetica", 9, itextsharp.Font.NORMAL, itextsharp.BaseColor.Black);
                var headerColor = new itextsharp.BaseColor(60, 120, 180);

                string[] headers = { "No.", "Manual", "Section", "Page" };
                foreach (var header in headers)
                {
                    itextpdf.PdfPCell cell = new itextpdf.PdfPCell(new itextsharp.Phrase(header, headerFont))
                    {
                        BackgroundColor = headerColor,
                        Padding = 5,
                    };
                    table.AddCell(cell);
                }

                for (int i = 0; i < useLimit; i++)
                {
                    var hit = hits[i];
                    table.AddCell(new itextsharp.Phrase((i + 1).ToString(), rowFont));
                    table.AddCell(new itextsharp.Phrase(hit.Manual ?? "", rowFont));
                    table.AddCell(new itextsharp.Phrase(hit.Section ?? "", rowFont));
                    table.AddCell(new itextsharp.Phrase(hit.Page.ToString(), rowFont));
                }

                itextsharp.Document pdfDoc = new itextsharp.Document(itextsharp.PageSize.A4.Rotate(), 20, 20, 40, 20);

                using (var fs = new FileStream(_searchFileName, FileMode.Create))
                {
                    itextpdf.PdfWriter.GetInstance(pdfDoc, fs);
                    pdfDoc.Open();

                    itextsharp.Font titleFont = itextsharp.FontFactory.GetFont("Helvetica", 14, itextsharp.Font.BOLD);
                    pdfDoc.Add(new itextsharp.Paragraph($"Search Results for: {searchTerm}", titleFont));
                    pdfDoc.Add(new itextsharp.Paragraph(" "));
                    pdfDoc.Add(table);

                    pdfDoc.Close();
                }

                WellaVo.WriteToVaLog($"PDF file created: {_searchFileName}", "pink");

                // The cache is only updated after the file is written, so a failed export keeps
                // the previous results selectable.
                Globals.SortedManualDocResults = sortedTable;
                return true;
            }
            catch (IOException ex)
            {
                WellaVo.WriteToVaLog($"Error creating PDF: {ex.Message}", "pink");
                return false;
            }
        }


        /// <summary>
        /// Build a List of SearchHits
        /// </summary>
        /// <param name="sortedTable">Search hit results</param>
        /// <returns></returns>
        public static List<SearchHit> GetSortedHits(DataTable sortedTable)
        {
            List<SearchHit> sortedHits = new List<SearchHit>();
            foreach (DataRow row in sortedTable.Rows)
            {
                sortedHits.Add(new SearchHit(row));
            }

            return sortedHits;
        }


        /// <summary>
        /// Get the file path and page number for a given row in the search hits
        /// Ex:   file:///c:/documents/my doc.pdf#page=36
        /// Return c:/documents/my doc.pdf,36
        /// </summary>
        /// <param name="sortedTable"></param>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public static (string FilePath, int Page) GetPdfPathAndPage(DataTable sortedTable, int rowIndex)
        {
            // An out-of-range index or missing table returns (null, -1) instead of throwing.
            if (sortedTable == null || rowIndex < 0 || rowIndex >= sortedTable.Rows.Count) return (null, -1);

            DataRow row = sortedTable.Rows[rowIndex];
            string urlString = row["URL"]?.ToString();
            int pageNumber = -1;

            string fullPath = "";

            if (urlString != null)
            {
                // The Uri constructor throws on a URL that is not absolute. An empty URL cell
                // throws as well, because only null is skipped.
                var uri = new Uri(urlString);
                fullPath = Uri.UnescapeDataString(uri.LocalPath);

                string fragment = uri.Fragment; // "#page=36"
                if (fragment.StartsWith("#page="))
                {
                    if (int.TryParse(fragment.Substring(6), out int page))
                    {
                        pageNumber = page;
                    }
                }
            }

            return (fullPath, pageNumber);
        }


        /// <summary>
        /// Copy the selected manual .pdf to the search results file for OpenKneeboard to use.
        /// </summary>
        /// <returns></returns>
        public static bool CopyPdfTo(string sourcePath)
        {
            if (!File.Exists(sourcePath))
            {
                WellaVo.WriteToVaLog($"Search file pdf not found: {sourcePath}", "red");
                PluginSounds.PlayUiSound(PluginSounds.UiSound.Error);
                return false;
            }

            try
            {
                // The overwrite flag replaces the previous results file or manual. A copy that
                // fails because the file is locked is logged and returns false.
                File.Copy(sourcePath, _searchFileName, true);
                return true;
            }
            catch (IOException)
            {
                WellaVo.WriteToVaLog($"Could not copy search results pdf file: {sourcePath}", "red");
                PluginSounds.PlayUiSound(PluginSounds.UiSound.Error);
                return false;
            }

        }

    }
}
