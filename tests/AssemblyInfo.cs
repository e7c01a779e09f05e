using Xunit;

// The plug-in keeps its state in static classes (Globals, ConfigFile): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
