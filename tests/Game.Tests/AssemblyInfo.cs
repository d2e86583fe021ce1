using Xunit;

// The tests share the engine stand-in's static state (session, entities, definitions, log): they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
