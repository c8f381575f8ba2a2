// The tests share one site and its databases: run them one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
