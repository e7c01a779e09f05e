using BridaVex.commands.BmsDb;
using Xunit;

namespace BridaVex.Tests.Map
{
    public class FiltersTests
    {
        /// <summary>
        /// The spoken kind of a ground unit comes from the first key found in its name.
        /// </summary>
        [Fact]
        public void BattalionNamesGiveTheirSpokenKind()
        {
            Assert.Equal("Tank", Filters.Battalions("Merkava Mk3 Bn"));
            Assert.Equal("s a 10", Filters.Battalions("SA-10 Battalion"));
            Assert.Equal("threat", Filters.Battalions("Unknown Bn"));
        }
    }
}
