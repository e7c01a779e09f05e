namespace BridaVex.BmsFile.BMSUtils.Terrain.Structs
{
	public struct TheaterDotLxFileRecord
	{
		/// <summary>
		/// Unsigned 16-bit elevation, so it ranges from 0 to 65535.
		/// </summary>
		public ushort Elevation;
		public byte Pallete;
		public uint TextureId;
		public byte X1;
		public byte X2;
	}
}
