using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BridaVex.BmsFile.BMSUtils;

public partial class MyCamp
{
    private void FillLoadout()
    {
        if (m_Loadout == null) return;

        // Fills the first m_NrOfAc aircraft. A single loadout entry is copied to every aircraft;
        // otherwise aircraft i takes entry i, so m_Loadout must have at least m_NrOfAc entries.
        int num = m_NrOfAc - 1;
        for (int i = 0; i <= num; i++)
            if (m_Loadout.Length == 1)
            {
                // Slots are copied by index, so each LoadoutTable must be at least as long as the
                // WeaponID array.
                int num2 = m_Loadout[0].WeaponID.Length - 1;
                for (int j = 0; j <= num2; j++)
                {
                    Aircraft[i].LoadoutTable[j].WeaponID = m_Loadout[0].WeaponID[j];
                    Aircraft[i].LoadoutTable[j].WeaponCount = m_Loadout[0].WeaponCount[j];
                }
            }
            else
            {
                int num2 = m_Loadout[i].WeaponID.Length - 1;
                for (int j = 0; j <= num2; j++)
                {
                    Aircraft[i].LoadoutTable[j].WeaponID = m_Loadout[i].WeaponID[j];
                    Aircraft[i].LoadoutTable[j].WeaponCount = m_Loadout[i].WeaponCount[j];
                }
            }

        // Only the player's aircraft gets pylons, racks and types resolved; the others keep just
        // ID and count.
        var pilotIndex = m_PilotSeat - 1;
        if (pilotIndex >= 0 && pilotIndex < Aircraft.Length)
        {
            var num2 = Aircraft[pilotIndex].LoadoutTable.Length - 1;
            for (var j = 0; j <= num2; j++)
                FillLoadoutTable(pilotIndex, Aircraft[pilotIndex].LoadoutTable[j].WeaponID,
                    Aircraft[pilotIndex].LoadoutTable[j].WeaponCount, j, j);
        }
        else
        {
            // Default to slot 0 when pilot index is invalid
            var num2 = Aircraft[0].LoadoutTable.Length - 1;
            // Aircraft[0] must exist here, otherwise this throws.
            for (var j = 0; j <= num2; j++)
                FillLoadoutTable(0, Aircraft[0].LoadoutTable[j].WeaponID,
                    Aircraft[0].LoadoutTable[j].WeaponCount, j, j);
        }
    }

    private void FillLoadoutDataCard()
    {
        try
        {
            var dataCard = setup.Globals.DataCard.LoadoutBrf;
            // The fields are cleared first so that an early return or an exception leaves an empty
            // card rather than the previous pilot's stores.
            dataCard.AA = "";
            dataCard.AG = "";
            dataCard.ECM = "";
            dataCard.Tanks = "";

            var pilotIndex = m_PilotSeat - 1;
            // An invalid pilot seat leaves all four lists empty.
            if (pilotIndex < 0 || pilotIndex >= Aircraft.Length) return;

            var ac = Aircraft[pilotIndex];
            var processedWeapons = new Dictionary<int, int>();
            
            foreach (var loadout in ac.LoadoutTable)
            {
                var weaponId = loadout.WeaponID;
                var count = loadout.WeaponCount;
                // Empty slots (ID or count of zero or less) are skipped so they never appear on
                // the card.
                if (weaponId <= 0 || count <= 0) continue;

                // The same weapon on several hardpoints is summed, so two stations with 2 each
                // show as "4x" once.
                if (processedWeapons.ContainsKey(weaponId))
                    processedWeapons[weaponId] += count;
                else
                    processedWeapons.Add(weaponId, count);
            }

            var aaList = new List<string>();
            var agList = new List<string>();
            var ecmList = new List<string>();
            var tanks = new List<string>();

            foreach (var kvp in processedWeapons)
            {
                int weaponId = kvp.Key;
                int count = kvp.Value;

                // The weapon ID is used directly as an index into m_WeaponDataEntries with no
                // bounds check; an out-of-range ID throws and the catch below leaves the card
                // fields empty.
                short ctIndex = m_WeaponDataEntries[weaponId].Index;
                int altn = GetAltnOffset(ctIndex);
                var weaponData = SimWeaponDataEntries[altn];
                string weaponName = L.FixName(new string(weaponData.mnemonic));
                int weaponClass = weaponData.weaponClass;
                int weaponType = weaponData.weaponType;

                    // Class 8 and any class not listed here fall through and are left off the
                    // card.
                    if (weaponClass == 0)
                    {
                        aaList.Add($"{count}x {weaponName}");
                    }
                    else if (weaponClass == 1 ||
                        weaponClass == 2 ||
                        weaponClass == 3 ||
                        weaponClass == 6 || 
                        weaponClass == 7 || 
                        weaponClass == 9 || 
                        weaponClass == 10 ||
                        weaponClass == 11)
                    {
                        // Within these classes only the listed weapon types count as
                        // air-to-ground; other types are dropped silently.
                        if (weaponType == 3 || 
                            weaponType == 4 || 
                            weaponType == 5 || 
                            weaponType == 6 || 
                            weaponType == 7 || 
                            weaponType == 9 || 
                            weaponType == 11 || 
                            weaponType == 12 || 
                            weaponType == 13 || 
                            weaponType == 14 || 
                            weaponType == 15 || 
                            weaponType == 16)
                        {
                            agList.Add($"{count}x {weaponName}");
                        }
                    }
                    else if (weaponClass == 4)
                    {
                        if (weaponType == 9)
                        {
                            ecmList.Add($"{count}x {weaponName}");
                        }
                    }
                    else if (weaponClass == 5)
                    {
                        // All types of drop-tanks.
                        tanks.Add($"{count}x {weaponName}");
                    }
            }

            // Entries are joined with single spaces, for example "2x AIM-9 4x AIM-120".
            dataCard.AA = string.Join(" ", aaList);
            dataCard.AG = string.Join(" ", agList);
            dataCard.ECM = string.Join(" ", ecmList);
            dataCard.Tanks = string.Join(" ", tanks);
        }
        catch (Exception ex)
        {
            setup.WellaVo.LogException(ex, "FillLoadoutDataCard");
        }
    }

    public int GetAltnOffset(int CT)
    {
        return classTableEntries[CT].vehicleDataIndex;
    }

    private void FillLoadoutTable(int ac, int wpnID, int amount, int hpt, int columnIndex)
    {
        // A zero or negative count resets the slot to an empty Loadout and drops the weapon ID.
        if (amount <= 0)
        {
            Aircraft[ac].LoadoutTable[hpt] = new Loadout();
            return;
        }

        // wpnType stays 0 when the ID is not in StoresList.
        var wpnType = 0;
        for (var i = 0; i < StoresList.Length; i++)
            if (StoresList[i].ID == wpnID)
            {
                wpnType = (int)StoresList[i].Type;
                break;
            }

        // Pylon and rack are looked up independently with the same hardpoint, ID and count, so
        // they normally resolve through the same rack group.
        var pylon = GetPylon(hpt, wpnID, amount);
        var rack = GetRack(hpt, wpnID, amount);

        Aircraft[ac].LoadoutTable[hpt] = new Loadout
        {
            WeaponID = wpnID,
            WeaponCount = amount,
            Pylon = pylon,
            Rack = rack,
            Type = wpnType
        };
    }

    /// <summary>
    /// Returns the weapon-data index whose Index equals the pylon's class-table number, or -1 when
    /// no pylon in the hardpoint's group can carry the weapon.
    /// </summary>
    private int GetPylon(int Hpt, int WpnId, int Amount)
    {
        var result = -1;
        if (m_BmsRackDataTable.RackGroups == null) return result;

        if (m_BmsRackDataTable.Racks == null) return result;

        //'get wpnclass 
        var aWeapClass = GetWpnClass(WpnId);
        // Class 5 maps to "nowpn" below, so tanks only match a rack by explicit weapon ID and
        // never by class name.
        if (aWeapClass == 5)
            //'for the F15E the tanks have the same type no as bombs but a different number of stations so set type to -1
            aWeapClass = -1;

        //'get weaponclass name
        var Wc = GetWpnClassName(aWeapClass);

        //'which rack group
        var n = GetGroupNr(AcRackGroup[Hpt]);

        //'in group there can be different pylon types check rack names
        var Cat = 0;
        if (n != -1 && m_BmsRackDataTable.RackGroups != null && m_BmsRackDataTable.RackGroups[n].pylonList != null)
        {
            var num2 = m_BmsRackDataTable.RackGroups[n].pylonList.Length - 1;
            for (var i = 0; i <= num2; i++)
            {
                //'no pylon in this station
                if (m_BmsRackDataTable.RackGroups[n].pylonList[i].pylonCT == 0)
                    continue;

                //'see if pylon carry our weapon
                if (FindRackInPylon(n, i, WpnId, Wc, Amount) != -1)
                {
                    Cat = m_BmsRackDataTable.RackGroups[n].pylonList[i].pylonCT;
                    break;
                }
            }
        }

        // Cat stays 0 when nothing matched, and the result then stays -1.
        if (Cat >= 1)
        {
            var num = m_WeaponDataEntries.Length - 1;
            for (var i = 0; i <= num; i++)
                if (m_WeaponDataEntries[i].Index == Cat)
                {
                    result = i;
                    break;
                }
        }

        return result;
    }

    /// <summary>
    /// Returns the first rack in pylon i of group n that lists the weapon ID, or else its class
    /// name, and has at least Amount stations; -1 when none does. The ID check runs before the
    /// class check for each rack.
    /// </summary>
    private int FindRackInPylon(int n, int i, int WpnId, string Wc, int Amount)
    {
        var num3 = m_BmsRackDataTable.RackGroups[n].pylonList[i].rackNameList.Length - 1;
        for (var j = 0; j <= num3; j++)
        {
            var rackNr = GetRackNr(m_BmsRackDataTable.RackGroups[n].pylonList[i].rackNameList[j]);
            // Rack names missing from the rack table are ignored.
            if (rackNr == -1)
                continue;

            if (m_BmsRackDataTable.Racks[rackNr].wId != null)
            {
                var num = m_BmsRackDataTable.Racks[rackNr].wId.Length - 1;
                for (var k = 0; k <= num; k++)
                    //'if our weaponid is carried by this rack and enough stations avaible use pylon 
                    if (m_BmsRackDataTable.Racks[rackNr].wId[k] == WpnId &&
                        m_BmsRackDataTable.Racks[rackNr].stations >= Amount)
                        return rackNr;
            }

            if (m_BmsRackDataTable.Racks[rackNr].wClass == null)
                continue;

            var num4 = m_BmsRackDataTable.Racks[rackNr].wClass.Length - 1;
            for (var k = 0; k <= num4; k++)
                //'if our weaponclass is carried by this rack and enough stations avaible use pylon
                if (Operators.CompareString(m_BmsRackDataTable.Racks[rackNr].wClass[k], Wc, false) == 0 &&
                    m_BmsRackDataTable.Racks[rackNr].stations >= Amount)
                    return rackNr;
        }

        return -1;
    }

    private void ReadBmsRacks()
    {
        var tables = new RackTable();
        var filename = this.objectdir + "bmsrack.dat";

        if (!File.Exists(filename))
        {
            filename = this.DefaultObjectdir + "bmsrack.dat";
        }

        if (File.Exists(filename))
        {
            BmsRackDataTable = tables.LoadRack(filename);
        }
        else
        {
            setup.Globals.vaProxy.WriteToLog("File not found: " + filename, "orange");
            setup.PluginSounds.PlayUiSound(setup.PluginSounds.UiSound.Error);
        }
    }

    /// <summary>
    /// Unlike GetPylon, this returns 0 rather than -1 when nothing is found, and it does not skip
    /// pylons whose pylonCT is 0.
    /// </summary>
    private int GetRack(int Hpt, int WpnId, int Amount)
    {
        //'get weaponclass name
        var aWeapClass = GetWpnClass(WpnId);
        var Wc = GetWpnClassName(aWeapClass);

        //'which rack group
        var n = GetGroupNr(AcRackGroup[Hpt]);
        var Cat = 0;
        // Racks is not checked for null here; GetRackNr would throw when RackGroups is loaded but
        // Racks is not.
        if (n != -1 && m_BmsRackDataTable.RackGroups != null && m_BmsRackDataTable.RackGroups[n].pylonList != null)
        {
            var num2 = m_BmsRackDataTable.RackGroups[n].pylonList.Length - 1;
            for (var i = 0; i <= num2; i++)
            {
                var rackNr = FindRackInPylon(n, i, WpnId, Wc, Amount);
                if (rackNr != -1)
                {
                    // The rack's own class-table number is used, not the pylon's.
                    Cat = m_BmsRackDataTable.Racks[rackNr].rackCT;
                    break;
                }
            }
        }

        if (Cat < 1) return 0;

        {
            var num2 = m_WeaponDataEntries.Length - 1;
            for (var x = 0; x <= num2; x++)
                if (m_WeaponDataEntries[x].Index == Cat)
                    return x;
        }

        return 0;
    }

    private int GetGroupNr(string GrpName)
    {
        var result = -1;
        if (m_BmsRackDataTable.RackGroups == null) return result;

        var num = m_BmsRackDataTable.RackGroups.Length - 1;
        for (var i = 0; i <= num; i++)
            if (Operators.CompareString(m_BmsRackDataTable.RackGroups[i].groupname, GrpName, false) == 0)
            {
                result = i;
                break;
            }

        return result;
    }

    /// <summary>
    /// Returns 0 for ID 0, negative or out-of-range IDs, and entries with no class-table index,
    /// which makes an unknown weapon read as class 0.
    /// </summary>
    private int GetWpnClass(int wpnNr)
    {
        int result;
        // A single & evaluates both comparisons; the outcome is the same as with &&.
        if (wpnNr > 0 & wpnNr < m_WeaponDataEntries.Length)
        {
            //'get ctindex

            var CT = m_WeaponDataEntries[wpnNr].Index;

            //'get weapon class
            if (CT > 0)
            {
                var Atlh = classTableEntries[CT].vehicleDataIndex;
                return SimWeaponDataEntries[Atlh].weaponClass;
            }
        }

        result = 0;

        return result;
    }

    private string GetWpnClassName(int wClass)
    {
        switch (wClass)
        {
            case 0:
                return "aim";

            case 1:
                return "rocket";

            case 2:
                return "bomb";

            case 3:
                return "gun";

            case 4:
                return "ecm";

            case 5:
                return "tank";

            case 6:
                return "agm";

            case 7:
                return "harm";

            case 8:
                return "sam";

            case 9:
                return "gbu";

            case 10:
                return "camera";

            // Class 11 and any other unlisted value map to "nowpn".
            default:
                return "nowpn";
        }
    }

    private int GetRackNr(string RackName)
    {
        var result = -1;
        var num = m_BmsRackDataTable.Racks.Length - 1;
        for (var i = 0; i <= num; i++)
            if (Operators.CompareString(m_BmsRackDataTable.Racks[i].rackName, RackName, false) == 0)
            {
                result = i;
                break;
            }

        return result;
    }

    public void ReadAcRackGroup(int Veh)
    {
        // The array always holds 16 hardpoint group names after this call.
        if (AcRackGroup == null || AcRackGroup.Length != 16) AcRackGroup = new string[16];

        var ctIndex = VehicleDataEntries[Veh].Index;
        var altn = classTableEntries[ctIndex].vehicleDataIndex;

        var acType = GetSimAcName(altn);
        var filename = simdatadir + @"acdata\" + acType + ".txtpb";
        
        // A missing file leaves the previous group names in place.
        if (!File.Exists(filename)) return;

        var lines = File.ReadAllLines(filename);
        var list = new List<string>();
        
        bool inHardpoints = false;
        foreach (var rawLine in lines)
        {
            var line = rawLine.Trim();
            // Only the first hardpoints block is read; the first line starting with "}" after it
            // ends the scan.
            if (line.StartsWith("hardpoints")) 
            {
                inHardpoints = true;
            }
            else if (inHardpoints)
            {
                if (line.StartsWith("}"))
                {
                    break; // End of hardpoints block
                }

                if (line.StartsWith("hardpoint_grp:"))
                {
                    // Extract the string inside the quotes
                    int firstQuote = line.IndexOf('"');
                    int lastQuote = line.LastIndexOf('"');
                    if (firstQuote >= 0 && lastQuote > firstQuote)
                    {
                        // Takes the text between the first and last quote, so hardpoint_grp: "abc"
                        // gives abc.
                        string val = line.Substring(firstQuote + 1, lastQuote - firstQuote - 1);
                        list.Add(val);
                    }
                }
            }
        }

        // Hardpoints with no group in the file get "0", which GetGroupNr normally fails to find,
        // so those stations get no pylon or rack.
        for (int i = 0; i < 16; i++)
        {
            if (i < list.Count) AcRackGroup[i] = list[i];
            else AcRackGroup[i] = "0";
        }
    }

    /// <summary>
    /// A missing hardpointNGrp key yields "0", the same as the newer reader.
    /// </summary>
    public void ReadAcRackGroupOld(int Veh)
    {
        var ctIndex = VehicleDataEntries[Veh].Index;
        var altn = classTableEntries[ctIndex].vehicleDataIndex;

        var acType = GetSimAcName(altn);

        var filename = simdatadir + @"acdata\" + acType + ".dat";

        if (!File.Exists(filename)) return;

        var arrLines = Array.Empty<string>();
        var fileStream = new FileStream(filename, FileMode.Open);
        var streamReader = new StreamReader(fileStream);
        try
        {
            while (!streamReader.EndOfStream)
            {
                // The array grows by one per line, so an n-line file costs n reallocations.
                Array.Resize(ref arrLines, arrLines.Length + 1);
                var num = arrLines.Length - 1;
                var text = streamReader.ReadLine();

                //'clear some spaces and tabs 
                text = text.Replace("\t", " ");

                arrLines[num] = text;
            }

            fileStream.Close();
        }
        catch (Exception ex)
        {
            setup.Globals.vaProxy.WriteToLog(
                string.Format("An error has occurred with reading the file: {0}", ex), "orange");
            setup.PluginSounds.PlayUiSound(setup.PluginSounds.UiSound.Error);
        }

        fileStream.Close();
        fileStream.Dispose();

        //'read all hardpoints
        var FoundLine = FindAuxLine(arrLines, "hardpoint1Grp");
        AcRackGroup[0] = FindAuxString(arrLines, "hardpoint1Grp", FoundLine, Convert.ToString(0));

        FoundLine = FindAuxLine(arrLines, "hardpoint2Grp");
        AcRackGroup[1] = FindAuxString(arrLines, "hardpoint2Grp", FoundLine, Convert.ToString(0));

        FoundLine = FindAuxLine(arrLines, "hardpoint3Grp");
        AcRackGroup[2] = FindAuxString(arrLines, "hardpoint3Grp", FoundLine, Convert.ToString(0));

        FoundLine = FindAuxLine(arrLines, "hardpoint4Grp");
        AcRackGroup[3] = FindAuxString(arrLines, "hardpoint4Grp", FoundLine, Convert.ToString(0));

        FoundLine = FindAuxLine(arrLines, "hardpoint5Grp");
        AcRackGroup[4] = FindAuxString(arrLines, "hardpoint5Grp", FoundLine, Convert.ToString(0));

        FoundLine = FindAuxLine(arrLines, "hardpoint6Grp");
        AcRackGroup[5] = FindAuxString(arrLines, "hardpoint6Grp", FoundLine, Convert.ToString(0));

        FoundLine = FindAuxLine(arrLines, "hardpoint7Grp");
        AcRackGroup[6] = FindAuxString(arrLines, "hardpoint7Grp", FoundLine, Convert.ToString(0));

        FoundLine = FindAuxLine(arrLines, "hardpoint8Grp");
        AcRackGroup[7] = FindAuxString(arrLines, "hardpoint8Grp", FoundLine, Convert.ToString(0));

        FoundLine = FindAuxLine(arrLines, "hardpoint9Grp");
        AcRackGroup[8] = FindAuxString(arrLines, "hardpoint9Grp", FoundLine, Convert.ToString(0));

        FoundLine = FindAuxLine(arrLines, "hardpoint10Grp");
        AcRackGroup[9] = FindAuxString(arrLines, "hardpoint10Grp", FoundLine, Convert.ToString(0));

        FoundLine = FindAuxLine(arrLines, "hardpoint11Grp");
        AcRackGroup[10] = FindAuxString(arrLines, "hardpoint11Grp", FoundLine, Convert.ToString(0));

        FoundLine = FindAuxLine(arrLines, "hardpoint12Grp");
        AcRackGroup[11] = FindAuxString(arrLines, "hardpoint12Grp", FoundLine, Convert.ToString(0));

        FoundLine = FindAuxLine(arrLines, "hardpoint13Grp");
        AcRackGroup[12] = FindAuxString(arrLines, "hardpoint13Grp", FoundLine, Convert.ToString(0));

        FoundLine = FindAuxLine(arrLines, "hardpoint14Grp");
        AcRackGroup[13] = FindAuxString(arrLines, "hardpoint14Grp", FoundLine, Convert.ToString(0));

        FoundLine = FindAuxLine(arrLines, "hardpoint15Grp");
        AcRackGroup[14] = FindAuxString(arrLines, "hardpoint15Grp", FoundLine, Convert.ToString(0));

        FoundLine = FindAuxLine(arrLines, "hardpoint16Grp");
        AcRackGroup[15] = FindAuxString(arrLines, "hardpoint16Grp", FoundLine, Convert.ToString(0));
    }

    /// <summary>
    /// Returns the airframe number as text when no name list is loaded or the index is past its
    /// end, and "Error" when Nr is past the aircraft-definition table.
    /// </summary>
    private string GetSimAcName(int Nr)
    {
        if (arrAcList != null)
        {
            if (Nr < SimACDefEntries.Length)
            {
                var acTypeName = SimACDefEntries[Nr].airframeIdx;
                if (acTypeName > arrAcList.Length - 1)
                    return Convert.ToString(SimACDefEntries[Nr].airframeIdx);

                return arrAcList[acTypeName];
            }

            return "Error";
        }

        return Convert.ToString(SimACDefEntries[Nr].airframeIdx);
    }

    private void ReadAcList()
    {
        try
        {
            var path = simdatadir + "ACDATA\\actypes.lst";
            if (File.Exists(path))
            {
                // Clearing is followed by a resize to zero below, so only the freshly read names
                // survive.
                if (arrAcList != null) Array.Clear(arrAcList, 0, arrAcList.Length);

                var fileStream = new FileStream(path, FileMode.Open);
                var streamReader = new StreamReader(fileStream);
                var arrLines = new string[1];
                Array.Resize(ref arrAcList, 0);
                try
                {
                    while (!streamReader.EndOfStream)
                    {
                        // The arrays grow by one per line, so reading n lines costs n
                        // reallocations of both arrays.
                        Array.Resize(ref arrLines, arrLines.Length + 1);
                        Array.Resize(ref arrAcList, arrAcList.Length + 1);
                        var num = arrLines.Length - 1;
                        arrLines[num] = streamReader.ReadLine();
                    }

                    fileStream.Close();
                    // arrLines starts with one null slot and each read adds one, so it ends one
                    // longer than the line count; skipping two slots drops that null slot and the
                    // first file line. arrAcList gets one slot per line, so its last slot stays
                    // null.
                    Array.Copy(arrLines, 2, arrAcList, 0, arrLines.Length - 2);
                }
                catch (Exception ex)
                {
                    setup.Globals.vaProxy.WriteToLog(
                        string.Format("An error has occurred with reading file:{0}", ex), "orange");
                    setup.PluginSounds.PlayUiSound(setup.PluginSounds.UiSound.Error);
                }

                fileStream.Close();
            }
        }
        catch (Exception ex)
        {
            setup.WellaVo.LogException(ex, "ReadAcList");
        }
    }

    private string FindAuxString(string[] arrLines, string Auxiliary, int LineNr, string DefaultValue)
    {
        if (LineNr == -1)
            //'not found return the default value

            return DefaultValue;

        string result = DefaultValue;

        //'if an space is not added then ArmaH3_19 is also found when looking for ArmaH3_1
        var AuxLCase = Strings.LCase(Auxiliary) + " ";

        if (Strings.LCase(arrLines[LineNr]).Contains(AuxLCase))
        {
            // The value is the second space-separated word on the line, for example "hardpoint1Grp
            // Pylon_A" gives "Pylon_A".
            var s = SH.CutFirstWordSpace(arrLines[LineNr]);
            return SH.FirstWordSpace(s);
        }

        return result;
    }

    private int FindAuxLine(string[] arrLines, string Auxiliary)
    {
        var result = -1;
        var AuxLCase = Strings.LCase(Auxiliary) + " ";
        var num = arrLines.Length - 1;
        for (var I = 0; I <= num; I++)
            if (Strings.LCase(arrLines[I]).Contains(AuxLCase))
            {
                return I;
            }

        return result;
    }

    private void FillBasicFlight(MyUnit flightUnit)
    {
        // Only packages 1 to 5 are handled, since the TACAN table below has exactly five entries.
        if (SelPackage < 1 || SelPackage > 5) return;
        
        var flightCard = setup.Globals.DataCard.Flights;
        flightCard.NrAc = Packages[SelPackage - 1].AC_Nr;
        flightCard.Lead_1 = new Briefing_WDP.FlightBrf();
        flightCard.Wing_2 = new Briefing_WDP.FlightBrf();
        flightCard.Element_3 = new Briefing_WDP.FlightBrf();
        flightCard.Wing_4 = new Briefing_WDP.FlightBrf();

        // laserCode must hold at least as many entries as there are aircraft in the flight.
        flightCard.Lead_1.Laser = flightUnit.Flight.laserCode[0].ToString();
        // IDs take the form package-position, so package 3, aircraft 2 gives "3-2".
        flightCard.Lead_1.Idm = $"{SelPackage}-1";
        flightCard.Lead_1.To = TakeoffTime();
        flightCard.Lead_1.Lnd = LandingTime(SelFlightNr);
        
        if (flightCard.NrAc >= 2)
        {
            flightCard.Wing_2.Idm = $"{SelPackage}-2";
            flightCard.Wing_2.Laser = flightUnit.Flight.laserCode[1].ToString();
        }
        
        if (flightCard.NrAc >= 3)
        {
            flightCard.Element_3.Idm = $"{SelPackage}-3";
            flightCard.Element_3.Laser = flightUnit.Flight.laserCode[2].ToString();
        }
        
        if (flightCard.NrAc >= 4)
        {
            flightCard.Wing_4.Idm = $"{SelPackage}-4";
            flightCard.Wing_4.Laser = flightUnit.Flight.laserCode[3].ToString();
        }

        // Predefined Tacan logic
        switch (SelPackage)
        {
            // Each package's lead takes channel 11 plus the package number; a two-ship wingman
            // takes 74 plus the package number, while in bigger flights the slots take 21 plus, 74
            // plus and 84 plus the package number.
            case 1:
                flightCard.Lead_1.Tacan = "12Y";
                if (flightCard.NrAc == 2) flightCard.Wing_2.Tacan = "75Y";
                else if (flightCard.NrAc >= 3)
                {
                    flightCard.Wing_2.Tacan = "22Y";
                    flightCard.Element_3.Tacan = "75Y";
                    flightCard.Wing_4.Tacan = "85Y";
                }
                break;
            case 2:
                flightCard.Lead_1.Tacan = "13Y";
                if (flightCard.NrAc == 2) flightCard.Wing_2.Tacan = "76Y";
                else if (flightCard.NrAc >= 3)
                {
                    flightCard.Wing_2.Tacan = "23Y";
                    flightCard.Element_3.Tacan = "76Y";
                    flightCard.Wing_4.Tacan = "86Y";
                }
                break;
            case 3:
                flightCard.Lead_1.Tacan = "14Y";
                // Packages 3 to 5 use <= 2, so a single-ship flight still sets Wing_2, unlike
                // packages 1 and 2.
                if (flightCard.NrAc <= 2) flightCard.Wing_2.Tacan = "77Y";
                else
                {
                    flightCard.Wing_2.Tacan = "24Y";
                    flightCard.Element_3.Tacan = "77Y";
                    flightCard.Wing_4.Tacan = "87Y";
                }
                break;
            case 4:
                flightCard.Lead_1.Tacan = "15Y";
                if (flightCard.NrAc <= 2) flightCard.Wing_2.Tacan = "78Y";
                else
                {
                    flightCard.Wing_2.Tacan = "25Y";
                    flightCard.Element_3.Tacan = "78Y";
                    flightCard.Wing_4.Tacan = "88Y";
                }
                break;
            case 5:
                flightCard.Lead_1.Tacan = "16Y";
                if (flightCard.NrAc <= 2) flightCard.Wing_2.Tacan = "79Y";
                else
                {
                    flightCard.Wing_2.Tacan = "26Y";
                    flightCard.Element_3.Tacan = "79Y";
                    flightCard.Wing_4.Tacan = "89Y";
                }
                break;
        }
    }
}
