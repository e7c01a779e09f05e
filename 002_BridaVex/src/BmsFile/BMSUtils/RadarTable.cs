namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>Loader of the Radar database; LoadDatabase makes one but reads nothing through it yet.</summary>
    public class RadarTable
    {
    }
}
