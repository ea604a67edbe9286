// The simulated camera network is chosen per process (MELVOMEX_CAMERAS) and the forms share one
// UI thread, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
