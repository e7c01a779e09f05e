namespace BridaVex.BmsFile.BMSUtils.Briefing_WDP
{
	/// <summary>
	/// Being a struct, each copy is independent; unset strings are null and unset numbers 0.
	/// </summary>
	public struct Airport_WDP
	{
		public string Name;
		public int CampId;
		public float X;
		public float Y;
		public float Elv; 
		public bool ElvByTerrain; 
		public string TCN;
		public string TCN_Rng; 
		public float UHF;
		public float VHF; 
		public float AtisVHF; 
		public float GndUHF; 
		public float AppUHF; 
		public float OpsUHF; 
		public float LsoUHF; 
		public string RWY; 
		public float ILS; 
		public string ILS_Crs; 
	}
}
