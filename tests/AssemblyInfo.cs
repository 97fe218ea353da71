// The engine stand-in and the game keep static state: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class TestSettings
{
    // The game's WWW requests go to this machine, never to the addresses in its code.
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void PointWwwAtThisMachine() { System.Environment.SetEnvironmentVariable("WWW_HOST", "127.0.0.1:9"); }
}
