using System;
using System.IO;
using BridaVex.Forms.WPF;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static BridaVex.BmsFile.BMSUtils.F4Structs;

namespace BridaVex.BmsFile.BMSUtils
{
    public class RackTable
    {
        /// <summary>
        /// Returns an empty BMSRacks when the file is absent. Racks and RackGroups are filled only
        /// if the file exists, and both are read from the same file in two separate passes.
        /// </summary>
        public BMSRacks LoadRack(string fName)
        {
            var racks = new BMSRacks();
            try
            {
                if (File.Exists(fName))
                {
                    // Rack records are read first, in their own pass over the file. The rack-group
                    // pass below reopens the file and reads it again from the top.
                    racks.Racks = ReadRack(fName);
                    racks.RackGroups = ReadRackGroup(fName);
                }

                // Any exception escaping either reader is swallowed, and the caller gets whatever
                // was assigned before the failure.
                return racks;
            }
            catch (Exception ex)
            {

            }
            return racks;
        }

        /// <summary>
        /// Builds one Rack per "definerack" line and fills it from the keyword lines that follow.
        /// Keywords are matched case-insensitively, and lines with fewer than two tokens are
        /// ignored.
        /// </summary>
        private Rack[] ReadRack(string fName)
        {
            var racks = new Rack[0];
            var sr = new StreamReader(fName);
            var errMessage = "An error occured reading the Racks.";
            var lineNo = 0;
            var loadOrderCount = 0;

            while (!sr.EndOfStream)
            {
                var LineItems = sr.ReadLine();
                lineNo = lineNo + 1;
                // Commas and tabs become spaces, so "addwid,12,\t34" splits into the tokens
                // addwid, 12 and 34.
                LineItems = LineItems.Replace(",", " ");
                LineItems = LineItems.Replace("\t", " ");
                // Collapsing triple spaces before double ones shortens most runs to a single
                // space. A run of five spaces still leaves two, which yields an empty token after
                // the split.
                LineItems = LineItems.Replace("   ", " ");
                LineItems = LineItems.Replace("  ", " ");
                LineItems = LineItems.Trim();
                var Items = LineItems.Split(' ');

                // A line that is empty after trimming still splits into one empty token, so the
                // two-token check below is what skips blank lines.
                if (Items.Length > 0)
                {
                    var gCommand = "";
                    if (Items.Length >= 2)
                    {
                        var cCommand = Items[0].Trim();
                        cCommand = cCommand.ToLower();

                        if (Items.Length >= 2)
                        {
                            gCommand = Items[1];
                        }

                        if (string.Compare(cCommand, "definerack", true) == 0)
                        {
                            int rackNo = 0;
                            int loadOrder = loadOrderCount;
                            int loadNo = 0;
                            int WClass = 0;

                            if (racks.Length > 0)
                            {
                                rackNo = racks.Length - 1;
                                WClass = racks[rackNo].wClass.Length;
                                loadNo = racks[rackNo].wId.Length;
                                Array.Resize(ref racks[rackNo].wClass, WClass);
                                Array.Resize(ref racks[rackNo].wId, loadNo);
                                Array.Resize(ref racks[rackNo].loadOrder, loadOrder);
                            }
                            loadOrderCount = 0;

                            // The array grows by one per definerack, so the new rack is always the
                            // last element.
                            Array.Resize(ref racks, racks.Length + 1);
                            rackNo = racks.Length - 1;
                            racks[rackNo].rackName = Items[1];
                            racks[rackNo].rackCT = 0;
                            racks[rackNo].stations = 0;
                            racks[rackNo].mnemonic = "";
                            racks[rackNo].any = 0;
                            // Each per-rack list starts with 101 slots and is cut down to the
                            // entries actually read. This caps a single line at 101 values, and
                            // more than that raises an index error that shows the caution dialog.
                            racks[rackNo].rackjettmodes = new string[100 + 1];
                            racks[rackNo].weapjettmodes = new string[100 + 1];
                            racks[rackNo].swd = new int[100 + 1];
                            racks[rackNo].wId = new int[100 + 1];
                            racks[rackNo].wClass = new string[100 + 1];
                            racks[rackNo].loadOrder = new LoadOrders[100 + 1];
                            // Only the first 100 of the 101 load-order entries, indexes 0 to 99,
                            // get an inner array. Index 100 stays null.
                            int counter = 0;
                            do
                            {
                                racks[rackNo].loadOrder[counter].loadOrder = new int[100 + 1];
                                counter = counter + 1;
                            }
                            while (!(counter > 99));
                        }
                        else
                        {
                            ///Set error value to pass to rackName
                            int rackName = lineNo;
                            int rackNo;
                            int rackStations;
                            int wCount;
                            int rNames;
                            int aLoadorder;
                            int anyNo;
                            int loadNo;
                            if (string.Compare(cCommand, "rackct", true) == 0)
                            {
                                try
                                {
                                    if (Information.IsNumeric(Items[1]))
                                    {
                                        // Non-numeric counts are ignored silently and leave rackCT
                                        // at the 0 set by definerack.
                                        racks[racks.Length - 1].rackCT = Conversions.ToInteger(Items[1]);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    WpfMessageBox.Show(errMessage + "\r\nAround line: " + rackName, "Caution",
                                        WpfMessageBox.MessageBoxButtons.OK,
                                        WpfMessageBox.MessageBoxIcon.Information, 0, 0);
                                }
                            }
                            else if (string.Compare(cCommand, "rackstations", true) == 0)
                            {
                                try
                                {
                                    rackStations = racks.Length - 1;
                                    if (Information.IsNumeric(Items[1]))
                                    {
                                        racks[rackStations].stations = Conversions.ToInteger(Items[1]);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    WpfMessageBox.Show(errMessage + "\r\nAround line: " + rackName, "Caution",
                                        WpfMessageBox.MessageBoxButtons.OK,
                                        WpfMessageBox.MessageBoxIcon.Information, 0, 0);
                                }
                            }
                            else if (string.Compare(cCommand, "rackjettmodes", true) == 0)
                            {
                                try
                                {
                                    rackNo = racks.Length - 1;
                                    wCount = 0;
                                    Items = LineItems.Split(' ');
                                    wCount = Items.Length - 1;
                                    int ctr = 0;
                                    for (int H = 1; H <= wCount; H++)
                                    {
                                        racks[rackNo].rackjettmodes[H - 1] = Items[H];
                                        ctr = ctr + 1;
                                    }

                                    // The jettison-mode list keeps one extra trailing slot beyond
                                    // the modes read. For example, three modes give a length of 4
                                    // with the last entry null.
                                    Array.Resize(ref racks[rackNo].rackjettmodes, ctr + 1);
                                }
                                catch (Exception ex)
                                {
                                    WpfMessageBox.Show(errMessage + "\r\nAround line: " + rackName, "Caution",
                                        WpfMessageBox.MessageBoxButtons.OK,
                                        WpfMessageBox.MessageBoxIcon.Information, 0, 0);
                                }
                            }
                            else if (string.Compare(cCommand, "weapjettmodes", true) == 0)
                            {
                                try
                                {
                                    rackNo = racks.Length - 1;
                                    wCount = 0;
                                    Items = LineItems.Split(' ');
                                    wCount = Items.Length - 1;
                                    int ctr = 0;
                                    for (int H = 1; H <= wCount; H++)
                                    {
                                        racks[rackNo].weapjettmodes[H - 1] = Items[H];
                                        ctr = ctr + 1;
                                    }

                                    // Unlike rackjettmodes, this list is trimmed to exactly the
                                    // number of modes on the line.
                                    Array.Resize(ref racks[rackNo].weapjettmodes, ctr);
                                }
                                catch (Exception ex)
                                {
                                    WpfMessageBox.Show(errMessage + "\r\nAround line: " + rackName, "Caution",
                                        WpfMessageBox.MessageBoxButtons.OK,
                                        WpfMessageBox.MessageBoxIcon.Information, 0, 0);
                                }
                            }
                            else if (string.Compare(cCommand, "addswd", true) == 0)
                            {
                                try
                                {
                                    rackNo = racks.Length - 1;
                                    wCount = 0;
                                    Items = LineItems.Split(' ');
                                    wCount = Items.Length - 1;
                                    rNames = 0;

                                    // Only numeric tokens are stored, and they are packed with no
                                    // gaps. Non-numeric tokens, including empty ones from long
                                    // whitespace runs, are skipped. For example, "addswd 5 x 7"
                                    // stores {5, 7}.
                                    for (int H = 1; H <= wCount; H++)
                                    {
                                        if (Information.IsNumeric(Items[H]))
                                        {
                                            racks[rackNo].swd[rNames] = Conversions.ToInteger(Items[H]);
                                            rNames = rNames + 1;
                                        }
                                    }

                                    // Trimming to the count read means a line with no numeric
                                    // values leaves an empty array.
                                    Array.Resize(ref racks[rackNo].swd, rNames);
                                }
                                catch (Exception ex)
                                {
                                    WpfMessageBox.Show(errMessage + "\r\nAround line: " + rackName, "Caution",
                                        WpfMessageBox.MessageBoxButtons.OK,
                                        WpfMessageBox.MessageBoxIcon.Information, 0, 0);
                                }
                            }
                            else if (string.Compare(cCommand, "addwid", true) == 0)
                            {
                                try
                                {
                                    rackNo = racks.Length - 1;
                                    wCount = 0;
                                    Items = LineItems.Split(' ');
                                    wCount = Items.Length - 1;
                                    rNames = 0;

                                    // Same packing rule as addswd: "addwid 12 abc 34" stores {12,
                                    // 34}.
                                    for (int H = 1; H <= wCount; H++)
                                    {
                                        if (Information.IsNumeric(Items[H]))
                                        {
                                            racks[rackNo].wId[rNames] = Conversions.ToInteger(Items[H]);
                                            rNames = rNames + 1;
                                        }
                                    }

                                    Array.Resize(ref racks[rackNo].wId, rNames);
                                }
                                catch (Exception ex)
                                {
                                    WpfMessageBox.Show(errMessage + "\r\nAround line: " + rackName, "Caution",
                                        WpfMessageBox.MessageBoxButtons.OK,
                                        WpfMessageBox.MessageBoxIcon.Information, 0, 0);
                                }
                            }
                            else if (string.Compare(cCommand, "racksmsname", true) == 0)
                            {
                                try
                                {
                                    rackNo = racks.Length - 1;
                                    racks[rackNo].mnemonic = gCommand;
                                }
                                catch (Exception ex)
                                {
                                    WpfMessageBox.Show(errMessage + "\r\nAround line: " + rackName, "Caution",
                                        WpfMessageBox.MessageBoxButtons.OK,
                                        WpfMessageBox.MessageBoxIcon.Information, 0, 0);
                                }
                            }
                            else if (string.Compare(cCommand, "addloadorder", true) == 0)
                            {
                                try
                                {
                                    rackNo = racks.Length - 1;
                                    aLoadorder = 0;
                                    Items = LineItems.Split(' ');
                                    wCount = Items.Length - 1;
                                    loadNo = loadOrderCount;

                                    // Here values are stored at their token position, not packed.
                                    // For example, "addloadorder 1 x 3" writes slots 0 and 2, and
                                    // the list is trimmed to length 3.
                                    for (int H = 1; H <= wCount; H++)
                                    {
                                        if (Information.IsNumeric(Items[H]))
                                        {
                                            racks[rackNo].loadOrder[loadNo].loadOrder[H - 1] = Conversions.ToInteger(Items[H]);
                                            aLoadorder = H;
                                        }
                                    }

                                    loadNo = loadNo + 1;
                                    Array.Resize(ref racks[rackNo].loadOrder[loadNo - 1].loadOrder, aLoadorder);
                                    loadOrderCount = loadNo;
                                }
                                catch (Exception ex)
                                {
                                    WpfMessageBox.Show(errMessage + "\r\nAround line: " + rackName, "Caution",
                                        WpfMessageBox.MessageBoxButtons.OK,
                                        WpfMessageBox.MessageBoxIcon.Information, 0, 0);
                                }
                            }
                            else if (string.Compare(cCommand, "addwclass", true) == 0)
                            {
                                try
                                {
                                    rackNo = racks.Length - 1;
                                    Items = LineItems.Split(' ');
                                    wCount = Items.Length - 1;
                                    int ctr = 0;
                                    for (int H = 1; H <= wCount; H++)
                                    {
                                        // Every token is stored as text, with no numeric check.
                                        racks[rackNo].wClass[H - 1] = Items[H];
                                        ctr = ctr + 1;
                                    }

                                    Array.Resize(ref racks[rackNo].wClass, ctr);
                                }
                                catch (Exception ex)
                                {
                                    WpfMessageBox.Show(errMessage + "\r\nAround line: " + rackName, "Caution",
                                        WpfMessageBox.MessageBoxButtons.OK,
                                        WpfMessageBox.MessageBoxIcon.Information, 0, 0);
                                }
                            }
                            else if (string.Compare(cCommand, "addany", true) == 0)
                            {
                                try
                                {
                                    anyNo = racks.Length - 1;
                                    if (Information.IsNumeric(Items[1]))
                                    {
                                        racks[anyNo].any = Conversions.ToInteger(Items[1]);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    WpfMessageBox.Show(errMessage + "\r\nAround line: " + rackName, "Caution",
                                        WpfMessageBox.MessageBoxButtons.OK,
                                        WpfMessageBox.MessageBoxIcon.Information, 0, 0);
                                }
                            }
                        }
                    }
                }
            }

            // The reader is closed only when the loop finishes normally. An exception thrown
            // outside the per-keyword try blocks leaves it to LoadRack's catch.
            sr.Close();
            sr.Dispose();

            return racks;
        }

        /// <summary>
        /// Builds one BmsRackGroup per "definegroup" line. The pylon and rack lines after it fill
        /// that group's pylon list.
        /// </summary>
        private BmsRackGroup[] ReadRackGroup(string fName)
        {
            var rackGroups = new BmsRackGroup[0];
            var sr = new StreamReader(fName);
            var errMessage = "An error occured reading the Rack Groups.";
            var rackGrpIndex = 0;
            var pylonCount = 0;
            var rackNameCount = 0;

            try
            {
            while (!sr.EndOfStream)
            {
                // Only tabs are normalized here, not commas or repeated spaces. A double space
                // therefore produces an empty token, and the value read from Items[1] would be
                // empty.
                var message = sr.ReadLine().Replace("\t", " ");

                message = message.Trim();
                // This counts every physical line, blank ones included, so the number in the
                // caution dialog is the 1-based line just read.
                rackGrpIndex = rackGrpIndex + 1;
                var Items = message.Split(' ');

                if (Items.Length > 0)
                {
                    var xCommand = "";
                    // Split always returns at least one element, so this check always passes.
                    // Single-token lines fall through with xCommand left empty.
                    if (Items.Length >= 1)
                    {
                        var cCommand = Items[0].Trim();
                        cCommand = cCommand.ToLower();

                        if (Items.Length >= 2)
                        {
                            xCommand = Items[1];
                        }

                        if (string.Compare(cCommand, "definegroup", true) == 0)
                        {
                            Array.Resize(ref rackGroups, rackGroups.Length + 1);
                            var groupIndex = rackGroups.Length - 1;
                            // A "definegroup" line with no name throws an index error here. It is
                            // outside any inner try, so it ends the whole read through LoadRack's
                            // catch.
                            rackGroups[groupIndex].groupname = Items[1];
                            // Every group starts with one pylon, which has an empty mnemonic, a
                            // count of 0 and the jettison mode "NONE". Later pylon keywords write
                            // into index 0 before any addpylon is seen.
                            rackGroups[groupIndex].pylonList = new BmsPylon[0 + 1];
                            rackGroups[groupIndex].pylonList[0].mnemonic = "";
                            rackGroups[groupIndex].pylonList[0].pylonCT = 0;
                            rackGroups[groupIndex].pylonList[0].pylonjettmodes = "NONE";
                            pylonCount = 0;
                            rackNameCount = 0;
                        }
                        else
                        {
                            var groupIndex = rackGroups.Length - 1;
                            var pylonIndex = Math.Max(pylonCount - 1, 0);
                            if (string.Compare(cCommand, "addpylon", true) == 0)
                            {
                                ///Increase total number of pylons within each rack group
                                try
                                {
                                    var iCount = pylonCount;
                                    if (iCount >= 1)
                                    {
                                        Array.Resize(ref rackGroups[groupIndex].pylonList,
                                            rackGroups[groupIndex].pylonList.Length + 1);
                                        pylonIndex = rackGroups[groupIndex].pylonList.Length - 1;
                                    }

                                    iCount = iCount + 1;
                                    rackGroups[groupIndex].pylonList[pylonIndex].rackNameList = new string[0 + 1];
                                    rackGroups[groupIndex].pylonList[pylonIndex].rackNameList[0] = "";
                                    pylonCount = iCount;
                                    rackNameCount = 0;
                                }
                                catch (Exception ex)
                                {
                                    WpfMessageBox.Show(errMessage + "\r\nAround line: " + rackGrpIndex, "Caution",
                                        WpfMessageBox.MessageBoxButtons.OK,
                                        WpfMessageBox.MessageBoxIcon.Information, 0, 0);
                                }
                            }
                            else if (string.Compare(cCommand, "addrack", true) == 0)
                            {
                                ///Increase total number of racks within each pylon
                                try
                                {
                                    var anyNo = 0;
                                    var rackCount = rackNameCount;
                                    if (rackCount >= 1)
                                    {
                                        Array.Resize(ref rackGroups[groupIndex].pylonList[pylonIndex].rackNameList,
                                            rackGroups[groupIndex].pylonList[pylonIndex].rackNameList.Length + 1);
                                        anyNo = rackGroups[groupIndex].pylonList[pylonIndex].rackNameList.Length - 1;
                                    }

                                    rackCount = rackCount + 1;
                                    rackGroups[groupIndex].pylonList[pylonIndex].rackNameList[anyNo] = xCommand;
                                    rackNameCount = rackCount;
                                }
                                catch (Exception ex)
                                {
                                    WpfMessageBox.Show(errMessage + "\r\nAround line: " + rackGrpIndex, "Caution",
                                        WpfMessageBox.MessageBoxButtons.OK,
                                        WpfMessageBox.MessageBoxIcon.Information, 0, 0);
                                }
                            }
                            else if (string.Compare(cCommand, "pylonct", true) == 0)
                            {
                                // Non-numeric or missing counts are ignored and leave pylonCT
                                // unchanged.
                                if (Information.IsNumeric(xCommand))
                                {
                                    rackGroups[groupIndex].pylonList[pylonIndex].pylonCT = Conversions.ToInteger(xCommand);
                                }
                            }
                            else if (string.Compare(cCommand, "pylonsmsname", true) == 0)
                            {
                                try
                                {
                                    // A missing value stores the empty string rather than raising
                                    // the dialog.
                                    rackGroups[groupIndex].pylonList[pylonIndex].mnemonic = xCommand;
                                }
                                catch (Exception ex)
                                {
                                    WpfMessageBox.Show(errMessage + "\r\nAround line: " + rackGrpIndex, "Caution",
                                        WpfMessageBox.MessageBoxButtons.OK,
                                        WpfMessageBox.MessageBoxIcon.Information, 0, 0);
                                }
                            }
                            else if (string.Compare(cCommand, "pylonjettmodes", true) == 0)
                            {
                                try
                                {
                                    rackGroups[groupIndex].pylonList[pylonIndex].pylonjettmodes = xCommand;
                                }
                                catch (Exception ex)
                                {
                                    WpfMessageBox.Show(errMessage + "\r\nAround line: " + rackGrpIndex, "Caution",
                                        WpfMessageBox.MessageBoxButtons.OK,
                                        WpfMessageBox.MessageBoxIcon.Information, 0, 0);
                                }
                            }
                        }
                    }
                }
            }

            }
            finally
            {
                // Unlike ReadRack, the reader is released on every exit.
                sr.Close();
                sr.Dispose();
            }

            return rackGroups;
        }
    }
}
