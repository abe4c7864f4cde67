using Xunit;

// The controllers keep static state (shared parameter lists, the logged-in user).
[assembly: CollectionBehavior(DisableTestParallelization = true)]
