using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using Window = System.Windows.Window;
using System.ComponentModel;
using System.IO;
using System.Windows.Controls;
using Microsoft.Win32;
using Newtonsoft.Json;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Grid;
using Syncfusion.Pdf.Graphics;
using Brushes = Syncfusion.Pdf.Graphics.PdfBrushes;
using PdfDocument = Syncfusion.Pdf.PdfDocument;
using PdfPage = Syncfusion.Pdf.PdfPage;
using BridaVex.setup;
using CheckBox = System.Windows.Controls.CheckBox;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace BridaVex.Forms.WPF;

public partial class PhraseForm : Window
{
    private List<string> _categories;
    private readonly keyStrokes.PhrasesData _phrasesData;
    private readonly keyStrokes.PhrasesData _phrasesDataExpanded;
    private readonly CollectionViewSource _collectionViewSource = new();
    private readonly CollectionViewSource _collectionViewSourceExpanded = new();
    private bool _isFormLoaded = false;
    private int _filterRequest;

    public PhraseForm()
    {
        InitializeComponent();
        SizeToContent = SizeToContent.Manual;
        Loaded += InitFrom;

        var version = Globals.PluginVersion;
        _phrasesData = Globals.PhrasesData;
        _phrasesDataExpanded = Globals.PhrasesDataExpanded;

        _categories = _phrasesData.Categories;
        // Removing and reinserting "ALL" keeps it in the list exactly once and always first, even
        // if the source list already held it at some other position after sorting.
        _categories.Remove("ALL");
        _categories.Sort();
        _categories.Insert(0, "ALL");

        // Normal data
        _collectionViewSource.Source = _phrasesData.Phrases;
        // Expanded data
        _collectionViewSourceExpanded.Source = _phrasesDataExpanded.Phrases;
        // Display base data
        phrasesDataGridView.ItemsSource = _collectionViewSource.View;

        versionLabel.Content = @"V" + version;
        categoriesCombo.ItemsSource = _categories;
        categoriesCombo.SelectedIndex = 0;
        expandPhraseCheckBox.IsChecked = false;
        updateButton.Visibility = Visibility.Collapsed;
        userFilterBorder.BorderBrush = (System.Windows.Media.Brush)FindResource("DraroNoFormDarkBck");
    }

    /// <summary>
    /// Initializes some aspects that for some reason don't properly work if they are in the InitializeComponent()
    /// Note: at this this.HwndSource is not yet available!
    /// </summary>
    private void InitFrom(object sender, RoutedEventArgs e)
    {
        // The flag must be set before ApplyFilter runs, because ApplyFilter and the checkbox
        // handlers return early until it is true. This means the IsChecked and SelectedIndex
        // assignments in the constructor do not trigger any filtering.
        _isFormLoaded = true;
        ApplyFilter(false);
        foreach (DataGridColumn col in phrasesDataGridView.Columns)
        {
            // Editing and command columns start hidden; they are shown only while user filters are
            // on. All columns start read-only, and only the Enable column is unlocked later.
            if (col.Header.ToString() is "Enable" or "Cmd" or "CmdType" or "CmdGroup")
            {
                col.Visibility = Visibility.Collapsed;
            }
            col.IsReadOnly = true;
        }
    }

    private void SetColVisibility()
    {
        var userFiltering = enableUserFilters.IsChecked.HasValue && enableUserFilters.IsChecked.Value;
        foreach (DataGridColumn col in phrasesDataGridView.Columns)
        {
            // This only collapses columns and never shows them. Showing is left to the user-filter
            // handlers. CmdType is not touched here.
            if (col.Header.ToString() is "Enable" && !userFiltering || col.Header.ToString() is "Cmd" && !userFiltering || col.Header.ToString() is "CmdGroup" && !userFiltering)
            {
                col.Visibility = Visibility.Collapsed;
            }
        }
    }

    /// <summary>
    /// Rows in the grid belong to a filtered copy made with CopyToDataTable, so Enable edits land
    /// on the copy. This pushes them back to the source table by matching the "No" value.
    /// </summary>
    private void SyncDataGridToOriginal()
    {
        foreach (var item in phrasesDataGridView.Items)
        {
            if (item is DataRowView rowView)
            {
                var row = rowView.Row;
                // The target table follows the view the grid currently shows, which is the view
                // these rows were copied from.
                var table = phrasesDataGridView.ItemsSource == _collectionViewSourceExpanded.View ? _phrasesDataExpanded.Phrases : _phrasesData.Phrases;
                var rowNo = row["No"]?.ToString();
                if (string.IsNullOrEmpty(rowNo))
                {
                    continue;
                }
                // The first source row with the same "No" wins. Rows whose "No" is absent from the
                // source table are skipped.
                var originalRow = table.AsEnumerable().FirstOrDefault(r => r["No"].ToString() == rowNo);
                if (originalRow != null && table.Columns.Contains("Enable"))
                {
                    originalRow["Enable"] = row["Enable"];
                }
            }
        }
    }

    private async void ApplyFilter(bool skipSync = false)
    {
        if (!_isFormLoaded) return;
        // Syncing comes first so that edits in the current copy are not lost when the grid is
        // replaced by a new filtered copy.
        if (!skipSync) SyncDataGridToOriginal();
        // When user filters are on, rows whose CmdGroup is "radio" are hidden.
        bool hideRadio = enableUserFilters.IsChecked == true;
        // All control values are read here on the UI thread, because the filter below runs on a
        // pool thread and must not touch controls.
        string filterText = filterBox.Text.Trim().ToLowerInvariant();
        string selectedCategory = categoriesCombo.SelectedItem?.ToString() ?? "";
        bool isExpanded = expandPhraseCheckBox.IsChecked == true;
        bool filterSpecialOnly  = pluginSpecialCheckBox.IsChecked == true;

        var table = isExpanded ? _phrasesDataExpanded.Phrases : _phrasesData.Phrases;

        // Widths are captured before ItemsSource is swapped so they can be put back afterwards.
        var columnWidths = phrasesDataGridView.Columns.Select(c => new { c.Header, c.ActualWidth }).ToList();
        int requestId = ++_filterRequest;

        var filteredTable = await Task.Run(() =>
        {
            var dataRows = table.AsEnumerable();

            if (!string.IsNullOrEmpty(filterText))
            {
                dataRows = dataRows.Where(row =>
                    row["Phrase"]?.ToString()?.ToLowerInvariant().Contains(filterText) == true);
            }

            if (!string.IsNullOrEmpty(selectedCategory) && selectedCategory != "ALL")
            {
                dataRows = dataRows.Where(row =>
                    row["Category"]?.ToString()?.ToLowerInvariant() == selectedCategory.ToLowerInvariant());
            }

            if (filterSpecialOnly)
            {
                // Any CmdType containing "special" counts, in any case, as a substring match.
                dataRows = dataRows.Where(row =>
                    row["CmdType"]?.ToString()?.ToLowerInvariant().Contains("special") == true);
            }

            if (hideRadio) {
                dataRows = dataRows.Where(row =>
                    row["CmdGroup"]?.ToString()?.ToLowerInvariant() != "radio");
            }

            var filtered = dataRows.ToList();
            // CopyToDataTable throws on an empty sequence. Clone gives an empty table with the
            // same columns, so the bindings still resolve and the count shows 0.
            return filtered.Count > 0 ? filtered.CopyToDataTable() : table.Clone();
        });

        if (requestId != _filterRequest) return;

        Dispatcher.Invoke(() =>
        {
            // Assign data
            if (isExpanded)
            {
                _collectionViewSourceExpanded.Source = filteredTable;
                phrasesDataGridView.ItemsSource = _collectionViewSourceExpanded.View;
            }
            else
            {
                _collectionViewSource.Source = filteredTable;
                phrasesDataGridView.ItemsSource = _collectionViewSource.View;
            }

            // Restore column widths
            foreach (var saved in columnWidths)
            {
                var col = phrasesDataGridView.Columns.FirstOrDefault(c => c.Header?.ToString() == saved.Header?.ToString());
                if (col != null) col.Width = new DataGridLength(saved.ActualWidth);
            }

            phraseNumber.Text = $"{filteredTable.Rows.Count} commands";
            // The total comes from the voice tool's session state, not from the tables, so it can
            // differ from the row counts.
            TotalCommands.Text = $"{Globals.vaProxy.SessionState["totalCommandsRead"]} total phrases";

            // This runs after each refresh so that columns stay collapsed when user filters are
            // off.
            SetColVisibility();
        });
    }

    private void nameFilterTextBox_TextChanged(object sender, TextChangedEventArgs e) => ApplyFilter(false);

    private void categoriesCombo_SelectionChanged(object sender, SelectionChangedEventArgs e) => ApplyFilter(false);

    private void expandPhraseCheckBox_Checked(object sender, RoutedEventArgs e)
    {
        if (!_isFormLoaded) return;
        ApplyFilter(false);
    }

    private void selectCommandsCheckBox_Checked(object sender, RoutedEventArgs e)
    {
        if (!_isFormLoaded) return;
        // User filters work only on the base data, because the Update button saves from the base
        // table. Clearing this checkbox also raises its Unchecked event, which refilters.
        expandPhraseCheckBox.IsChecked = false;
        expandPhraseCheckBox.IsEnabled = false;
        updateButton.IsEnabled = true;
        updateButton.Visibility = Visibility.Visible;
        userFilterBorder.BorderBrush = (System.Windows.Media.Brush)FindResource("DraroNoYellowBrush");
        userFilterBorder.BorderThickness = new Thickness(2);

        foreach (DataGridColumn col in phrasesDataGridView.Columns)
        {
            if (col.Header.ToString() == "Enable")
            {
                col.Visibility = Visibility.Visible;
                col.IsReadOnly = false;
            }
            else if (col.Header.ToString() is "Cmd" or "CmdGroup")
            {
                col.Visibility = Visibility.Visible;
            }
        }
        // This refilters so that radio rows are hidden now that user filters are on.
        ApplyFilter(false);
    }

    private void selectCommandsCheckBox_Unchecked(object sender, RoutedEventArgs e)
    {
        if (!_isFormLoaded) return;
        expandPhraseCheckBox.IsEnabled = true;
        updateButton.IsEnabled = false;
        updateButton.Visibility = Visibility.Collapsed;
        userFilterBorder.BorderThickness = new Thickness(0);
        userFilterBorder.BorderBrush = (System.Windows.Media.Brush)FindResource("DraroNoFormDarkBck");

        foreach (DataGridColumn col in phrasesDataGridView.Columns)
        {
            if (col.Header.ToString() == "Enable")
            {
                col.Visibility = Visibility.Collapsed;
                col.IsReadOnly = true;
            }
            else if (col.Header.ToString() is "Cmd" or "CmdGroup")
            {
                col.Visibility = Visibility.Collapsed;
            }
        }
        ApplyFilter(false);
    }

    /// <summary>
    /// This saves the Cmd values of every base row whose Enable is false as a sorted, distinct
    /// list. It writes only when the list differs in order or content from the file. For example, a
    /// file holding ["b","a"] is rewritten as ["a","b"] even though it has the same set.
    /// </summary>
    private void updateButton_Click(object sender, RoutedEventArgs e)
    {
        // Force copy any pending edits from grid to the base table
        SyncDataGridToOriginal();
        // We only save commands from the base data
        var table = _phrasesData.Phrases;
        // Disabled commands as a string collection
        var disabledList = table.AsEnumerable()
            .Where(row => row.Table.Columns.Contains("Enable") &&
                          row["Enable"] is bool b && !b &&
                          !string.IsNullOrEmpty(row["Cmd"]?.ToString()))
            .Select(row => row["Cmd"].ToString())
            .Distinct()
            .OrderBy(cmd => cmd)
            .ToList();
        string filePath = $@"{Globals.vaProxy.AppsDir}\{Globals.PluginName}\Data\disabledCmd.json";
        // An empty list means nothing is disabled. The file is deleted instead of writing an empty
        // array, so no file and an empty list mean the same thing.
        if (disabledList.Count > 0)
        {
            var existingDisabled = LoadDisabledCommandsFromJson(); // existing on disk
            bool hasChanged = !disabledList.SequenceEqual(existingDisabled); // Check for a change

            // The restart notice is shown only on an actual change. Pressing Update with no change
            // just plays the sound.
            if (hasChanged) // Write to file only if it changed
            {
                File.WriteAllText(filePath, JsonConvert.SerializeObject(disabledList, Formatting.Indented));
                WellaVo.WriteToVaLog($@"Saving disabled commands", "pink");
                PluginSounds.PlayUiSound(PluginSounds.UiSound.Notify);
                // Notice for restart VA if a change has been made
                WpfMessageBox.Show("Disabled commands were saved.\nPlease restart VoiceAttack for changes to take effect.", "Notice");
            }
            else
            {
                PluginSounds.PlayUiSound(PluginSounds.UiSound.Notify);
            }
        }
        else // remove the file!
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
                WellaVo.WriteToVaLog($@"Deleted disabled commands file", "pink");
                PluginSounds.PlayUiSound(PluginSounds.UiSound.Notify);
            }
        }
    }

    /// <summary>
    /// If there is no file, this returns an empty list, so callers can compare against it without a
    /// file check.
    /// </summary>
    public static List<string> LoadDisabledCommandsFromJson()
    {
        string filePath = $@"{Globals.vaProxy.AppsDir}\{Globals.PluginName}\Data\disabledCmd.json";
        if (File.Exists(filePath))
        {
            string jsonContent = File.ReadAllText(filePath);
            return JsonConvert.DeserializeObject<List<string>>(jsonContent);
        }

        return new List<string>(); // Return empty list if no Json file exists
    }

    private void SavePdf_Click(object sender, RoutedEventArgs e)
    {
        var saveFileDialog = new SaveFileDialog
        {
            FileName = "PhrasesData",
            DefaultExt = ".pdf",
            Filter = "PDF documents (.pdf)|*.pdf"
        };

        if (saveFileDialog.ShowDialog() == true)
        {
            // The PDF library is chosen by Globals.isFoxVox. Both paths export the same columns
            // and rows.
            if (!Globals.isFoxVox)
            {
                ExportToPdfSv(saveFileDialog.FileName, phrasesDataGridView, expandPhraseCheckBox.IsChecked == true ? _collectionViewSourceExpanded : _collectionViewSource);
            }
            else
            {
                ExportToPdfSv_iText(saveFileDialog.FileName, phrasesDataGridView, expandPhraseCheckBox.IsChecked == true ? _collectionViewSourceExpanded : _collectionViewSource);
            }
        }
    }

    private void EnableCheckBox_MouseClick(object sender, RoutedEventArgs e)
    {
        if (sender is CheckBox cb && cb.DataContext is DataRowView row)
        {
            string cmdGroup = row["Cmd"]?.ToString();
            // Rows without a Cmd value cannot be grouped, so the click is not applied to the
            // table.
            if (string.IsNullOrEmpty(cmdGroup)) return;

            var table = expandPhraseCheckBox.IsChecked == true
            ? _phrasesDataExpanded.Phrases
            : _phrasesData.Phrases;

            bool newValue = cb.IsChecked == true;

            // Every phrase sharing the same Cmd gets the new value. For example, three phrases for
            // one Cmd are all disabled by one click, because disabling works per command and not
            // per phrase.
            foreach (var r in table.AsEnumerable().Where(row => row["Cmd"]?.ToString() == cmdGroup))
            {
                r["Enable"] = newValue;
            }

            // Deferred apply after current grid interaction completes
            Dispatcher.BeginInvoke(new Action(() =>
            {
                ApplyFilter(true);
            }), DispatcherPriority.Background);
        }
    }

    public static void ExportToPdfSv(string filename, DataGrid dataGrid, CollectionViewSource collectionViewSource)
    {
        // Prepare data
        var data = new List<List<string>>();
        var columnHeaders = new List<string>();
        var columnBindings = new List<string>();

        foreach (DataGridColumn col in dataGrid.Columns)
        {
            // Only visible columns are exported, so the PDF shows the same columns as the grid.
            if (col.Visibility != Visibility.Visible) continue;

            if (col is DataGridTextColumn textCol)
            {
                columnHeaders.Add(textCol.Header?.ToString() ?? "");
                if (textCol.Binding is System.Windows.Data.Binding b && b.Path != null)
                {
                    columnBindings.Add(b.Path.Path);
                }
            }
            else if (col is DataGridTemplateColumn tplCol)
            {
                // Template column holds the enable checkbox
                columnHeaders.Add(tplCol.Header?.ToString() ?? "");
                // The only template column in the grid is the Enable checkbox, so its data comes
                // from the Enable field.
                columnBindings.Add("Enable");
            }
        }

        // Extract rows from collection view (filtered & sorted)
        var view = collectionViewSource.View;
        if (view != null)
        {
            foreach (var item in view)
            {
                var rowValues = new List<string>();

                foreach (var binding in columnBindings)
                {
                    // View items are DataRowView because the view's source is always a DataTable.
                    var value = ((System.Data.DataRowView)item)[binding]?.ToString() ?? "";
                    rowValues.Add(value);
                }
                data.Add(rowValues);
            }
        }

        // Create PDF
        PdfDocument document = new PdfDocument();
        PdfPage page = document.Pages.Add();
        PdfGraphics graphics = page.Graphics;

        PdfStandardFont titleFont = new PdfStandardFont(PdfFontFamily.Helvetica, 14, PdfFontStyle.Bold);
        string title = "DraroNo Phrases";
        graphics.DrawString(title, titleFont, Brushes.Black, new System.Drawing.PointF(10, 40));

        // Create grid
        PdfGrid pdfGrid = new PdfGrid();

        // Convert data to DataTable (needed for Syncfusion PdfGrid)
        DataTable table = new DataTable();
        foreach (var header in columnHeaders)
        {
            table.Columns.Add(header);
        }

        foreach (var row in data)
        {
            DataRow newRow = table.NewRow();
            for (int i = 0; i < columnHeaders.Count; i++)
            {
                newRow[i] = row[i];
            }
            table.Rows.Add(newRow);
        }

        pdfGrid.DataSource = table;

        // Apply column widths
        for (int i = 0; i < pdfGrid.Columns.Count; i++)
        {
            // Widths are chosen by header name, ignoring case. Any header not listed gets 80.
            pdfGrid.Columns[i].Width = columnHeaders[i].ToLower() switch
            {
                "country" => 100,
                "phrase" => 180,
                "remark" => 150,
                "#" => 30,
                _ => 80
            };
        }

        pdfGrid.ApplyBuiltinStyle(PdfGridBuiltinStyle.GridTable4Accent5);
        pdfGrid.Draw(page, new System.Drawing.PointF(10, 10));

        try
        {
            document.Save(filename);
            document.Close(true);
            WpfMessageBox.Show("PDF file created successfully!", "Success", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            WpfMessageBox.Show($"Error creating PDF: {ex.Message}.  Ensure the file is not open in another application.", "Error", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Error);
            document.Close();
        }
    }

    public static void ExportToPdfSv_iText(string filename, DataGrid dataGrid, CollectionViewSource collectionViewSource)
    {
        // ---------- Gather column headers & binding paths ----------
        var data = new List<List<string>>();
        var columnHeaders = new List<string>();
        var columnBindings = new List<string>();

        foreach (DataGridColumn col in dataGrid.Columns)
        {
            if (col.Visibility != Visibility.Visible) continue;

            if (col is DataGridTextColumn textCol)
            {
                columnHeaders.Add(textCol.Header?.ToString() ?? "");
                if (textCol.Binding is System.Windows.Data.Binding bind && bind.Path != null)
                    columnBindings.Add(bind.Path.Path);
            }
            else if (col is DataGridTemplateColumn tplCol)
            {
                columnHeaders.Add(tplCol.Header?.ToString() ?? "");
                columnBindings.Add("Enable");
            }
        }

        // ---------- Populate row data (filtered / sorted view) ----------
        var view = collectionViewSource.View;
        if (view != null)
        {
            foreach (var item in view)
            {                             // item is DataRowView in the grid
                var rowValues = new List<string>();

                foreach (var binding in columnBindings)
                {
                    var value = ((System.Data.DataRowView)item)[binding]?.ToString() ?? "";
                    rowValues.Add(value);
                }
                data.Add(rowValues);
            }
        }

        // ---------- Build PDF with iTextSharp ----------
        try
        {
            // The page is A4 landscape, with margins of 20 on the left, right and bottom and 40 on
            // the top.
            iTextSharp.text.Document pdfDoc = new iTextSharp.text.Document(PageSize.A4.Rotate(), 20f, 20f, 40f, 20f);
            // FileMode.Create overwrites an existing file. If the file is open elsewhere, the
            // IOException below reports it.
            using (FileStream fs = new FileStream(filename, FileMode.Create))
            {
                PdfWriter.GetInstance(pdfDoc, fs);
                pdfDoc.Open();

                // Title
                Font titleFont = FontFactory.GetFont("Helvetica", 14f, Font.BOLD);
                pdfDoc.Add(new Paragraph("DraroNo Phrases", titleFont));
                pdfDoc.Add(new Paragraph(" ")); // blank line

                // Create table: number of columns = header count
                PdfPTable table = new PdfPTable(columnHeaders.Count)
                {
                    WidthPercentage = 100f
                };

                // Set column widths
                float[] colWidths = columnHeaders.Select(h => h.ToLower() switch
                {
                    "country" => 100f,
                    "phrase" => 180f,
                    "remark" => 150f,
                    "#" => 30f,
                    _ => 80f
                }).ToArray();
                // With WidthPercentage 100, these are relative widths. For example, with "#",
                // Phrase and Category visible, the total is 30+180+80=290, and Phrase gets
                // 180/290, about 62% of the page width.
                table.SetWidths(colWidths);

                // Header style
                Font headerFont = FontFactory.GetFont("Helvetica", 10f, Font.BOLD, BaseColor.White);
                Font rowFont = FontFactory.GetFont("Helvetica", 9f, Font.NORMAL, BaseColor.Black);
                BaseColor headerBgColor = new BaseColor(60, 120, 180);

                // Add header cells
                foreach (var header in columnHeaders)
                {
                    PdfPCell cell = new PdfPCell(new Phrase(header, headerFont))
                    {
                        BackgroundColor = headerBgColor,
                        Padding = 5f
                    };
                    table.AddCell(cell);
                }

                // Add data cells
                foreach (var row in data)
                {
                    foreach (var cellValue in row)
                    {
                        table.AddCell(new Phrase(cellValue, rowFont));
                    }
                }

                pdfDoc.Add(table);
                pdfDoc.Close();
            }

            WpfMessageBox.Show("PDF file created successfully!", "Success", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            WpfMessageBox.Show(
                $@"Error creating PDF: {ex.Message}. Ensure the file is not open in another application.",
                "Error", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Error);
        }
    }

    private void ClearFilter_OnMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        // Setting the text raises TextChanged, which refilters, so no separate call is needed.
        filterBox.Text = "";
    }
}
