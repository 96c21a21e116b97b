using Xunit;

// The engine stand-in's frame loop and the game's singletons are shared static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
