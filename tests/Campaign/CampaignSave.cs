/*
 * Builds campaign saves for the tests byte by byte with BinaryWriter, so every number is
 * little-endian. CampaignBlock.Build lays out the raw campaign block: its time, eight team slots,
 * theater size, bullseye, names and squadron list, with the fields it does not model written as
 * zeros. Compressed packs such a block with the LZSS encoder and puts both sizes in front of it.
 * CampaignSave collects named sections and writes them with a directory after them, then patches
 * that directory's offset into the first four bytes. Text makes the fixed-width ASCII fields used
 * throughout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace BridaVex.Tests.Campaign
{
    /// <summary>
    /// Builds a campaign save in the simulator's container format: u32 directory offset at byte
    /// 0, the sections, then the directory (u32 count; per entry u8 name length, name, u32
    /// offset, u32 size).
    /// </summary>
    public class CampaignSave
    {
        /// <summary>
        /// Sections stay in the order they were added, and duplicate names are kept as separate
        /// entries. The body arrays are held by reference until Build runs.
        /// </summary>
        private readonly List<KeyValuePair<string, byte[]>> _sections = new List<KeyValuePair<string, byte[]>>();

        /// <summary>
        /// Returns this so that sections can be chained, as QuickSave does.
        /// </summary>
        public CampaignSave Add(string name, byte[] body)
        {
            _sections.Add(new KeyValuePair<string, byte[]>(name, body));
            return this;
        }

        public byte[] Build()
        {
            var file = new MemoryStream();
            var w = new BinaryWriter(file);
            // Placeholder for the directory offset, which is overwritten once the directory's
            // position is known. With no sections, the directory starts at byte 4.
            w.Write(0u);
            var offsets = new List<uint>();
            foreach (var s in _sections)
            {
                // Example: sections of 8 and 20 bytes land at offsets 4 and 12, and the directory
                // then starts at 32.
                offsets.Add((uint)file.Position);
                w.Write(s.Value);
            }
            uint directory = (uint)file.Position;
            // The count is an int, so it fills the u32 slot for any count that is not negative.
            w.Write(_sections.Count);
            for (int i = 0; i < _sections.Count; i++)
            {
                byte[] name = Encoding.ASCII.GetBytes(_sections[i].Key);
                // The name length must fit in one byte, so names must stay within 255 ASCII bytes.
                w.Write((byte)name.Length);
                w.Write(name);
                w.Write(offsets[i]);
                w.Write((uint)_sections[i].Value.Length);
            }
            // Seeks back to patch byte 0. ToArray still returns the whole stream whatever the
            // position is.
            file.Position = 0;
            w.Write(directory);
            return file.ToArray();
        }

        /// <summary>A .cmp section: i32 compressed size, i32 raw size, the LZSS data.</summary>
        public static byte[] Compressed(byte[] raw)
        {
            byte[] packed = Lzss.Compress(raw);
            var s = new MemoryStream();
            var w = new BinaryWriter(s);
            w.Write(packed.Length);
            w.Write(raw.Length);
            w.Write(packed);
            return s.ToArray();
        }

        /// <summary>
        /// Gives exactly length bytes: the ASCII text is cut at length and the rest is zero. For
        /// example, "Osan" at width 80 gives four letters and then 76 zero bytes.
        /// </summary>
        public static byte[] Text(string text, int length)
        {
            var bytes = new byte[length];
            Encoding.ASCII.GetBytes(text, 0, Math.Min(text.Length, length), bytes, 0);
            return bytes;
        }
    }

    /// <summary>A squadron entry of the campaign block (the layout of file version 102 and later).</summary>
    public class SquadInfo
    {
        public float X;
        public float Y;
        public uint IdNum;
        public uint IdCreator;
        public short NameId;
        public byte Specialty;
        public byte Strength;
        public byte Country;
        public string Airbase = "";
        public int Flags;
        public short CampId;
        public string Name = "";
    }

    /// <summary>The raw campaign block (.cmp before compression), field by field.</summary>
    public class CampaignBlock
    {
        public uint CurrentTime;
        public string[] TeamNames = new string[8];
        public byte[] TeamColors = new byte[8];
        public short BullseyeX;
        public short BullseyeY;
        public short TheaterSizeX = 1024;
        public short TheaterSizeY = 1024;
        public string TheaterName = "";
        public string Scenario = "";
        public List<SquadInfo> Squadrons = new List<SquadInfo>();

        public byte[] Build()
        {
            var s = new MemoryStream();
            var w = new BinaryWriter(s);
            w.Write(CurrentTime);
            // Leaves 124 bytes of fields after the current time as zeros.
            w.Write(new byte[4 * 5 + 32 + 32 + 4 + 32 + 4]);
            for (int t = 0; t < 8; t++)
            {
                // Writes eight team slots of 222 bytes each: a presence byte (1 only when the team
                // is named), the colour, a 20-byte name and 200 zero bytes.
                w.Write((byte)(TeamNames[t] is null ? 0 : 1));
                w.Write(TeamColors[t]);
                w.Write(CampaignSave.Text(TeamNames[t] ?? "", 20));
                w.Write(CampaignSave.Text("", 200));
            }
            w.Write(new byte[16 + 7 * 2]);
            w.Write(TheaterSizeX);
            w.Write(TheaterSizeY);
            w.Write(new byte[8]);
            w.Write(BullseyeX);
            w.Write(BullseyeY);
            // The scenario name is written twice, with an empty 40-byte field between the two
            // copies.
            w.Write(CampaignSave.Text(TheaterName, 40));
            w.Write(CampaignSave.Text(Scenario, 40));
            w.Write(CampaignSave.Text("", 40));
            w.Write(CampaignSave.Text(Scenario, 40));
            w.Write(new byte[8 + 2 + 2 + 2 + 2]);
            // An i16 count precedes the squadron entries. Each entry below is a fixed 196 bytes.
            w.Write((short)Squadrons.Count);
            foreach (var q in Squadrons)
            {
                w.Write(q.X);
                w.Write(q.Y);
                w.Write(q.IdNum);
                w.Write(q.IdCreator);
                w.Write((short)0);
                w.Write(q.NameId);
                w.Write((short)0);
                w.Write((short)0);
                w.Write(q.Specialty);
                w.Write(q.Strength);
                w.Write(q.Country);
                w.Write(CampaignSave.Text(q.Airbase, 80));
                w.Write((byte)0);
                w.Write(q.Flags);
                w.Write(q.CampId);
                w.Write((short)0);
                w.Write(CampaignSave.Text(q.Name, 80));
            }
            // The block ends with 13 zero bytes.
            w.Write(new byte[1 + 12]);
            return s.ToArray();
        }
    }
}
