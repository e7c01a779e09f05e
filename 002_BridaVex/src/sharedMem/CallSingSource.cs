namespace BridaVex.sharedMem
{
	public enum CallSingSource
	{
		/// <summary>
		/// SharedMem is 0 and so the default value; the member named Default is not.
		/// </summary>
		SharedMem,
		LogFile,
		NearestFlight,
		Debug,
		Default
	}
}
