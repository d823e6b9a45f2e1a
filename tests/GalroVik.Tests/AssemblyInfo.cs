using Xunit;

// Mono crashed now and then while a test started a process (the SMTP server) beside others running.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
