using System;
using System.Data;
using System.IO;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using BridaVex.Forms.WPF;

namespace BridaVex.BmsFile.BMSUtils
{
    //Class to deal with BMS campain .cam files
    public partial class MyCamp
    {
        /// <summary>
        /// Adds every non-null unit in the decoded unit section to UnitTable, and also to the table
        /// for its kind (flight, package, squadron, battalion, brigade or task force). Each typed
        /// table keeps the rule that its counter equals its length before an append, so the counter
        /// is the index of the new slot.
        /// </summary>
        private void ReadUniFile(F4Structs.Falcon4EntityClassType[] classTableEntries, int version, byte[] contents, bool Export)
        {
            // UniFile is read through dynamic, so a missing member or a wrong array type only
            // fails at run time. That exception reaches the caller's catch, and the caller then
            // retries with another version.
            object units = ((dynamic)new UniFile(contents, version, classTableEntries, Export)).units;
            if (units != null)
            {
                foreach (Unit item in (Unit[])units)
                {
                    // Null slots in the decoded array are skipped. They get no entry in UnitTable
                    // or in any typed table.
                    if (item != null)
                    {
                        F4Structs.VU_ID id = item.id;
                        ushort entityType = item.entityType;
                        short x = item.x;
                        short y = item.y;
                        float z = item.z;
                        uint spotTime = item.spotTime;
                        short spotted = item.spotted;
                        short baseFlags = item.baseFlags;
                        byte owner = item.owner;
                        short campId = item.campId;
                        uint last_check = item.last_check;
                        int roster = item.roster;
                        int unit_flags = item.unit_flags;
                        short dest_x = item.dest_x;
                        short dest_y = item.dest_y;
                        F4Structs.VU_ID target_id = item.target_id;
                        F4Structs.VU_ID cargo_id = item.cargo_id;
                        byte moved = item.moved;
                        byte losses = item.losses;
                        byte tactic = item.tactic;
                        ushort current_wp = item.current_wp;
                        short name_id = item.name_id;
                        short reinforcement = item.reinforcement;
                        ushort numWaypoints = item.numWaypoints;
                        Waypoint[] waypoints = item.waypoints;
                        // A unit can match more than one of the checks below, because they are
                        // separate ifs and not else-ifs. Each match adds the same object to one
                        // more table.
                        if (item is AirUnit)
                        {
                            if (item is Flight)
                            {
                                Flight flight = item as Flight;
                                int fuel_burnt = flight.fuel_burnt;
                                uint last_move = flight.last_move;
                                uint last_combat = flight.last_combat;
                                uint time_on_target = flight.time_on_target;
                                uint mission_over_time = flight.mission_over_time;
                                short mission_target = flight.mission_target;
                                byte use_loadout = flight.use_loadout;
                                byte[] weapons = flight.weapons;
                                byte loadouts = flight.loadouts;
                                F4Structs.LoadoutStruct[] loadout = flight.loadout;
                                short[] weapon = flight.weapon;
                                byte mission = flight.mission;
                                byte old_mission = flight.old_mission;
                                byte last_direction = flight.last_direction;
                                byte priority = flight.priority;
                                byte mission_id = flight.mission_id;
                                byte dummy = flight.dummy;
                                byte eval_flags = flight.eval_flags;
                                byte mission_context = flight.mission_context;
                                F4Structs.VU_ID package = flight.package;
                                F4Structs.VU_ID squadron = flight.squadron;
                                F4Structs.VU_ID requester = flight.requester;
                                byte[] slots = flight.slots;
                                byte[] pilots = flight.pilots;
                                byte[] plane_stats = flight.plane_stats;
                                byte[] player_slots = flight.player_slots;
                                byte last_player_slot = flight.last_player_slot;
                                byte callsign_id = flight.callsign_id;
                                byte callsign_num = flight.callsign_num;
                                // The table grows by one and the flight goes into slot FlightNR.
                                // If FlightNR and FlightTable.Length ever differ, this throws or
                                // leaves an empty slot, so clear both together.
                                Array.Resize(ref FlightTable, FlightTable.Length + 1);
                                FlightTable[FlightNR] = flight;
                                FlightNR++;
                            }
                            if (item is Package)
                            {
                                Package pkg = item as Package;
                                byte elements = pkg.elements;
                                F4Structs.VU_ID[] element = pkg.element;
                                F4Structs.VU_ID interceptor = pkg.interceptor;
                                F4Structs.VU_ID awacs = pkg.awacs;
                                F4Structs.VU_ID jstar = pkg.jstar;
                                F4Structs.VU_ID ecm = pkg.ecm;
                                F4Structs.VU_ID tanker = pkg.tanker;
                                byte wait_cycles = pkg.wait_cycles;
                                byte flights = pkg.flights;
                                short wait_for = pkg.wait_for;
                                short iax = pkg.iax;
                                short iay = pkg.iay;
                                short eax = pkg.eax;
                                short eay = pkg.eay;
                                short bpx = pkg.bpx;
                                short bpy = pkg.bpy;
                                short tpx = pkg.tpx;
                                short tpy = pkg.tpy;
                                uint takeoff = pkg.takeoff;
                                uint tp_time = pkg.tp_time;
                                uint package_flags = pkg.package_flags;
                                short caps = pkg.caps;
                                short requests = pkg.requests;
                                short threat_stats = pkg.threat_stats;
                                short responses = pkg.responses;
                                byte num_ingress_waypoints = pkg.num_ingress_waypoints;
                                Waypoint[] ingress_waypoints = pkg.ingress_waypoints;
                                byte num_egress_waypoints = pkg.num_egress_waypoints;
                                Waypoint[] egress_waypoints = pkg.egress_waypoints;
                                F4Structs.MissionRequest mis_request = pkg.mis_request;
                                Array.Resize(ref PackageTable, PackageTable.Length + 1);
                                PackageTable[PackageNR] = pkg;
                                PackageNR++;
                            }
                            if (item is Squadron)
                            {
                                Squadron squad = item as Squadron;
                                int fuel = squad.fuel;
                                byte specialty = squad.specialty;
                                byte[] stores = squad.stores;
                                Pilot[] pilots2 = squad.pilots;
                                int[] schedule = squad.schedule;
                                F4Structs.VU_ID airbase_id = squad.airbase_id;
                                F4Structs.VU_ID hot_spot = squad.hot_spot;
                                F4Structs.VU_ID junk = squad.junk;
                                byte[] rating = squad.rating;
                                short aa_kills = squad.aa_kills;
                                short ag_kills = squad.ag_kills;
                                short as_kills = squad.as_kills;
                                short an_kills = squad.an_kills;
                                short missions_flown = squad.missions_flown;
                                short mission_score = squad.mission_score;
                                byte total_losses = squad.total_losses;
                                byte pilot_losses = squad.pilot_losses;
                                ushort squadron_patch = squad.squadron_patch;
                                Array.Resize(ref SquadronTable, SquadronTable.Length + 1);
                                SquadronTable[SquadNR] = squad;
                                SquadNR++;
                            }
                        }
                        else if (item is GroundUnit)
                        {
                            GroundUnit groundUnit = item as GroundUnit;
                            byte orders = groundUnit.orders;
                            short division = groundUnit.division;
                            F4Structs.VU_ID aobj = groundUnit.aobj;
                            if (item is Battalion)
                            {
                                Battalion battalion = item as Battalion;
                                uint last_move2 = battalion.last_move;
                                uint last_combat2 = battalion.last_combat;
                                F4Structs.VU_ID parent_id = battalion.parent_id;
                                F4Structs.VU_ID last_obj = battalion.last_obj;
                                short lfx = battalion.lfx;
                                short lfy = battalion.lfy;
                                short rfx = battalion.rfx;
                                short rfy = battalion.rfy;
                                byte supply = battalion.supply;
                                byte fatigue = battalion.fatigue;
                                byte morale = battalion.morale;
                                byte heading = battalion.heading;
                                byte final_heading = battalion.final_heading;
                                byte dummy = battalion.dummy;
                                byte position = battalion.position;
                                Array.Resize(ref BattalionTable, BattalionTable.Length + 1);
                                BattalionTable[BattalionNR] = battalion;
                                BattalionNR++;
                            }
                            if (item is Brigade)
                            {
                                Brigade brigade = item as Brigade;
                                F4Structs.VU_ID[] element2 = brigade.element;
                                byte elements2 = brigade.elements;
                                Array.Resize(ref BrigadeTable, BrigadeTable.Length + 1);
                                BrigadeTable[BrigadeNR] = brigade;
                                BrigadeNR++;
                            }
                        }
                        else if (item is TaskForce)
                        {
                            TaskForce taskForce = item as TaskForce;
                            byte orders2 = taskForce.orders;
                            byte supply2 = taskForce.supply;
                            Array.Resize(ref TaskForceTable, TaskForceTable.Length + 1);
                            TaskForceTable[TaskForceNR] = taskForce;
                            TaskForceNR++;
                        }
                        // Every unit ends up in UnitTable, so a flight is listed both here and in
                        // FlightTable. The same object is stored in both.
                        Array.Resize(ref UnitTable, UnitTable.Length + 1);
                        UnitTable[UnitNR] = item;
                        UnitNR++;
                    }
                }
            }
        }

        /// <summary>
        /// Fills ObjectiveDeltaTable from slot ObdNr onward. The caller must have sized the table
        /// beforehand, because an extra delta goes past the end and throws. numObjectiveDeltas is
        /// not used for that bound.
        /// </summary>
        private void ReadObdFile(byte[] contents, int version, int numObjectiveDeltas)
        {
            object deltas = ((dynamic)new ObdFile(contents, version)).deltas;
            if (deltas != null)
            {
                foreach (ObjectiveDeltas objectiveDeltas in (ObjectiveDeltas[])deltas)
                {
                    F4Structs.VU_ID id = objectiveDeltas.id;
                    ulong last_repair = objectiveDeltas.last_repair;
                    byte owner = objectiveDeltas.owner;
                    byte supply = objectiveDeltas.supply;
                    byte fuel = objectiveDeltas.fuel;
                    byte losses = objectiveDeltas.losses;
                    byte[] fStatus = objectiveDeltas.fStatus;
                    ObjectiveDeltaTable[ObdNr] = objectiveDeltas;
                    int obdNr = ObdNr;
                    // checked makes the counter throw instead of wrapping around to a negative
                    // value.
                    ObdNr = checked(obdNr + 1);
                }
            }
        }

        /// <summary>
        /// Returns the index of the first embedded-file entry whose Ext equals the argument, or -1
        /// if none does. The comparison is binary and case-sensitive, so ".obd" does not match
        /// ".OBD".
        /// </summary>
        private int GetEmbNr(string extention)
        {
            int result = -1;
            int last = checked(numEmbeddedFiles - 1);
            int index = 0;
            while (true)
            {
                if (index > last)
                {
                    return result;
                }
                if (Operators.CompareString(extention, EmbeddedFileInfoTabel[index].Ext, TextCompare: false) == 0)
                {
                    break;
                }
                index = checked(index + 1);
            }
            return index;
        }

        /// <summary>
        /// Throws when the byte range [offset, offset+length) does not fit inside fileBytes. The
        /// sum is done in long so that large uint offsets and sizes cannot overflow past the check.
        /// For example, offset 100 with length 50 in a 120-byte file throws, because 150 &gt; 120.
        /// </summary>
        private static void CheckSection(byte[] fileBytes, long offset, long length)
        {
            if (offset < 0 || length < 0 || offset + length > fileBytes.Length)
            {
                throw new InvalidDataException("Section at offset " + offset + " with size " + length + " exceeds the file length " + fileBytes.Length + ".");
            }
        }

        private void ReadTeamsOld(byte[] bytes, int Version)
        {
            // The team count is the first Int16 of the section, read before TeaFile parses the
            // rest. A section shorter than 2 bytes throws here.
            TeamNR = BitConverter.ToInt16(bytes, 0);
            object teaFile = new TeaFile(bytes, Version);
            Team[] teams = ((dynamic)teaFile).teams;
            airTaskingManagers = ((dynamic)teaFile).airTaskingManagers;
            groundTaskingManagers = ((dynamic)teaFile).groundTaskingManagers;
            navalTaskingManagers = ((dynamic)teaFile).navalTaskingManagers;
            TeamTable = teams;
        }

        /// <summary>
        /// Same as ReadTeamsOld, but with static typing, so member mismatches show up at compile
        /// time rather than at run time.
        /// </summary>
        private void ReadTeams(byte[] bytes, int version)
        {
            TeamNR = BitConverter.ToInt16(bytes, 0);
            TeaFile teaFile = new TeaFile(bytes, version);
            TeamTable = teaFile.teams;
            airTaskingManagers = teaFile.airTaskingManagers;
            groundTaskingManagers = teaFile.groundTaskingManagers;
            navalTaskingManagers = teaFile.navalTaskingManagers;
        }

        /// <summary>
        /// Loads SaveFile. Byte 0 holds an Int32 offset to a directory. At that offset are an Int32
        /// entry count (capped at 12), then for each entry a 1-byte name length, the name, a UInt32
        /// offset and a UInt32 size. Each section is sent to its reader by the extension of its
        /// name. Any unhandled failure in a section clears the loaded data and stops the load.
        /// </summary>
        private void SortFiles()
        {
            if (File.Exists(SaveFile))
            {
                FileName = SaveFile;
                byte[] fileBytes;
                try
                {
                    fileBytes = File.ReadAllBytes(FileName);
                }
                catch
                {
                    WpfMessageBox.Show("Unable to open file: " + FileName, "Error", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
                    return;
                }
                // At least 4 bytes are needed to read the directory offset.
                if (fileBytes.Length < 4)
                {
                    WpfMessageBox.Show("Could not read campaign file: " + FileName, "Error", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
                    return;
                }
                int index = BitConverter.ToInt32(fileBytes, 0);
                // The directory offset must leave room for the 4-byte entry count.
                if (index < 0 || index > fileBytes.Length - 4)
                {
                    WpfMessageBox.Show("Could not read campaign file: " + FileName, "Error", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
                    return;
                }
                // No more than 12 entries are read, whatever count the file gives. A negative
                // count reads none.
                int numFiles = Math.Min(BitConverter.ToInt32(fileBytes, index), 12);
                index += 4;
                int fileIndex = 0;
                while (true)
                {
                    if (fileIndex < numFiles && index < fileBytes.Length)
                    {
                        byte nameLength = fileBytes[index++];
                        // Checks that the name and both UInt32 fields fit before reading them. The
                        // arithmetic is done in long so that a large name length cannot wrap. If
                        // they do not fit, the loop ends quietly and the post-processing below
                        // still runs on whatever was loaded.
                        if ((long)index + nameLength + 8 > fileBytes.Length)
                        {
                            break;
                        }
                        string embeddedName = Encoding.Default.GetString(fileBytes, index, nameLength);
                        index += nameLength;
                        uint fileOffset = BitConverter.ToUInt32(fileBytes, index);
                        index += 4;
                        uint fileSize = BitConverter.ToUInt32(fileBytes, index);
                        index += 4;
                        if (string.IsNullOrEmpty(embeddedName))
                        {
                            // An empty name has no extension, so it falls through the switch
                            // without matching any section.
                            embeddedName = @"Error";
                        }
                        // The match ignores case because of ToUpperInvariant. "file.cmp" and
                        // "FILE.CMP" both reach the .CMP case.
                        string extension = Path.GetExtension(embeddedName).ToUpperInvariant();
                        _ = new FileInfo(embeddedName);
                        bool export = false;
                        try
                        {
                            switch (extension)
                            {
                                case ".TE":
                                    // ReadTe finds the .te section itself through
                                    // EmbeddedFileInfoTabel and reads the file from disk again. It
                                    // does not use this entry's offset.
                                    ReadTe();
                                    break;
                                case ".CMP":
                                    {
                                        // A .CMP section starts with an Int32 compressed size and
                                        // an Int32 uncompressed size. The compressed bytes follow
                                        // right after.
                                        CheckSection(fileBytes, fileOffset, 8L);
                                        int pos = (int)fileOffset;
                                        int compressedSize = BitConverter.ToInt32(fileBytes, pos);
                                        pos += 4;
                                        int oldSize = BitConverter.ToInt32(fileBytes, pos);
                                        pos += 4;
                                        CheckSection(fileBytes, pos, compressedSize);
                                        // The buffer is one byte longer than the data copied into
                                        // it. The last byte stays zero.
                                        byte[] compressed = new byte[compressedSize + 1];
                                        Array.Copy(fileBytes, pos, compressed, 0, compressedSize);
                                        byte[] campData = null;
                                        campData = MyLzz.Decompress(compressed, oldSize);
                                        try
                                        {
                                            // A length mismatch is only reported. Parsing goes on
                                            // with the short or long buffer.
                                            if (campData.Length != oldSize)
                                            {
                                                WpfMessageBox.Show("Error uncompressing Campaing data", "Info", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
                                            }
                                            ReadCampaign(campData, intFileVer);
                                        }
                                        catch (Exception)
                                        {
                                            // If parsing with the file's version fails, it is
                                            // tried once more as version 100. An exception from
                                            // this second attempt is not caught here and goes to
                                            // the outer catch, which clears all loaded data.
                                            ReadCampaign(campData, 100);
                                            WpfMessageBox.Show("Could not read Campaign data\r\nYour mission might be corrupted", "Caution", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
                                        }
                                        // The theater is set after the campaign data. SetTheater
                                        // can set CancelLoad, and then the load stops without
                                        // reading the remaining sections.
                                        SetTheater(false);
                                        if (CancelLoad)
                                        {
                                            return;
                                        }
                                        break;
                                    }
                                case ".OBJ":
                                    {
                                        // ObjNr is reset so that a failed or missing objective
                                        // section leaves it at 0. That makes the ReadObjectives
                                        // fallback after the loop run.
                                        ObjNr = 0;
                                        // The .OBJ header is 10 bytes: an Int16 count, an Int32
                                        // that is skipped, and an Int32 body size. The body size
                                        // does not include the header, so header plus body is
                                        // objSize + 10.
                                        CheckSection(fileBytes, fileOffset, 10L);
                                        int pos = (int)fileOffset;
                                        short numObjectives = BitConverter.ToInt16(fileBytes, pos);
                                        pos += 2;
                                        BitConverter.ToInt32(fileBytes, pos);
                                        pos += 4;
                                        int objSize = BitConverter.ToInt32(fileBytes, pos);
                                        pos += 4;
                                        CheckSection(fileBytes, fileOffset, (long)objSize + 10L);
                                        // ObjectiveTable is sized from the header count before
                                        // parsing. A negative count makes Array.Resize throw, and
                                        // the outer catch handles it.
                                        Array.Resize(ref ObjectiveTable, numObjectives);
                                        byte[] objBytes = new byte[objSize + 10 + 1];
                                        Array.Copy(fileBytes, fileOffset, objBytes, 0L, objSize + 10);
                                        int offset = 0;
                                        try
                                        {
                                            // The parse buffer starts at the header, so
                                            // ReadObjFile receives offset 0 and the header bytes
                                            // as well.
                                            ReadObjFile(objBytes, intFileVer, offset);
                                            intObjFileVer = intFileVer;
                                        }
                                        catch (Exception)
                                        {
                                            WpfMessageBox.Show("Could not read Objective data\r\nYour mission might be corrupted", "Caution", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
                                            ClearMissionData();
                                            ClearObd();
                                            ClearUnits();
                                            return;
                                        }
                                        // From version 107 on, each objective's status array is
                                        // resized to the Features count of its object data type.
                                        // The type is found through classTableEntries[entityType -
                                        // 100], so an entityType of 100 maps to class entry 0.
                                        // Entries whose index falls out of range keep their stored
                                        // count.
                                        if (intObjFileVer >= 107)
                                        {
                                            checked
                                            {
                                                int lastObjective = ObjectiveTable.Length - 1;
                                                int objIndex = 0;
                                                while (true)
                                                {
                                                    if (objIndex > lastObjective)
                                                    {
                                                        break;
                                                    }
                                                    int classIndex = ObjectiveTable[objIndex].entityType - 100;
                                                    if (classIndex >= 0 && classIndex < classTableEntries.Length)
                                                    {
                                                        int dataType = classTableEntries[classIndex].dataType;
                                                        if (dataType >= 0 && dataType < ObjectDataEntries.Length)
                                                        {
                                                            int features = ObjectDataEntries[dataType].Features;
                                                            if (features != ObjectiveTable[objIndex].numStatuses)
                                                            {
                                                                ObjectiveTable[objIndex].numStatuses = (byte)features;
                                                                // Array.Resize keeps the existing values up to the
                                                                // new length. Shrinking drops the trailing statuses,
                                                                // and growing appends zeros.
                                                                Array.Resize(ref ObjectiveTable[objIndex].fstatus, features);
                                                            }
                                                        }
                                                    }
                                                    objIndex++;
                                                }
                                            }
                                            break;
                                        }
                                        break;
                                    }
                                case ".OBD":
                                    {
                                        // The .OBD header is 10 bytes: an Int32 size, an Int16
                                        // delta count, and an Int32 that is skipped. The field
                                        // order differs from .OBJ.
                                        ObdNr = 0;
                                        CheckSection(fileBytes, fileOffset, 10L);
                                        int pos = (int)fileOffset;
                                        int obdSize = BitConverter.ToInt32(fileBytes, pos);
                                        pos += 4;
                                        short numDeltas = BitConverter.ToInt16(fileBytes, pos);
                                        pos += 2;
                                        BitConverter.ToInt32(fileBytes, pos);
                                        pos += 4;
                                        // The bytes copied come from the directory's recorded size
                                        // for ".obd", not from obdSize. The lookup is
                                        // case-sensitive, and a -1 result makes the next line
                                        // throw, which the outer catch reports.
                                        int embNr = GetEmbNr(".obd");
                                        int embSize = (int)EmbeddedFileInfoTabel[embNr].FileSizeBytes;
                                        CheckSection(fileBytes, fileOffset, embSize);
                                        if (obdSize < 0 || obdSize > fileBytes.Length)
                                        {
                                            throw new InvalidDataException("Invalid objective delta size " + obdSize + ".");
                                        }
                                        // ObjectiveDeltaTable has to be sized before ReadObdFile
                                        // runs, because that method writes by index and does not
                                        // append.
                                        Array.Resize(ref ObjectiveDeltaTable, numDeltas);
                                        byte[] obdBytes = new byte[obdSize + 10 + 1];
                                        Array.Copy(fileBytes, fileOffset, obdBytes, 0L, embSize);
                                        try
                                        {
                                            ReadObdFile(obdBytes, intFileVer, numDeltas);
                                        }
                                        catch (Exception)
                                        {
                                            WpfMessageBox.Show("Could not read ObjectiveDelta data\r\nYour mission might be corrupted", "Caution", WpfMessageBox.MessageBoxButtons.OK,
                                                               WpfMessageBox.MessageBoxIcon.Information);
                                            // A failed delta read empties only the delta table.
                                            // Loading goes on with the other sections.
                                            ClearObd();
                                        }
                                        // This depends on intObjFileVer, which only a successful
                                        // .OBJ read sets. It therefore relies on .OBJ coming
                                        // before .OBD in the directory.
                                        if (intObjFileVer >= 107)
                                        {
                                            checked
                                            {
                                                int lastDelta = ObjectiveDeltaTable.Length - 1;
                                                int deltaIndex = 0;
                                                while (true)
                                                {
                                                    if (deltaIndex > lastDelta)
                                                    {
                                                        break;
                                                    }
                                                    F4Structs.VU_ID id = ObjectiveDeltaTable[deltaIndex].id;
                                                    int objNr = GetObjNr(id);
                                                    // A delta whose id matches no objective keeps
                                                    // classIndex 0. It is then resized to the status
                                                    // count of class entry 0.
                                                    int classIndex = 0;
                                                    if (objNr != -1)
                                                    {
                                                        classIndex = ObjectiveTable[objNr].entityType - 100;
                                                    }
                                                    if (classIndex >= 0 && classIndex < classTableEntries.Length)
                                                    {
                                                        int dataType = classTableEntries[classIndex].dataType;
                                                        if (dataType >= 0 && dataType < ObjectDataEntries.Length)
                                                        {
                                                            int features = ObjectDataEntries[dataType].Features;
                                                            if (features != ObjectiveDeltaTable[deltaIndex].numFstatus)
                                                            {
                                                                ObjectiveDeltaTable[deltaIndex].numFstatus = (byte)features;
                                                                Array.Resize(ref ObjectiveDeltaTable[deltaIndex].fStatus, features);
                                                            }
                                                        }
                                                    }
                                                    deltaIndex++;
                                                }
                                            }
                                            break;
                                        }
                                        break;
                                    }
                                case ".UNI":
                                    {
                                        // The .UNI header is 10 bytes: an Int32 body size, an
                                        // Int16 and an Int32, and the last two are skipped. The
                                        // whole section, header included, is passed to UniFile.
                                        CheckSection(fileBytes, fileOffset, 10L);
                                        int pos = (int)fileOffset;
                                        int uniSize = BitConverter.ToInt32(fileBytes, pos);
                                        pos += 4;
                                        BitConverter.ToInt16(fileBytes, pos);
                                        pos += 2;
                                        BitConverter.ToInt32(fileBytes, pos);
                                        pos += 4;
                                        CheckSection(fileBytes, fileOffset, (long)uniSize + 10L);
                                        byte[] uniBytes = new byte[uniSize + 10 + 1];
                                        Array.Copy(fileBytes, fileOffset, uniBytes, 0L, uniSize + 10);
                                        int version = intFileVer;
                                        bool readOk;
                                        try
                                        {
                                            // In conversion mode the previous class table is used,
                                            // so that units stay in step with the version being
                                            // converted from.
                                            if (ConversionMode)
                                            {
                                                ReadUniFile(prevClassTableEntries, intFileVer, uniBytes, export);
                                            }
                                            else
                                            {
                                                ReadUniFile(classTableEntries, intFileVer, uniBytes, export);
                                            }
                                            readOk = true;
                                        }
                                        catch (Exception)
                                        {
                                            ClearUnits();
                                            // After the first failure, retries start at maxFileVer
                                            // rather than the file's own version.
                                            version = maxFileVer;
                                            readOk = false;
                                        }
                                        if (readOk)
                                        {
                                            break;
                                        }
                                        int startVersion = version;
                                        bool retryOk = false;
                                        checked
                                        {
                                            version = startVersion;
                                            // Tries versions from the start value down to 73 until
                                            // one parses. Version 99 jumps straight to 73. A start
                                            // value below 73 makes no attempt, and a failure is
                                            // reported.
                                            while (true)
                                            {
                                                if (version >= 73)
                                                {
                                                    if (version == 99)
                                                    {
                                                        version = 73;
                                                    }
                                                    try
                                                    {
                                                        if (ConversionMode)
                                                        {
                                                            ReadUniFile(prevClassTableEntries, version, uniBytes, export);
                                                        }
                                                        else
                                                        {
                                                            ReadUniFile(classTableEntries, version, uniBytes, export);
                                                        }
                                                        retryOk = true;
                                                        break;
                                                    }
                                                    catch (Exception)
                                                    {
                                                        // A failed attempt may have added some units
                                                        // already, so the tables are cleared before the next
                                                        // version is tried.
                                                        ClearUnits();
                                                        if (version != 73)
                                                        {
                                                            version--;
                                                            continue;
                                                        }
                                                        break;
                                                    }
                                                }
                                                break;
                                            }
                                            if (!retryOk)
                                            {
                                                WpfMessageBox.Show("Could not read Unit data\r\nYour mission might be corrupted", "Caution", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
                                            }
                                            break;
                                        }
                                    }
                                case ".TEA":
                                    {
                                        // .TEA, .POL, .PST and .PLT use the directory's size
                                        // as-is, with no header of their own here.
                                        CheckSection(fileBytes, fileOffset, fileSize);
                                        byte[] teaBytes = new byte[fileSize + 1];
                                        Array.Copy(fileBytes, fileOffset, teaBytes, 0L, fileSize);
                                        bool retry = false;
                                        try
                                        {
                                            ReadTeams(teaBytes, intFileVer);
                                        }
                                        catch (Exception)
                                        {
                                            retry = true;
                                        }
                                        if (retry)
                                        {
                                            try
                                            {
                                                // The first failure is retried once with the version
                                                // one lower. If that fails too, all loaded data is
                                                // cleared.
                                                ReadTeams(teaBytes, intFileVer - 1);
                                            }
                                            catch (Exception)
                                            {
                                                WpfMessageBox.Show("Could not read Team data\r\nYour mission might be corrupted", "Caution", WpfMessageBox.MessageBoxButtons.OK,
                                                                WpfMessageBox.MessageBoxIcon.Information);
                                                ClearMissionData();
                                                ClearObd();
                                                ClearUnits();
                                                return;
                                            }
                                        }
                                        break;
                                    }
                                case ".EVT":
                                    Console.WriteLine("Skipping reading EVT section");
                                    break;
                                case ".POL":
                                    {
                                        CheckSection(fileBytes, fileOffset, fileSize);
                                        byte[] polBytes = new byte[fileSize + 1];
                                        Array.Copy(fileBytes, fileOffset, polBytes, 0L, fileSize);
                                        // If there are no teams loaded yet, for example when .TEA
                                        // is missing or comes later, 8 teams are assumed.
                                        int numTeams = 8;
                                        if (TeamTable.Length != 0)
                                        {
                                            numTeams = TeamTable.Length;
                                        }
                                        try
                                        {
                                            ReadPolitical(polBytes, intFileVer, numTeams);
                                        }
                                        catch (Exception)
                                        {
                                            WpfMessageBox.Show("Could not read Political data\r\nYour mission might be corrupted", "Caution", WpfMessageBox.MessageBoxButtons.OK,
                                                            WpfMessageBox.MessageBoxIcon.Information);
                                        }
                                        break;
                                    }
                                case ".PST":
                                    {
                                        CheckSection(fileBytes, fileOffset, fileSize);
                                        byte[] pstBytes = new byte[fileSize + 1];
                                        Array.Copy(fileBytes, fileOffset, pstBytes, 0L, fileSize);
                                        try
                                        {
                                            ReadPst(pstBytes, intFileVer);
                                        }
                                        catch (Exception)
                                        {
                                            WpfMessageBox.Show("Could not read Persistant data\r\nYour mission might be corrupted", "Caution", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
                                            ClearMissionData();
                                            ClearObd();
                                            ClearUnits();
                                            return;
                                        }
                                        break;
                                    }
                                case ".PLT":
                                    {
                                        CheckSection(fileBytes, fileOffset, fileSize);
                                        byte[] pltBytes = new byte[fileSize + 1];
                                        Array.Copy(fileBytes, fileOffset, pltBytes, 0L, fileSize);
                                        try
                                        {
                                            ReadPilot(pltBytes, intFileVer);
                                        }
                                        catch (Exception)
                                        {
                                            WpfMessageBox.Show("Could not read Pilot data\r\nYour mission might be corrupted", "Caution", WpfMessageBox.MessageBoxButtons.OK,
                                                            WpfMessageBox.MessageBoxIcon.Information);
                                            ClearMissionData();
                                            ClearObd();
                                            ClearUnits();
                                            // A pilot failure also empties the squadron info
                                            // table, which the other clear paths here leave alone.
                                            ClearSquardonInfoTable();
                                            return;
                                        }
                                        break;
                                    }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The full exception goes to the log. The message box shows only
                            // ex.Message.
                            string message = $"Failed reading {extension} section from campaign file '{FileName}'. " + $"Offset: {fileOffset}, size: {fileSize}.\r\n{ex}";
                            setup.WellaVo.WriteToVaLog(message, "red");
                            WpfMessageBox.Show($"Could not read {extension} data from:\r\n{FileName}\r\n{ex.Message}", "Caution", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
                            ClearMissionData();
                            ClearObd();
                            ClearUnits();
                            return;
                        }
                        fileIndex++;
                        continue;
                    }
                    break;
                }
                // Brings the squadron info table and the squadron units into line. campId and
                // flags go from the unit into the info table, and the name and texture set go from
                // the info table onto the unit. This needs CampaignTable[0] to exist.
                if (CampaignTable[0].SquadInfo.Length != 0)
                {
                    checked
                    {
                        int lastSquadron = SquadronTable.Length - 1;
                        int squadIndex = 0;
                        while (true)
                        {
                            if (squadIndex > lastSquadron)
                            {
                                break;
                            }
                            int squadNrinInfoTable = GetSquadNrinInfoTable(SquadronTable[squadIndex].id);
                            if (squadNrinInfoTable >= 0 && squadNrinInfoTable < CampaignTable[0].SquadInfo.Length)
                            {
                                if (CampaignTable[0].SquadInfo[squadNrinInfoTable].campId != SquadronTable[squadIndex].campId)
                                {
                                    CampaignTable[0].SquadInfo[squadNrinInfoTable].campId = SquadronTable[squadIndex].campId;
                                }
                                if (CampaignTable[0].SquadInfo[squadNrinInfoTable].flags != SquadronTable[squadIndex].unit_flags)
                                {
                                    CampaignTable[0].SquadInfo[squadNrinInfoTable].flags = SquadronTable[squadIndex].unit_flags;
                                }
                                // A new string is built from the stored char array, so the unit's
                                // name does not share the array with the info table.
                                SquadronTable[squadIndex].squadronName = new string(CampaignTable[0].SquadInfo[squadNrinInfoTable].squadronName);
                                SquadronTable[squadIndex].texSet = CampaignTable[0].SquadInfo[squadNrinInfoTable].texSet;
                            }
                            squadIndex++;
                        }
                    }
                }
                // ObjNr is still 0 when no .OBJ section loaded objectives, so objectives are then
                // read from elsewhere.
                if (ObjNr == 0)
                {
                    ReadObjectives();
                }
                FillCamo();
                string day = L.GetDay(CampaignTable[0].CurrentTime);
                string hour = L.GetHour(CampaignTable[0].CurrentTime);
                string minute = L.GetMin(CampaignTable[0].CurrentTime);
                string sec = L.GetSec(CampaignTable[0].CurrentTime);
                LoadAllIcons();
                return;
            }
        }

        /// <summary>
        /// Finds the last .te entry in the directory and reads the file from disk again. For .tac
        /// and .trn saves, a missing .te entry stops here with a message.
        /// </summary>
        private void ReadTe()
        {
            int teIndex = -1;
            int last = checked(numEmbeddedFiles - 1);
            for (int i = 0; i <= last; i = checked(i + 1))
            {
                if (Operators.CompareString(EmbeddedFileInfoTabel[i].Ext, ".te", TextCompare: false) == 0)
                {
                    teIndex = i;
                }
            }
            string extension = Path.GetExtension(SaveFile);
            // Only .tac and .trn saves are checked for a missing .te. For other extensions teIndex
            // can still be -1 at the lookup below.
            if ((Operators.CompareString(extension, ".tac", TextCompare: false) == 0 || Operators.CompareString(extension, ".trn", TextCompare: false) == 0) && teIndex == -1)
            {
                WpfMessageBox.Show("No .Te file found", "Info", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
                return;
            }
            checked
            {
                int fileOffset = (int)EmbeddedFileInfoTabel[teIndex].FileOffset;
                int fileSizeBytes = (int)EmbeddedFileInfoTabel[teIndex].FileSizeBytes;
                FileName = SaveFile;
                if (!File.Exists(FileName))
                {
                    WpfMessageBox.Show("File not found: " + FileName, "Error", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Hand);
                    return;
                }
                int lastByte = (int)(new FileInfo(FileName).Length - 1);
                byte[] fileBytes = new byte[lastByte + 1];
                try
                {
                    using (FileStream fileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        fileStream.Seek(0L, SeekOrigin.Begin);
                        fileStream.Read(fileBytes, 0, fileBytes.Length);
                        fileStream.Close();
                        fileStream.Dispose();
                    }
                }
                catch (Exception)
                {
                    WpfMessageBox.Show("Unable to open file: " + FileName, "Error", WpfMessageBox.MessageBoxButtons.OK, WpfMessageBox.MessageBoxIcon.Information);
                    return;
                }
                string text = Encoding.Default.GetString(fileBytes, fileOffset, Math.Min(fileSizeBytes + 100, fileBytes.Length - fileOffset));
                char lineFeed = '\n';
                char verticalTab = '\v';
                char questionMark = '?';
                char newChar = '\u00A0';
                // Line feeds, vertical tabs and question marks become non-breaking spaces before
                // the text is trimmed and scanned.
                text = text.Replace(lineFeed, newChar);
                text = text.Replace(verticalTab, newChar);
                text = text.Replace(questionMark, newChar);
                text = Strings.Trim(text);
                int colonPos = 1;
                bool firstColon = true;
                bool secondColon = false;
                int length = text.Length;
                int pos = 1;
                // Scans the text one character at a time, using 1-based positions through
                // Strings.Mid. The first colon is passed over. colonPos records the position of
                // the last colon after it.
                while (true)
                {
                    if (pos > length)
                    {
                        break;
                    }
                    if (Operators.CompareString(Conversions.ToString(Conversions.ToChar(Strings.Mid(text, pos, 1))), ":", TextCompare: false) == 0)
                    {
                        if (firstColon)
                        {
                            firstColon = false;
                        }
                        else
                        {
                            if (!secondColon)
                            {
                                secondColon = true;
                            }
                            colonPos = pos;
                        }
                    }
                    pos++;
                }
            }
        }

        /// <summary>
        /// Empties the campaign, objective, political, team, event, persistent, delta, unit and
        /// squadron-info tables and resets their counters. CampaignTable keeps its length, and only
        /// slot 0 is reset to default.
        /// </summary>
        private void ClearMissionData()
        {
            if (CampaignTable.Length != 0)
            {
                // SquadInfo is emptied before slot 0 is cleared. ClearSquardonInfoTable, called
                // below, indexes CampaignTable[0] and would throw on an empty CampaignTable.
                Array.Resize(ref CampaignTable[0].SquadInfo, 0);
                CampaignTable[0].NumAvailableSquadrons = 0;
                Array.Clear(CampaignTable, 0, 1);
            }
            if (ObjectiveTable.Length != 0)
            {
                Array.Clear(ObjectiveTable, 0, ObjectiveTable.Length);
            }
            Array.Resize(ref ObjectiveTable, 0);
            Array.Resize(ref ObjData, 0);
            Array.Resize(ref PoliticalTable, 0);
            Array.Resize(ref TeamBasicInfoTable, 0);
            Array.Resize(ref EventsTable, 0);
            ObjNr = 0;
            PolNR = 0;
            EvtNR = 0;
            ClearObd();
            ClearUnits();
            ClearSquardonInfoTable();
            Array.Resize(ref TeamTable, 0);
            Array.Resize(ref PersistantTable, 0);
            Array.Clear(TeamTable, 0, TeamTable.Length);
            Array.Clear(PersistantTable, 0, PersistantTable.Length);
        }

        /// <summary>
        /// This needs CampaignTable to have at least one element, or it throws.
        /// </summary>
        public void ClearSquardonInfoTable()
        {
            Array.Resize(ref CampaignTable[0].SquadInfo, 0);
            Array.Clear(CampaignTable[0].SquadInfo, 0, CampaignTable[0].SquadInfo.Length);
            CampaignTable[0].NumAvailableSquadrons = 0;
        }

        public void ClearObd()
        {
            Array.Clear(ObjectiveDeltaTable, 0, ObjectiveDeltaTable.Length);
            Array.Resize(ref ObjectiveDeltaTable, 0);
        }
    }
}
