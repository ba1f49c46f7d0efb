using Xunit;

// The program keeps its database, licence and settings state in static members, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
