/*
 * Checks the static Distance converter in both modes: with Metric false, Display_mm turns 50.8 mm
 * into 2 inches and Set_mm turns 2 inches back into 50.8 mm, while with Metric true both pass
 * values through and the unit text follows the mode.
 */
using System;
using ImperialMetric;
using Xunit;

namespace MultiScanView.Tests
{
    public class DistanceTests
    {
        [Fact]
        public void ConvertsBothWaysInImperialAndLeavesMetricAlone()
        {
            Distance.Metric = false;
            Assert.Equal(2.0, Distance.Display_mm(50.8), 6);
            Assert.Equal(50.8f, Distance.Set_mm(2f), 3);
            Assert.Equal("in.", Distance.DisplayInches);
            Distance.Metric = true;
            Assert.Equal(50.8, Distance.Display_mm(50.8));
            Assert.Equal(2.0, Distance.Set_mm("2"));
            Assert.Equal("mm", Distance.DisplayInches);
        }

        [Fact]
        public void StringFormRejectsText()
        {
            Assert.Throws<FormatException>(() => Distance.Set_mm("abc"));
        }
    }
}
