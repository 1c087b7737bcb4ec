// The tests show forms: under Mono they must not run on several threads at once
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
