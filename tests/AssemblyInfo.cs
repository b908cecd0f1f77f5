using Xunit;

// The game keeps its player, configs and event routing in statics: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization=true)]
