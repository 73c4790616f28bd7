/*
 * Checks that CustProgBar1 keeps Value within 0 to 100: 42.5 is stored as given, -5 reads back as
 * 0 and 150 reads back as 100.
 */
using CustomProgress;
using Xunit;

namespace MultiScanView.Tests
{
    public class CustomProgressTests
    {
        [Fact]
        public void ValueIsClampedToPercent()
        {
            using (var bar = new CustProgBar1())
            {
                bar.Value = 42.5f;
                Assert.Equal(42.5f, bar.Value);
                bar.Value = -5;
                Assert.Equal(0f, bar.Value);
                bar.Value = 150;
                Assert.Equal(100f, bar.Value);
            }
        }
    }
}
