using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

// The plug-in keeps its state in static classes (Globals, ConfigFile): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
// Under Mono, HTTP on this machine stops answering in the test process once windows were made: the update check goes first.
[assembly: TestCollectionOrderer("BridaVex.Tests.UpdateCheckFirst", "BridaVex.Tests")]

namespace BridaVex.Tests
{
    public class UpdateCheckFirst : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName.Contains("UpdateChecker") ? 0 : 1);
        }
    }
}
