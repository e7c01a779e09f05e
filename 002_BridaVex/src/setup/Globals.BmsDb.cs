/*
 * Holds the shared BmsDbGen instance as one static field, with no initializer.
 */
using BridaVex.BmsUnits;

namespace BridaVex.setup
{
    public static partial class Globals
    {
        public static BmsDbGen BmsDbGen;
    }
}
