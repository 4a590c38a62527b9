using Xunit;

// The tests share one database, its schema and thread-static transaction state: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
