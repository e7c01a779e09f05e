/*
 * Builds a WPF search window entirely in code as a thin front end over the static
 * BmsManualSearchWpf class, which holds the state the window reads: documents root, browser list,
 * results table and path lookup. The constructor initializes that class with the given folder
 * before wiring the controls. Build index awaits the index build, then writes two term CSVs.
 * Search runs a query with the three checkbox options, binds a sorted copy of the results and
 * reports the count. Open or a double-click launches the chosen program on the selected row.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BMSManualFinder
{
    /// <summary>
    /// The WPF manual search window (the plug-in's counterpart of SearchForm), built in code on
    /// BmsManualSearchWpf: documents folder, build index, search, results, open a result.
    /// </summary>
    public class SearchFromWpf : Window
    {
        /// <summary>
        /// Holds the folder to index; Build index checks that it exists before using it.
        /// </summary>
        private readonly TextBox _folderBox = new TextBox { MinWidth = 400 };
        private readonly TextBox _searchBox = new TextBox { MinWidth = 300 };
        private readonly CheckBox _proxAllCb = new CheckBox { Content = "Words close together" };
        private readonly CheckBox _proxMostCb = new CheckBox { Content = "Most words" };
        private readonly CheckBox _wholeWordCb = new CheckBox { Content = "Whole words" };
        /// <summary>
        /// Shows each item's radioButtonName; the items are radioBrowser objects, which
        /// OpenSelected relies on when it type-tests SelectedItem.
        /// </summary>
        private readonly ComboBox _browserCombo = new ComboBox { MinWidth = 150, DisplayMemberPath = "radioButtonName" };
        private readonly TextBlock _status = new TextBlock { Margin = new Thickness(5) };
        /// <summary>
        /// Columns come from whichever table is bound, so the Manual, Page and URL columns
        /// OpenSelected reads must exist in the results table.
        /// </summary>
        private readonly DataGrid _results = new DataGrid { IsReadOnly = true, AutoGenerateColumns = true };

        public SearchFromWpf(string docFolder)
        {
            Title = "BMS Manual Finder";
            Width = 1000;
            Height = 600;

            // Runs before the next three lines read docRoot, the browser list and the status
            // message from the static class.
            BmsManualSearchWpf.InitVars(docFolder);
            _folderBox.Text = BmsManualSearchWpf.docRoot;
            _browserCombo.ItemsSource = BmsManualSearchWpf.radioButtonSimpleBrowsers;
            // Preselects the first program so Open works without the user picking one.
            _browserCombo.SelectedIndex = 0;
            _status.Text = BmsManualSearchWpf.indexPopulatedFromCSVMsg;

            var buildButton = new Button { Content = "Build index", Margin = new Thickness(5, 0, 0, 0) };
            buildButton.Click += BuildIndex_Click;
            // IsDefault makes the Enter key in the window run a search.
            var searchButton = new Button { Content = "Search", Margin = new Thickness(5, 0, 0, 0), IsDefault = true };
            searchButton.Click += Search_Click;
            var openButton = new Button { Content = "Open", Margin = new Thickness(5, 0, 0, 0) };
            openButton.Click += (s, e) => OpenSelected();
            // A double-click anywhere in the grid acts on the currently selected row, the same as
            // the Open button.
            _results.MouseDoubleClick += (s, e) => OpenSelected();

            var folderRow = Row(new TextBlock { Text = "Documents folder: " }, _folderBox, buildButton);
            var searchRow = Row(_searchBox, searchButton, _proxAllCb, _proxMostCb, _wholeWordCb);
            var openRow = Row(new TextBlock { Text = "Open with: " }, _browserCombo, openButton, _status);

            // The three rows dock to the top in order; the grid, added last, takes the remaining
            // space because a DockPanel fills with its last child by default.
            var root = new DockPanel();
            foreach (var row in new[] { folderRow, searchRow, openRow })
            {
                DockPanel.SetDock(row, Dock.Top);
                root.Children.Add(row);
            }
            root.Children.Add(_results);
            Content = root;
        }

        /// <summary>
        /// Lays out the given controls left to right, in argument order, in one padded horizontal
        /// panel.
        /// </summary>
        private static StackPanel Row(params UIElement[] children)
        {
            var row = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(5) };
            foreach (var child in children)
                row.Children.Add(child);
            return row;
        }

        private async void BuildIndex_Click(object sender, RoutedEventArgs e)
        {
            // Stops before any indexing if the text does not name an existing directory.
            if (!Directory.Exists(_folderBox.Text))
            {
                _status.Text = "Folder not found";
                return;
            }
            _status.Text = "Indexing in progress ...";
            Cursor = Cursors.Wait;
            // The await keeps the window responsive and resumes on the UI thread, so the CSV
            // writes, cursor reset and status update run only after the build finishes.
            await BmsManualSearchWpf.BuildWordDataTable(_folderBox.Text);
            BmsManualSearchWpf.WriteUniqueTermsCSV();
            BmsManualSearchWpf.WriteSmartTermsCSV();
            Cursor = null;
            _status.Text = "Index built";
        }

        private void Search_Click(object sender, RoutedEventArgs e)
        {
            BmsManualSearchWpf.Search(_searchBox.Text, _proxAllCb.IsChecked == true, _proxMostCb.IsChecked == true,
                _wholeWordCb.IsChecked == true);
            var view = BmsManualSearchWpf.resultsTable.DefaultView;
            // Sorts by manual name, then by page, within each manual.
            view.Sort = "Manual ASC,Page ASC";
            // ToTable copies the rows in sorted order into a new table, so the grid binds to a
            // snapshot independent of resultsTable.
            _results.ItemsSource = view.ToTable().DefaultView;
            // A count of -99 leaves the status text empty instead of showing a number.
            _status.Text = BmsManualSearchWpf.RecordsFoundCount == -99 ? "" : $"Found {BmsManualSearchWpf.RecordsFoundCount} records";
        }

        /// <summary>
        /// A browser gets the result's URL (it ends in #page=N); a reader gets the page and the
        /// file path, as in SearchForm.
        /// </summary>
        private void OpenSelected()
        {
            // Does nothing unless both a result row and a program are selected.
            if (!(_results.SelectedItem is DataRowView row) || !(_browserCombo.SelectedItem is radioBrowser rb))
                return;
            // Any Type other than the exact string "Browser" is handled as a PDF reader.
            if (rb.Type == "Browser")
            {
                Process.Start(rb.ExecutablePath, row["URL"].ToString());
            }
            else
            {
                var fullPdfPath = BmsManualSearchWpf.fullPathLookup[row["Manual"].ToString()];
                // For Page 12 and a lookup path docs\manual.pdf the reader gets the arguments /A
                // "page=12" "docs\manual.pdf".
                Process.Start(rb.ExecutablePath, $"/A \"page={row["Page"]}\" \"{fullPdfPath}\"");
            }
        }
    }
}
