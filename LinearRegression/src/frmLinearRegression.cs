/*
 * Fits pairs of sensor readings and reference values, typed into a grid, to a least-squares line
 * and turns the fit into a new zero and span, or into a zero offset only. Calculate parses the
 * grid into Pairs, sets the public result fields and enables the matching save button. Either save
 * button sets SaveSettings and SaveOffset, appends the pairs and the chosen result to a log, and
 * closes the form. The caller reads those public fields after the form closes; Cancel closes with
 * SaveSettings left false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace LinearRegression
{
    /// <summary>
    /// Calibration by regression: pairs of the sensor's reading and the reference value are fitted
    /// to a straight line by least squares, giving a new zero and span, or a zero offset only.
    /// A reading is Zero + Span * raw, so the fit reference = slope * reading + intercept gives
    /// NewSpan = slope * Span and NewZero = slope * Zero + intercept.
    /// </summary>
    public partial class frmLinearRegression : Form
    {
        /// <summary>
        /// Two points are the fewest that define a line; fewer parsed rows leave both save buttons
        /// disabled.
        /// </summary>
        public const int MIN_CAL_PAIRS = 2;

        /// <summary>
        /// Results for the caller to read once the form has closed; SaveOffset picks ZeroOffset
        /// over NewZero and NewSpan.
        /// </summary>
        public bool SaveSettings;
        public bool SaveOffset;
        public float ZeroOffset;
        public float NewZero;
        public float NewSpan;

        private float Zero;
        private float Span;
        private string LogPath;
        private string PrecisionFormat;
        /// <summary>
        /// Each entry is { reading, reference }; Calculate rebuilds the list and WriteLog writes
        /// out whatever the last calculation left.
        /// </summary>
        private List<float[]> Pairs = new List<float[]>();

        public frmLinearRegression(float zero, float span, string logPath, string strConstituent, string strUnits, int precision)
        {
            InitializeComponent();
            this.Zero = zero;
            this.Span = span;
            this.LogPath = logPath;
            // Precision 2 gives "F2", so 3.14159 is shown and logged as "3.14".
            this.PrecisionFormat = "F" + precision.ToString();
            if (!string.IsNullOrEmpty(strConstituent))
                this.Text += " - " + strConstituent + " " + strUnits;
            labCurrent.Text = Language.Translate("Zero") + ": " + zero.ToString(PrecisionFormat) + "   " +
                Language.Translate("Span") + ": " + span.ToString(PrecisionFormat);
            labResult.Text = string.Format(Language.Translate("Enter at least {0} pairs"), MIN_CAL_PAIRS);
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            // Disabled first so that a run that fails part way cannot leave the results of an
            // earlier run open to saving.
            btnSaveAll.Enabled = false;
            btnSaveOffset.Enabled = false;

            // Rows with both values are the pairs (reading, reference)
            Pairs.Clear();
            // A row is kept only if both cells parse in the current culture, so the grid's blank
            // new row and half-filled rows are skipped.
            foreach (DataGridViewRow row in dgvPairs.Rows)
            {
                float reading, reference;
                if (float.TryParse(Convert.ToString(row.Cells[0].Value), NumberStyles.Float, CultureInfo.CurrentCulture, out reading) &&
                    float.TryParse(Convert.ToString(row.Cells[1].Value), NumberStyles.Float, CultureInfo.CurrentCulture, out reference))
                    Pairs.Add(new float[] { reading, reference });
            }
            if (Pairs.Count < MIN_CAL_PAIRS)
            {
                labResult.Text = string.Format(Language.Translate("Enter at least {0} pairs"), MIN_CAL_PAIRS);
                return;
            }

            // Sums are kept in double so that squaring float readings does not lose precision
            // before the subtraction in the slope formula.
            double n = Pairs.Count, sx = 0, sy = 0, sxx = 0, sxy = 0;
            float min = Pairs[0][0], max = Pairs[0][0];
            foreach (float[] p in Pairs)
            {
                sx += p[0];
                sy += p[1];
                sxx += (double)p[0] * p[0];
                sxy += (double)p[0] * p[1];
                min = Math.Min(min, p[0]);
                max = Math.Max(max, p[0]);
            }

            // Offset only: the mean difference between reference and reading
            ZeroOffset = (float)(Zero + (sy - sx) / n);
            // The offset needs only the means, so it is offered even when the readings are all
            // equal.
            btnSaveOffset.Enabled = true;
            labResult.Text = Language.Translate("Zero offset") + ": " + ZeroOffset.ToString(PrecisionFormat);

            // A line needs readings that differ
            if (min == max)
            {
                labResult.Text += Environment.NewLine + Language.Translate("Readings must differ for a new span");
                return;
            }
            // Pairs (1, 2) and (2, 4) give slope (20 - 18) / (10 - 9) = 2 and intercept (6 - 2 *
            // 3) / 2 = 0; with Span 1.5 and Zero 0.5 that makes NewSpan 3 and NewZero 1.
            double slope = (n * sxy - sx * sy) / (n * sxx - sx * sx);
            double intercept = (sy - slope * sx) / n;
            NewSpan = (float)(slope * Span);
            NewZero = (float)(slope * Zero + intercept);
            btnSaveAll.Enabled = true;
            labResult.Text += Environment.NewLine + Language.Translate("New zero") + ": " + NewZero.ToString(PrecisionFormat) +
                "   " + Language.Translate("New span") + ": " + NewSpan.ToString(PrecisionFormat);
        }

        private void btnSaveAll_Click(object sender, EventArgs e)
        {
            // SaveOffset false tells both WriteLog and the caller to use the new zero and span.
            SaveSettings = true;
            SaveOffset = false;
            WriteLog();
            this.Close();
        }

        private void btnSaveOffset_Click(object sender, EventArgs e)
        {
            SaveSettings = true;
            SaveOffset = true;
            WriteLog();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Append the pairs and the accepted result to the calibration log in the log folder
        /// </summary>
        private void WriteLog()
        {
            // Without an existing log folder nothing is written, and the save still goes ahead.
            if (string.IsNullOrEmpty(LogPath) || !Directory.Exists(LogPath))
                return;
            try
            {
                using (StreamWriter sw = File.AppendText(Path.Combine(LogPath, "LinearRegression.log")))
                {
                    // Each entry starts with the time and the settings the fit began from, then
                    // one tab-separated line per pair.
                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " Zero " + Zero.ToString(PrecisionFormat) + " Span " + Span.ToString(PrecisionFormat));
                    foreach (float[] p in Pairs)
                        sw.WriteLine(p[0].ToString(PrecisionFormat) + "\t" + p[1].ToString(PrecisionFormat));
                    if (SaveOffset)
                        sw.WriteLine("Zero offset " + ZeroOffset.ToString(PrecisionFormat));
                    else
                        sw.WriteLine("New zero " + NewZero.ToString(PrecisionFormat) + " New span " + NewSpan.ToString(PrecisionFormat));
                }
            }
            catch (Exception ex)
            {
                // A write failure is only traced, so the settings are still returned to the
                // caller.
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
        }
    }
}
