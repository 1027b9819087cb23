using Xunit;

// GlobalScripts and the engine are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
