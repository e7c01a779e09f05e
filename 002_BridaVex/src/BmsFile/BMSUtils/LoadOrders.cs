namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>One load order of a rack: the station numbers in the order they are loaded.</summary>
    public struct LoadOrders
    {
        public int[] loadOrder;
    }
}
