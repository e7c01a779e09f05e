/*
 * Shows runway data in a grid, taken from a TheaterData built over an airport dictionary, and lets
 * the user narrow it by a name substring and a country, then export what is currently shown to a
 * landscape PDF. The grid always binds to the View of one CollectionViewSource. Its Source starts
 * as the full Runways table and is replaced on each filter change by a newly built filtered table.
 * The export methods take headers and binding paths from the grid's visible text columns and rows
 * from that same view, then write the PDF with Syncfusion or iTextSharp, chosen by
 * Globals.isFoxVox.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using iTextSharp.text;
using iTextSharp.text.pdf;
using BridaVex.map;
using BridaVex.setup;
using Microsoft.Win32;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Grid;

namespace BridaVex.Forms.WPF
{
    /// <summary>
    /// Interaction logic for TheaterForm.xaml
    /// </summary>
    public partial class TheaterForm
    {
        #region Fields

        /// <summary>
        /// Country names from TheaterData, copied into the country combo box in the same order; the
        /// first entry is the one selected at start.
        /// </summary>
        private List<string> Countries;
        private readonly TheaterData _theatersData;
        /// <summary>
        /// Holds whichever table is currently shown; ApplyFilter replaces its Source and points the
        /// grid at the new View.
        /// </summary>
        private readonly CollectionViewSource _collectionViewSource = new CollectionViewSource();
        /// <summary>
        /// Stays false while the constructor fills the combo box, so the selection change it causes
        /// does not start a filter.
        /// </summary>
        private bool _isFormLoaded = false;

        #endregion

        #region Constructor

        public TheaterForm(Dictionary<string, Airport> theaterData = null)
        {
            InitializeComponent();
            this.Loaded += InitFrom;
            string version = Globals.PluginVersion;


            // A null argument falls back to the global airport data.
            theaterData ??= Globals.DraroNoAirportsData;

            _theatersData = new TheaterData(theaterData);

            _collectionViewSource.Source = _theatersData.Runways;

            theaterDataGridView.ItemsSource = _collectionViewSource.View;

            Countries = _theatersData.CountryList;

            versionLabel.Content = $"V{version}";


            // Counts every runway in the full table; ApplyFilter does not update this text.
            phraseNumber.Text = $"{_theatersData.Runways.Rows.Count} runways.";

            foreach (string item in Countries)
            {
                countryFilterComboBox.Items.Add(item);
            }

            // This raises SelectionChanged, but _isFormLoaded is still false, so the handler
            // returns without filtering.
            countryFilterComboBox.SelectedIndex = 0;

            string str = Globals.DraroNoTheater?.ToString();
            if (!string.IsNullOrEmpty(str))
            {
                // Capitalises only the first letter, e.g. "korea" becomes "Korea"; a null or empty
                // value is left as is and leaves the title ending after "for ".
                str = char.ToUpper(str[0]) + str.Substring(1);
            }

            formTitle.Text = $"DraroNo BMS Theater Data for {str}";
        }

        #endregion

        #region Events

        /// <summary>
        /// Handler for Loaded, which fires after the constructor has finished.
        /// </summary>
        private void InitFrom(object sender, RoutedEventArgs e)
        {
            _isFormLoaded = true; // No filter added until initialization is complete
        }

        private void CountryCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_isFormLoaded) return;
            ApplyFilter();
        }

        private void FilterNameBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!_isFormLoaded) return;
            ApplyFilter();
        }

        /// <summary>
        /// Rebuilds the shown table from the full Runways table each time, so filters never stack
        /// on an earlier result. The two conditions combine with AND, and the Where clauses run
        /// only when ToList is called.
        /// </summary>
        private void ApplyFilter()
        {
            // Trimmed and lowercased, so "  ABC " matches any name containing "abc" in any case.
            string filterName = nameFilterTextBox.Text.Trim().ToLowerInvariant();
            string filterCountry = countryFilterComboBox.SelectedItem?.ToString()?.ToLowerInvariant();

            IEnumerable<DataRow> filteredRows = _theatersData.Runways.AsEnumerable();

            if (!string.IsNullOrEmpty(filterName))
            {
                filteredRows = filteredRows.Where(row =>
                {
                    string rowName = row["Name"]?.ToString()?.ToLowerInvariant() ?? "";
                    return rowName.Contains(filterName);
                });
            }

            // Country must match the whole value, ignoring case; "all" in any case turns this
            // filter off.
            if (!string.IsNullOrEmpty(filterCountry) && filterCountry != "all")
            {
                filteredRows = filteredRows.Where(row =>
                {
                    string rowCountry = row["Country"]?.ToString()?.ToLowerInvariant() ?? "";
                    return rowCountry == filterCountry;
                });
            }

            List<DataRow> filteredList = filteredRows.ToList();

            // CopyToDataTable throws on an empty sequence, so an empty result uses Clone instead,
            // which keeps the columns with no rows and lets the grid show an empty table.
            DataTable filteredTable = filteredList.Count > 0 ? filteredList.CopyToDataTable() : _theatersData.Runways.Clone();

            _collectionViewSource.Source = filteredTable;
            // A new Source gives a new View, so the grid has to be pointed at it again.
            theaterDataGridView.ItemsSource = _collectionViewSource.View;
        }

        private void SavePdf_Click(object sender, RoutedEventArgs e)
        {
            var saveFileDialog = new SaveFileDialog
            {
                FileName = "TheaterData",
                DefaultExt = ".pdf",
                Filter = "PDF documents (.pdf)|*.pdf"
            };

            // A cancelled dialog does nothing. Both exporters get _collectionViewSource, so the
            // PDF holds only the rows that pass the current filter.
            if (saveFileDialog.ShowDialog() == true)
            {
                if (!Globals.isFoxVox)
                {
                    ExportToPdfSv(saveFileDialog.FileName, theaterDataGridView, _collectionViewSource);
                }
                else
                {
                    ExportToPdfSv_iText(saveFileDialog.FileName, theaterDataGridView, _collectionViewSource);
                }
            }
        }


        /// <summary>
        /// Exports with iTextSharp. Only visible DataGridTextColumns are used; columns of any other
        /// type are skipped entirely.
        /// </summary>
        public static void ExportToPdfSv_iText(string filename, DataGrid dataGrid, CollectionViewSource collectionViewSource)
        {
            var allData = new List<List<string>>();
            var headers = new List<string>();
            var bindingPaths = new List<string>();

            foreach (var column in dataGrid.Columns)
            {
                if (column.Visibility != Visibility.Visible) continue;

                if (column is DataGridTextColumn textColumn)
                {
                    headers.Add(textColumn.Header?.ToString() ?? "");
                    if (textColumn.Binding is System.Windows.Data.Binding binding && binding.Path != null)
                    {
                        bindingPaths.Add(binding.Path.Path);
                    }
                }
            }

            var viewSource = collectionViewSource.View;
            if (viewSource != null)
            {
                foreach (var item in viewSource)
                {
                    var row = new List<string>();
                    foreach (var propPath in bindingPaths)
                    {
                        string value = "";
                        // DataTable-backed views yield DataRowView items, read by column name; any
                        // other item is read by reflection through a property of the same name,
                        // and a missing property or a null value gives "".
                        if (item is DataRowView drv)
                        {
                            value = drv[propPath]?.ToString() ?? "";
                        }
                        else
                        {
                            var prop = item.GetType().GetProperty(propPath);
                            if (prop != null)
                            {
                                value = prop.GetValue(item)?.ToString() ?? "";
                            }
                        }
                        row.Add(value);
                    }
                    allData.Add(row);
                }
            }

            try
            {
                // Create iTextSharp PDF document
                var file = new Document(PageSize.A4.Rotate(), 20f, 20f, 20f, 20f);
                using (var stream = new FileStream(filename, FileMode.Create))
                {
                    // Ties the writer to the stream; this has to happen before Open so that the
                    // writer receives the content.
                    PdfWriter.GetInstance(file, stream);
                    file.Open();

                    // Add title
                    var titleFont = FontFactory.GetFont(FontFactory.HELVETICA, 14, Font.BOLD);
                    Paragraph title = new Paragraph($"DraroNo Theater data for {Globals.DraroNoTheater}", titleFont)
                    {
                        SpacingAfter = 20f
                    };
                    file.Add(title);

                    // Create table
                    PdfPTable table = new PdfPTable(headers.Count)
                    {
                        WidthPercentage = 100
                    };

                    // Set column widths similar to Syncfusion (adjusted for iTextSharp)
                    float[] columnWidths = headers.Select(header =>
                    {
                        // Header names are matched in lowercase, so "Name" and "NAME" both get
                        // 100. In iTextSharp these are relative widths spread over the full page
                        // width, e.g. a name column comes out 100/70 as wide as a country column;
                        // unknown headers get 80.
                        switch (header.ToLower())
                        {
                            case "country": return 70f;
                            case "phrase": return 180f;
                            case "remark": return 150f;
                            case "#":
                            case "no": return 20f;
                            case "lat":
                            case "long": return 65f;
                            case "gnd":
                            case "twr":
                            case "dep":
                            case "apr":
                            case "vhf":
                            case "atis": return 50f;
                            case "elev":
                            case "tcn": return 35f;
                            case "rwy": return 60f;
                            case "name": return 100f;
                            case "ils": return 80f;
                            default: return 80f;
                        }
                    }).ToArray();

                    table.SetWidths(columnWidths);

                    // Add headers
                    var headerFont = FontFactory.GetFont(FontFactory.HELVETICA, 11, Font.BOLD, BaseColor.White);
                    BaseColor headerBackColor = new BaseColor(0, 102, 204); // Dark blue similar to Dark600 theme

                    // Header cells are added first, so they fill the table's first row; later
                    // cells wrap to a new row after every headers.Count cells.
                    foreach (var header in headers)
                    {
                        PdfPCell cell = new PdfPCell(new Phrase(header, headerFont))
                        {
                            BackgroundColor = headerBackColor,
                            HorizontalAlignment = Element.ALIGN_CENTER,
                            Padding = 5f
                        };
                        table.AddCell(cell);
                    }

                    // Add data rows
                    var cellFont = FontFactory.GetFont(FontFactory.HELVETICA, 10, Font.NORMAL, BaseColor.Black);
                    foreach (var rowData in allData)
                    {
                        foreach (var value in rowData)
                        {
                            PdfPCell cell = new PdfPCell(new Phrase(value, cellFont))
                            {
                                Padding = 4f,
                                HorizontalAlignment = Element.ALIGN_LEFT
                            };
                            table.AddCell(cell);
                        }
                    }

                    file.Add(table);
                    // Closed inside the using block, so the document is written out before the
                    // stream is disposed.
                    file.Close();
                }

                WpfMessageBox.Show("PDF file created successfully!", "Success", 
                    WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
            }
            catch (Exception ioEx) when (ioEx is IOException or UnauthorizedAccessException)
            {
                // A locked or read-only target shows a message instead of throwing.
                WpfMessageBox.Show("Error creating PDF: " + ioEx.Message + 
                               ". Ensure the file is not open in another application.", "Error", 
                               WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Any other failure is passed to WellaVo.LogException with the method name and
                // then rethrown to the caller.
                WellaVo.LogException(ex, "ExportToPdfSv_iText");
                throw;
            }
        }

        /// <summary>
        /// Exports with Syncfusion; it collects headers and rows the same way as
        /// ExportToPdfSv_iText, then renders them through a PdfGrid.
        /// </summary>
        public static void ExportToPdfSv(string filename, DataGrid dataGrid, CollectionViewSource collectionViewSource)
        {
            var allData = new List<List<string>>();
            var headers = new List<string>();
            var bindingPaths = new List<string>();

            // Get headers and binding paths from where the column visibility is Visible
            foreach (var column in dataGrid.Columns)
            {
                if (column.Visibility != Visibility.Visible) continue; // Skip non-visible columns

                if (column is DataGridTextColumn textColumn)
                {
                    headers.Add(textColumn.Header?.ToString() ?? "");
                    if (textColumn.Binding is System.Windows.Data.Binding binding && binding.Path != null)
                    {
                        bindingPaths.Add(binding.Path.Path);
                    }
                }
            }

            var viewSource = collectionViewSource.View;
            if (viewSource != null)
            {
                foreach (var item in viewSource)
                {
                    var row = new List<string>();
                    foreach (var propPath in bindingPaths)
                    {
                        string value = "";
                        if (item is DataRowView drv)
                        {
                            value = drv[propPath]?.ToString() ?? "";
                        }
                        else
                        {
                            var prop = item.GetType().GetProperty(propPath);
                            if (prop != null)
                            {
                                value = prop.GetValue(item)?.ToString() ?? "";
                            }
                        }
                        row.Add(value);
                    }
                    allData.Add(row);
                }
            }

            // Create PDF document in landscape orientation
            var pdfDoc = new Syncfusion.Pdf.PdfDocument();
            pdfDoc.PageSettings.Orientation = PdfPageOrientation.Landscape;
            var page = pdfDoc.Pages.Add();
            var graphics = page.Graphics;
            var titleFont = new PdfStandardFont(PdfFontFamily.Helvetica, 14, PdfFontStyle.Bold);
            string title = $"DraroNo Theater data for {Globals.DraroNoTheater}";
            // The title sits at the top left, and the grid is drawn at y = 40 so that it starts
            // below the title.
            graphics.DrawString(title, titleFont, PdfBrushes.Black, new System.Drawing.PointF(10, 10));

            // Create PDF grid
            var pdfGrid = new PdfGrid();

            // Create a DataTable from our data list
            DataTable dataTable = new DataTable();

            // Add columns based on our headers
            foreach (var header in headers)
            {
                // Headers become column names: an empty header gets a default name, and two
                // visible columns with the same header would make Add throw.
                dataTable.Columns.Add(header);
            }

            // Add rows from allData list
            foreach (var rowData in allData)
            {
                DataRow dr = dataTable.NewRow();
                // Cells are filled by position, so column i of the PDF holds the value from
                // binding path i.
                for (int i = 0; i < headers.Count; i++)
                {
                    dr[i] = rowData[i];
                }

                dataTable.Rows.Add(dr);
            }

            // Assign DataTable to grid
            pdfGrid.DataSource = dataTable;

            // Set column widths
            for (int i = 0; i < pdfGrid.Columns.Count; i++)
            {
                switch (headers[i].ToLower())
                {
                    case "country":
                        pdfGrid.Columns[i].Width = 70;
                        break;
                    case "phrase":
                        pdfGrid.Columns[i].Width = 180;
                        break;
                    case "remark":
                        pdfGrid.Columns[i].Width = 150;
                        break;
                    case "#":
                    case "no":
                        pdfGrid.Columns[i].Width = 20;
                        break;
                    case "lat":
                    case "long":
                        pdfGrid.Columns[i].Width = 65;
                        break;
                    case "gnd":
                    case "twr":
                    case "dep":
                    case "apr":
                    case "vhf":
                    case "atis":
                        pdfGrid.Columns[i].Width = 50;
                        break;
                    case "elev":
                    case "tcn":
                        pdfGrid.Columns[i].Width = 35;
                        break;
                    case "rwy":
                        pdfGrid.Columns[i].Width = 60;
                        break;
                    case "name":
                        pdfGrid.Columns[i].Width = 100;
                        break;
                    case "ils":
                        pdfGrid.Columns[i].Width = 80;
                        break;
                    default:
                        pdfGrid.Columns[i].Width = 80;
                        break;
                }
            }

            pdfGrid.ApplyBuiltinStyle(PdfGridBuiltinStyle.GridTable3Accent6);

            try
            {
                // Draw failures are logged under the method name and rethrown, and nothing is
                // saved.
                pdfGrid.Draw(page, new System.Drawing.PointF(10, 40));
            }
            catch (Exception ex)
            {
                WellaVo.LogException(ex, "ExportToPdfSv");
                throw;
            }

            try
            {
                pdfDoc.Save(filename);
                // The true argument asks Syncfusion for a complete close once the file is saved.
                pdfDoc.Close(true);
                WpfMessageBox.Show("PDF file created successfully!", "Success", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
            }
            catch (Exception ioEx) when (ioEx is IOException or UnauthorizedAccessException)
            {
                WpfMessageBox.Show("Error creating PDF: " + ioEx.Message + ".  Ensure the file is not open in another application.", "Error", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Error);
                // After a save failure the document is still closed, so it is not left open.
                pdfDoc.Close();
            }
        }
        #endregion

        private void ClearFilter_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Setting Text raises TextChanged, which runs ApplyFilter again; the country selection
            // stays in effect.
            nameFilterTextBox.Text = "";
        }
    }

}
