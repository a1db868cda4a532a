using Xunit;

// The phone holds the one running app in Forms' statics: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
