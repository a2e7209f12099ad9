// The simulated devices (DAS_DEVICES) and the device layer are process-wide, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
