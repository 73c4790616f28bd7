using System.Runtime.CompilerServices;
using Xunit;

// Windows Forms under Mono and the shared comms settings don't stand tests running side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace MultiScanView.Tests
{
    internal static class TestSettings
    {
        // Every search for units the tests start asks this machine only, never the broadcast address.
        [ModuleInitializer]
        internal static void AskThisMachine()
        {
            weldaRix.CommsCommonSettings.DiscoveryAddress = "127.0.0.1";
        }
    }
}
