/*
 * Checks that msDetect.IsInstalled reports an Office application as present exactly when a key
 * named after its automation class exists under the classes root.
 */
using Microsoft.Win32;
using MsOfficeDetect;
using Xunit;

namespace MultiScanView.Tests
{
    public class MsOfficeDetectTests
    {
        // Under Mono the registry is Mono's own store, where no Office registers itself.
        [Fact]
        public void IsInstalledFollowsTheRegisteredAutomationClass()
        {
            Assert.False(msDetect.IsInstalled(msDetect.MSOfficeApp.Excel));
            // An empty key with no values is all the test adds before expecting Word to count as
            // installed.
            Registry.ClassesRoot.CreateSubKey("Word.Application").Close();
            try
            {
                Assert.True(msDetect.IsInstalled(msDetect.MSOfficeApp.Word));
            }
            finally
            {
                // Removed in finally so the key cannot leak into later tests when the assertion
                // fails.
                Registry.ClassesRoot.DeleteSubKey("Word.Application");
            }
        }
    }
}
