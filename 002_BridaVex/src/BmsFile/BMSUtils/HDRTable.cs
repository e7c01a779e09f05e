using System.IO;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>The 3D object header (KoreaObj.hdr).</summary>
    public class HDRTable
    {
        /// <summary>
        /// Reads the head of the file: version, colour count, the colours (four floats each),
        /// dark colour count and palette count.
        /// </summary>
        public F4Structs.HDR ReadHDRTable(string fName)
        {
            var hdr = new F4Structs.HDR();
            using (var reader = new BinaryReader(File.OpenRead(fName)))
            {
                hdr.Version = reader.ReadInt32();
                hdr.nColors = reader.ReadInt32();
                reader.BaseStream.Seek(hdr.nColors * 16L, SeekOrigin.Current);
                hdr.nDarkColors = reader.ReadInt32();
                hdr.nPalettes = reader.ReadInt32();
            }
            return hdr;
        }
    }
}
