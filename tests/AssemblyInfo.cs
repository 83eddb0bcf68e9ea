using Xunit;

// The tests share the POS's static clock and repositories.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
