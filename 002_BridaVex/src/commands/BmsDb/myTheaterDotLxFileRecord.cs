namespace BridaVex.commands.BmsDb
{
	/// <summary>
	/// Same fields, in the same order and types, as TheaterDotLxFileRecord.
	/// </summary>
	public struct myTheaterDotLxFileRecord
	{
		public ushort Elevation;
		public byte Pallete;
		public uint TextureId;
		public byte X1;
		public byte X2;
	}
}
