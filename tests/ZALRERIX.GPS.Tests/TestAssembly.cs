// The tests share the program's static state and WinForms, so they run one at a time.
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
