/*
 * Drives the search window. The constructor maps up to four radio buttons onto
 * BmsManualSearch.radioButtonSimpleBrowsers, binds the grid to the shared resultsTable and sets
 * the status labels depending on whether an index was loaded at startup. Build index calls
 * BuildWordDataTable on the typed folder. Search fills resultsTable and then rebinds the grid to a
 * copy sorted by manual and page. Clicking a row's Open link starts the selected program, and
 * Paint draws a centred status message over the grid based on the searchInitiated,
 * indexingInitiated and indexingDone flags.
 */
using BMSManualFinder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using static BMSManualFinder.BmsManualSearch;
using System.Threading.Tasks;

namespace BMSManualFinder
{
    public partial class SearchForm : Form
    {
        Dictionary<string, object> browserRadiobuttons;
        /// <summary>
        /// True only for the duration of the synchronous Search call in button1_Click; Paint reads
        /// it to show "Searching ...".
        /// </summary>
        bool searchInitiated = false;
        /// <summary>
        /// True while buildIndexButton_Click runs BuildWordDataTable; Paint shows the indexing
        /// message during that time.
        /// </summary>
        bool indexingInitiated = false;
        /// <summary>
        /// Set once any build finishes, whatever its outcome. With an empty grid and a count of
        /// -99, Paint then shows the results placeholder instead of the build prompt.
        /// </summary>
        bool indexingDone = false;
        
        /// <summary>
        /// A single tooltip instance is shared by every Link cell. Form1_Load sets its delays and
        /// dgv_CellMouseEnter replaces its text on each hover.
        /// </summary>
        ToolTip previewToolTip;
        /// <summary>
        /// Position i here corresponds to entry i in radioButtonSimpleBrowsers and key i in
        /// UIRadioButtonExe.
        /// </summary>
        List<RadioButton> UIradiobuttons;
        /// <summary>
        /// Holds only the indexes whose browser entry was read successfully in the constructor,
        /// each mapped to that entry's executable path.
        /// </summary>
        Dictionary<int, string> UIRadioButtonExe;

        public SearchForm()
        {
            InitializeComponent();
            // Cleared so the designer's placeholder text is not shown before any index exists.
            IndexTimestampLabel.Text = "";
            UIradiobuttons = new List<RadioButton>() { browserRadioButton1, browserRadioButton2, browserRadioButton3, browserRadioButton4 };
            UIRadioButtonExe = new Dictionary<int, string>();

            //  Initialize browser UI buttons
            //
            for (int i = 0; i < UIradiobuttons.Count; ++i)
            {
                RadioButton Rb = UIradiobuttons[i];
                Rb.Enabled = false;
                Rb.Visible = true;
                Rb.Text = "Undefined";
                // Reading radioButtonSimpleBrowsers[i] throws when there is no entry at i. The
                // catch then leaves the button disabled, labelled "Undefined" and without an
                // executable path.
                try
                {
                    var radiobrowser = radioButtonSimpleBrowsers[i];
                    Rb.Enabled = true;
                    Rb.Visible = true;
                    Rb.Text = radiobrowser.radioButtonName;
                    if (i == 0)
                    {
                        // Only the first button is pre-checked. If entry 0 is missing, no button
                        // is checked and link clicks start nothing.
                        Rb.Checked = true;
                    }
                    UIRadioButtonExe[i] = radiobrowser.ExecutablePath;
                }
                catch (Exception) { }
            }

            //  Initialize results UI gridview
            //
            dataGridView1.DataSource = resultsTable;
            // Bound columns come from resultsTable: 0 is the manual name, 2 the page, 3 the URL
            // and 4 the preview text. The click and tooltip handlers find them by name.
            dataGridView1.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridView1.Columns[2].DefaultCellStyle.Alignment =  DataGridViewContentAlignment.MiddleRight;
            // The page column is right-aligned and cannot be sorted by clicking its header.
            dataGridView1.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            DataGridViewLinkColumn dataGridLinkColumn = new DataGridViewLinkColumn();
            dataGridLinkColumn.DataPropertyName = "URL";
            dataGridLinkColumn.HeaderText = "Link";
            dataGridLinkColumn.Name = "Link";
            // Appended after the five bound columns; re-binding may move it, so both event
            // handlers look it up by name.
            dataGridView1.Columns.Add(dataGridLinkColumn);
            // With UseColumnTextForLinkValue set, every link cell shows "Open" instead of the URL.
            dataGridLinkColumn.UseColumnTextForLinkValue = true;
            dataGridLinkColumn.Text = "Open";
            dataGridLinkColumn.LinkColor = Color.Blue;
            // Hides the raw URL and preview columns, which are reached through the Open link and
            // the hover tooltip.
            dataGridView1.Columns[3].Visible = false;
            dataGridView1.Columns[4].Visible = false;

            // Without an index loaded at startup, searching stays disabled until Build index has
            // run.
            if (!indexPopulatedFromCSV)
            {
                if (IsBMSInstalled)
                {
                    patienceLabel.Text = ("Build index");
                    docPathTextBox.Text = docRoot;
                }
                else
                {
                    patienceLabel.Text = ("No BMS installed. Enter path to Docs folder");
                    docPathTextBox.Text = "";
                }
                searchButton.Enabled = false;
            }
            else
            {
                // When an index was read at startup, the folder and timestamp come from that index
                // rather than from the detected installation.
                patienceLabel.Text = ( indexPopulatedFromCSVMsg);
                searchButton.Enabled = true;
                docPathTextBox.Text = docRootFromReadIndex;
                buildIndexButton.Enabled = true;
                IndexTimestampLabel.Text = "Index built " + indexLastModifiedTimestamp;
            }

            previewToolTip = new ToolTip();
            var proxAll_toolTip = new ToolTip();
            var proxMost_toolTip = new ToolTip();
            
            proxAll_toolTip.SetToolTip(proxAllCb, "Finds manual sections with all search words close together and in no particular order");
            proxMost_toolTip.SetToolTip(proxMostCb, "Finds manual sections containing most search words close together and in no particular order");
            var wholeword_toolTip = new ToolTip();
            wholeword_toolTip.SetToolTip(wholeWordCb, "Whole word matching for single word search (ignored when multiple words used)");

        }

        
        /// <summary>
        /// Sets the sort on dt's DefaultView, which stays on dt, and copies the view into a new
        /// DataTable in that order. For example, "Manual ASC,Page ASC" orders rows by manual and
        /// then by page. The copy is independent of dt, so clearing dt later does not empty it.
        /// </summary>
        public static DataTable GetSortedTable(DataTable dt, string sort)
        {
            // sort the table
            dt.DefaultView.Sort = sort;
            // return as a new table with its view sorted
            return dt.DefaultView.ToTable();
        }        
       

        void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores clicks outside the Link column and on the header row, whose RowIndex is -1.
            if (e.ColumnIndex == dataGridView1.Columns["Link"].Index && e.RowIndex >= 0) {
                if (allBrowsersDisabled)
                {
                    return;
                }
                string Exe = "";
                radioBrowser rb = null;
                // Takes the first checked button; its index selects both the browser entry and the
                // executable path stored by the constructor.
                for (int i=0; i<UIradiobuttons.Count; ++i)
                {
                    if (UIradiobuttons[i].Checked)
                    {
                        rb = BmsManualSearch.radioButtonSimpleBrowsers[i];
                        Exe = UIRadioButtonExe[i];
                        break;
                    }
                }

                // The URL comes from the bound row: Mono binds the link column to it instead of
                // generating a URL column. int.Parse throws if the page is not numeric.
                var cellValue = ((DataRowView)dataGridView1.Rows[e.RowIndex].DataBoundItem)["URL"].ToString();
                var page = int.Parse(dataGridView1.Rows[e.RowIndex].Cells["Page"].Value.ToString());
                // Exe is empty when no button is checked or the checked entry failed to load, so
                // the click starts nothing.
                if (Exe != string.Empty)
                {
                    // Browser entries receive the URL as their only argument. Any other type
                    // receives /A "page=N" followed by the quoted full PDF path, looked up by
                    // manual name; page 12 gives /A "page=12" "path".
                    if (rb.Type == "Browser")
                    {
                        Process.Start(Exe, cellValue);
                    }
                    else
                    {
                        var fullpdfpath = fullPathLookup[dataGridView1.Rows[e.RowIndex].Cells["Manual"].Value.ToString()];
                        var argument = "/A " + $"\"page={page}\" " + "\"" + fullpdfpath + "\"";
                        Process.Start(Exe, argument);
                    }
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The flag is set and the grid is emptied and refreshed before the search so Paint can
            // draw "Searching ..." first; Refresh repaints immediately.
            searchInitiated = true;
            resultsTable.Clear();
            // Rebinds to resultsTable because a previous search left the grid bound to a sorted
            // copy.
            dataGridView1.DataSource = resultsTable;
            dataGridView1.Refresh();
            // Runs on the UI thread, so the window does not respond until the search returns.
            Search(textBox1.Text, proxAllCb.Checked, proxMostCb.Checked, wholeWordCb.Checked);
            searchInitiated = false;
            // The grid displays a sorted copy, while resultsTable keeps the order in which the
            // search filled it.
            dataGridView1.DataSource = GetSortedTable(resultsTable, "Manual ASC,Page ASC");
            dataGridView1.Refresh();
            // A count of -99 blanks the label; any other value is shown as the number of records
            // found.
            if (RecordsFoundCount == -99)
            {
                RecordFoundCount.Text = "";
            }
            else
            {
                RecordFoundCount.Text = ($"Found {RecordsFoundCount} records");
            }
        }

        private async void buildIndexButton_Click(object sender, EventArgs e)
        {
            // Only checks that the folder exists; an invalid path just updates the label and
            // starts nothing.
            if (System.IO.Directory.Exists(docPathTextBox.Text))
            {
                IndexTimestampLabel.Text = "";
                patienceLabel.Text = ("Please wait, building index ...");
                indexingInitiated = true;
                resultsTable.Clear();
                RecordFoundCount.Text = "";
                dataGridView1.DataSource = resultsTable;
                dataGridView1.Refresh();
                // The half-second await returns control to the message loop so the cleared grid
                // and the "Please wait" label repaint before the blocking build.
                await Task.Delay(500);
                BuildWordDataTable(docPathTextBox.Text);
                // A build that leaves dataTable empty is reported as unsuccessful.
                if (dataTable.Rows.Count == 0)
                {
                    patienceLabel.Text = ("Indexing unsuccessful");
                }
                else
                {
                    patienceLabel.Text = ("Index OK");
                }
                indexingInitiated = false;
                indexingDone = true;
                dataGridView1.Refresh();
                // Search and Build index are enabled even after an unsuccessful build.
                searchButton.Enabled = true;
                buildIndexButton.Enabled = true;
                IndexTimestampLabel.Text = "Index built " + indexLastModifiedTimestamp;
            }
            else
            {
                patienceLabel.Text = ("Invalid folder name, please check");

            }
           

        }

        /// <summary>
        /// Branches are tested in order: "Searching ..." first, then "No records found" whenever
        /// the grid is empty, the count is not -99 and no build is running, then the indexing
        /// message, then the placeholders.
        /// </summary>
        private async void dataGridView1_Paint(object sender, PaintEventArgs e)
        {
            if (searchInitiated)
            {
                TextRenderer.DrawText(e.Graphics,"Searching ...",
                    new Font("Arial", 16), dataGridView1.ClientRectangle,
                    Color.White, dataGridView1.BackgroundColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            else if (dataGridView1.Rows.Count == 0 && RecordsFoundCount != -99 && !indexingInitiated)
            {
                TextRenderer.DrawText(e.Graphics, "No records found",
                    new Font("Arial", 16), dataGridView1.ClientRectangle,
                    Color.Red, dataGridView1.BackgroundColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            else if (indexingInitiated)
            {
                TextRenderer.DrawText(e.Graphics, "Indexing in progress ...",
                    new Font("Arial", 16), dataGridView1.ClientRectangle,
                    Color.White, dataGridView1.BackgroundColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            else if (indexingDone && dataGridView1.Rows.Count == 0)
            {
                // Reached after a build when the grid is empty and the count is -99.
                TextRenderer.DrawText(e.Graphics, "Search results will appear here",
                    new Font("Arial", 16), dataGridView1.ClientRectangle,
                    Color.White, dataGridView1.BackgroundColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            else if (!searchInitiated && dataGridView1.Rows.Count == 0 && RecordsFoundCount == -99)
            {
                // Reached only while no build has finished in this session. It shows the
                // placeholder if dataTable has rows, or a prompt to build the index if it does
                // not.
                var showThis = "Search results will appear here";
                if (dataTable.Rows.Count == 0)
                {
                    showThis = "Build index to start !";
                }
                TextRenderer.DrawText(e.Graphics, showThis,
                    new Font("Arial", 16), dataGridView1.ClientRectangle,
                    Color.White, dataGridView1.BackgroundColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        private void searchButton_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 2-pixel outset border on all four sides, since the designer gives this flat
            // button a border size of 0.
            ControlPaint.DrawBorder(e.Graphics,
                searchButton.ClientRectangle,
                SystemColors.ControlDarkDark,
                2, ButtonBorderStyle.Outset,
                SystemColors.ControlDarkDark,
                2, ButtonBorderStyle.Outset,
                SystemColors.ControlDarkDark,
                2, ButtonBorderStyle.Outset,
                SystemColors.ControlDarkDark,
                2, ButtonBorderStyle.Outset);
        }

        private void buildIndexButton_Paint(object sender, PaintEventArgs e)
        {
            // Uses the same 2-pixel outset border as the search button, for the same reason.
            ControlPaint.DrawBorder(e.Graphics,
                buildIndexButton.ClientRectangle,
                SystemColors.ControlDarkDark,
                2, ButtonBorderStyle.Outset,
                SystemColors.ControlDarkDark,
                2, ButtonBorderStyle.Outset,
                SystemColors.ControlDarkDark,
                2, ButtonBorderStyle.Outset,
                SystemColors.ControlDarkDark,
                2, ButtonBorderStyle.Outset);
            
        }

        private void BuildIndexButton_EnabledChanged(object sender, EventArgs e)
        {
           
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // AutomaticDelay is set first because assigning it recalculates the other delays; the
            // following lines then override AutoPopDelay and ReshowDelay.
            previewToolTip.AutomaticDelay = 100;
            previewToolTip.AutoPopDelay = 10000;
            previewToolTip.ReshowDelay = 100;
            // Built-in cell tooltips are switched off so only previewToolTip appears.
            dataGridView1.ShowCellToolTips = false;
        }

        private void dgv_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report -1 for the row or column index.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex != dataGridView1.Columns["Link"].Index)
            {
                return;
            }
            // When all browsers are disabled, links start nothing, so no preview tooltip is set.
            if (allBrowsersDisabled)
            {
                return;
            }

            // The preview text comes from the hidden Preview column of the hovered row.
            previewToolTip.SetToolTip(dataGridView1, dataGridView1["Preview", e.RowIndex].Value.ToString());
        }
    }



}
