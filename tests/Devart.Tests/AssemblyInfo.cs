using Xunit;

// The converted Delphi runtime keeps its units' state in statics and runs on one thread, as the VCL does.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
