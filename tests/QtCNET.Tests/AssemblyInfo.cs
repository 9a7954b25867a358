// The tests share one running stand-in server, whose first account is the admin: run them in order.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
