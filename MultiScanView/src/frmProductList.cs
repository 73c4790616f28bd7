using System;
using System.Windows.Forms;
using weldaRix;

namespace MultiScanView
{
    /// <summary>
    /// Lists the products (sensor calibrations) of the active unit and selects the chosen one on
    /// every connected unit, or on the active unit only when not global.
    /// </summary>
    public partial class frmProductList : Form
    {
        frmContainer mn;
        CommsInterface ScanFrame;
        bool blGlobal;

        /// <summary>
        /// True once the chosen product has been sent.
        /// </summary>
        public bool ProductChanged { get; private set; }

        public frmProductList(frmContainer Parent, bool blGlobalSend)
        {
            InitializeComponent();
            mn = Parent;
            blGlobal = blGlobalSend;
            ScanFrame = mn.ScanFrames[CommsCommonSettings.ActiveIndex];
        }

        private void frmProductList_Load(object sender, EventArgs e)
        {
            UpdateList(1);
        }

        /// <summary>
        /// Reads the current product, the product count and the names into
        /// ScanFrame.CalibrationList, one request a step, then shows them.
        /// </summary>
        private void UpdateList(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            switch (intCount)
            {
                case 1: ScanFrame.CalibrationList.Clear(); ScanFrame.GetCalIndex(this, UpdateList, 2); break;
                case 2: if (ErrCode == 0) { ScanFrame.GetCalCount(this, UpdateList, 3); } break;
                case 3: if (ErrCode == 0) { ScanFrame.GetCalibrationList(this, UpdateList, 4); } break;
                case 4: if (ErrCode == 0) { BindList(); } break;
            }
        }

        private void BindList()
        {
            // Replies arrive on the comms thread.
            if (InvokeRequired)
            {
                if (!IsDisposed) { BeginInvoke(new MethodInvoker(BindList)); }
                return;
            }
            lstProducts.DataSource = ScanFrame.CalibrationList.Items;
            lstProducts.ValueMember = "Key";
            lstProducts.DisplayMember = "Value";
            // CalIndex is a device index; list rows start at INDEX_OFFSET.
            int Ndx = ScanFrame.CalIndex - ScanFrame.INDEX_OFFSET;
            lstProducts.SelectedIndex = (Ndx >= 0 && Ndx < lstProducts.Items.Count) ? Ndx : -1;
            btnOK.Enabled = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!btnOK.Enabled || lstProducts.SelectedIndex < 0)
            {
                return;
            }
            btnOK.Enabled = false;
            string strCommand = "CAL=" + (lstProducts.SelectedIndex + ScanFrame.INDEX_OFFSET).ToString();
            if (blGlobal)
            {
                mn.GlobalSend(CommsCommonSettings.ActiveIndex, ScanFrame.SensorBoard, strCommand, this, ReturnProductSent, 1, false);
            }
            else
            {
                ScanFrame.GenCommand(ScanFrame.SensorBoard, strCommand, this, ReturnProductSent, 1, false);
            }
        }

        /// <summary>
        /// Reply of the active unit; a count of -1 means it was not connected.
        /// </summary>
        public void ReturnProductSent(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            if (InvokeRequired)
            {
                if (!IsDisposed) { BeginInvoke(new MethodInvoker(() => ReturnProductSent(intCount, ErrCode, Response))); }
                return;
            }
            if (intCount > 0 && ErrCode == 0)
            {
                ProductChanged = true;
                this.Close();
            }
            else
            {
                mn.UpdateStatusMsg(Language.Translate("Error uploading data!"), (byte)StatLabs.Error);
                btnOK.Enabled = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
