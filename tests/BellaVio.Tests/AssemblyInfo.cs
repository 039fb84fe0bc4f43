using Xunit;

// The dialogs, the registry and the connector's folders are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
