namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>Loader of the RocketData database; LoadDatabase makes one but reads nothing through it yet.</summary>
    public class RocketDataTable
    {
    }
}
