using Xunit;

// Windows Forms under Mono and the shared comms settings don't stand tests running side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
