// Every test works on the one database beside the program, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
