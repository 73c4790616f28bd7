using System;
using System.IO;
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
            // With no sound card, Mono's player of the program's sounds spins for ever on a pool
            // thread, which starves the replies; the tests' sounds go to ALSA's null device.
            string strSoundConf = Path.Combine(Path.GetTempPath(), "MultiScanView.Tests.asound.conf");
            File.WriteAllText(strSoundConf, "pcm.!default { type null }\n");
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", strSoundConf);
        }
    }
}
