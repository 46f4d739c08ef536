using Xunit;

// The engine stand-in keeps one player loop and one object world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
