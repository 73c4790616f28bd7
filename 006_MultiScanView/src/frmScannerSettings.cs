using System;
using System.ComponentModel;
using System.Windows.Forms;
using weldaRix;
using ImperialMetric;
using LicenseSecurity;
using SettingsHandler;
using CustomProgLib;
using MsOfficeDetect;
using CustomIO;
using SqLiteInterface;

namespace MultiScanView
{
    public partial class frmScannerSettings : Form
    {
        /// <summary>
        /// Runs when the idler limit box loses focus. The value goes to the device only if it lies
        /// within the allowed minimum and maximum. It is never cancelled here, so focus can always
        /// move on.
        /// </summary>
        private void txtVirtIdlerLimit_Validating(object sender, CancelEventArgs e)
        {
            float Val = 0;
            string ErrStr = string.Empty;
            if (GeneralSettings.ValidateLimits(txtVirtIdlerLimit, ScanFrame.AutoIdlerLimit, ScanFrame.AutoIdlerLimitsMin, ScanFrame.AutoIdlerLimitsMax, ref Val, ref ErrStr, ScanFrame.curCulture, "F1"))
            {
                // The entered value is converted to millimetres before sending. The stored limit
                // is left alone until the device reply arrives.
                ScanFrame.SetAutoIdlerLimit((float)ImperialMetric.Distance.Set_mm(Val), this,
                    new CommsAsyncClass.RecProcess(ReturnSetVirtIdlerLimit), 0, true);
            }
        }

        /// <summary>
        /// Callback for the idler limit send. A non-zero ErrCode leaves the old stored limit in
        /// place.
        /// </summary>
        private void ReturnSetVirtIdlerLimit(int intount = -1, int ErrCode = 0, object Response = null)
        {
            if (ErrCode == 0)
            {
                ScanFrame.AutoIdlerLimit = ScanFrame.FormatFloatString2Float(txtVirtIdlerLimit.Text, 2);
            }
            // Runs on success and on failure alike, so a rejected value is replaced by the last
            // stored limit, shown with one decimal place.
            UpdateControls(txtVirtIdlerLimit, ScanFrame.AutoIdlerLimit.ToString("F1", ScanFrame.curCulture));
        }

        private void labSecondProfile_Click(object sender, EventArgs e)
        {
            // Each click flips the setting, so clicking twice restores it.
            GeneralSettings.SecondProfileEnabled = !GeneralSettings.SecondProfileEnabled;
            blSettingsChanged = true;
            UpdateSecondProfileEnabled();
        }

        private void cmbChannelOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            byte NewVal = 0;
            // Selections whose value is null or not a byte number change nothing and do not mark
            // the settings as changed.
            if ((cmbChannelOptions.SelectedValue != null) && byte.TryParse(cmbChannelOptions.SelectedValue.ToString(), out NewVal))
            {
                GeneralSettings.SecondConstituentMask = NewVal;
                blSettingsChanged = true;
            }
        }

        private void txtLeftInd_Validating(object sender, CancelEventArgs e)
        {
            // The label is saved per connected unit on every focus loss, even when the text is
            // unchanged.
            LocalSettings.Units.Save(ScanFrame.Connection.ID, LocalSettings.LeftInd, txtLeftInd.Text, false, true, 0);
            blSettingsChanged = true;
        }

        private void txtRightInd_Validating(object sender, CancelEventArgs e)
        {
            LocalSettings.Units.Save(ScanFrame.Connection.ID, LocalSettings.RightInd, txtRightInd.Text, false, true, 0);
            blSettingsChanged = true;
        }

        private void Gen_MouseHover(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void Gen_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void chkAutoResume_Click(object sender, EventArgs e)
        {
            // Sent without a callback, so a failed send does not put the checkbox back.
            ScanFrame.SetAutoResume((byte)(chkAutoResume.Checked ? 1 : 0), null, null, 0, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
