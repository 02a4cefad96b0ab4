// The host stand-in is one shared state: the test classes run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
