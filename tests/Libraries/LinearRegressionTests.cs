/*
 * Drives frmLinearRegression the way a user would. Each test builds the form with zero 1 and span
 * 2, types reading/reference pairs into the grid and presses Calculate. It then checks which save
 * buttons are enabled, and the values and flags the form exposes once a button is pressed.
 */
using System.Windows.Forms;
using LinearRegression;
using Xunit;

namespace MultiScanView.Tests
{
    public class LinearRegressionTests
    {
        // The dialog as frmSensorSettings opens it (zero 1, span 2), pairs entered and Calculate pressed
        private static frmLinearRegression Calculate(params float[] pairs)
        {
            var frm = new frmLinearRegression(1f, 2f, "", "", "", 3);
            frm.Show();
            var grid = (DataGridView)frm.Controls["dgvPairs"];
            // Pairs arrive flattened as reading, reference, reading, reference, so callers pass an
            // even number of values.
            for (int i = 0; i < pairs.Length; i += 2)
                grid.Rows.Add(pairs[i].ToString(), pairs[i + 1].ToString());
            Button(frm, "btnCalculate").PerformClick();
            return frm;
        }

        private static Button Button(Form frm, string name)
        {
            return (Button)frm.Controls[name];
        }

        [Fact]
        public void FitsKnownLineToNewZeroAndSpan()
        {
            // reference = 2 * reading + 0.5
            var frm = Calculate(1, 2.5f, 2, 4.5f, 3, 6.5f, 4, 8.5f);
            Button(frm, "btnSaveAll").PerformClick();
            Assert.True(frm.SaveSettings);
            Assert.False(frm.SaveOffset);
            // The fitted line has slope 2 and intercept 0.5, and from the starting span 2 and zero
            // 1 the test expects span 4 and zero 2.5; Save All leaves SaveOffset false.
            Assert.Equal(4f, frm.NewSpan, 4);
            Assert.Equal(2.5f, frm.NewZero, 4);
            Assert.Equal(4f, frm.ZeroOffset, 4);
        }

        [Fact]
        public void EqualReadingsGiveOffsetOnly()
        {
            var frm = Calculate(5, 5.2f, 5, 5.4f, 5, 5.3f);
            // With every reading at 5 no slope can be fitted, so only the offset button stays
            // enabled.
            Assert.False(Button(frm, "btnSaveAll").Enabled);
            Button(frm, "btnSaveOffset").PerformClick();
            Assert.True(frm.SaveSettings);
            Assert.True(frm.SaveOffset);
            Assert.Equal(1.3f, frm.ZeroOffset, 4);
        }

        [Fact]
        public void TooFewPairsOfferNothing()
        {
            var frm = Calculate(1, 2);
            ((DataGridView)frm.Controls["dgvPairs"]).Rows.Add("3", "");
            Button(frm, "btnCalculate").PerformClick();
            Assert.Equal("Enter at least 2 pairs", frm.Controls["labResult"].Text);
            Assert.False(Button(frm, "btnSaveAll").Enabled);
            Assert.False(Button(frm, "btnSaveOffset").Enabled);
            Button(frm, "btnCancel").PerformClick();
            Assert.False(frm.SaveSettings);
        }
    }
}
