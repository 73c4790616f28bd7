using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace weldaRix
{
    public partial class frmPeeker : Form
    {
        private List<CommsAsyncClass> CommsUnits;
        /// <summary>
        /// A Forms timer ticks on the UI thread, so TimedTransmit can read the controls directly.
        /// </summary>
        private System.Windows.Forms.Timer TransmitTimer = new Timer();
        private StringBuilder sbTxt;
        private CommsAsyncClass CommsUnit;

        private delegate void UpdateDelegate(string value, int intClr = 3);

        public frmPeeker(List<CommsAsyncClass> prmCommsUnits, string strTitle = "")
        // For some reason the order of the next two statements matter or the window doesn't come
        // up with the correct size/position. Possible that they persist betwen instances?
        {
            InitializeComponent();
            this.CommsUnits = prmCommsUnits;
            // ActiveIndex must be a valid index into the list. ChangedUnitIndex keeps CommsUnit in
            // step after that.
            CommsUnit = CommsUnits[CommsCommonSettings.ActiveIndex] ;
            TransmitTimer.Tick += new EventHandler(TimedTransmit);
            if (strTitle.Length > 0)
                this.Text = this.Text + " " + strTitle;
        }

        private void frmPeeker_Load(object sender, EventArgs e)
        {
            sbTxt = new StringBuilder();
            CommsCommonSettings.ActiveIndexChanged += new EventHandler(ChangedUnitIndex);
        }

        private void ChangedUnitIndex(object myObject, EventArgs myEventArgs)
        {
            CommsUnit = CommsUnits[CommsCommonSettings.ActiveIndex];
        }

        private void frmPeeker_FormClosing(object sender, FormClosingEventArgs e)
        {
            CommsCommonSettings.ActiveIndexChanged -= new EventHandler(ChangedUnitIndex);
            CommsCommonSettings.PeekerWindowShown = false;
            // Timed transmission ends with the window.
            TransmitTimer.Dispose();
            // Leaves the SD poll running after the window closes.
            CommsUnit.EnableSD();
        }

        private void frmPeeker_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // This is to prevent the control from make a windows message ding every time enter is pressed
                e.SuppressKeyPress = true;
                // Check and then store the transmit command. The receive block can also be assigned to a variable
                // but isn't handled here..
                TestList();
                // TestList runs first so the history holds the case-converted text.
                // FindStringExact ignores case, so commands differing only in case are stored
                // once.
                SendCommand();
            }
        }

        private void pbxClear1_Click(object sender, EventArgs e)
        {
            cmbTransmit.Text = string.Empty;
            cmbTransmit.Items.Clear();
            cmbTransmit.DropDownHeight = cmbTransmit.ItemHeight;
            cmbTransmit.DropDownHeight = 106;  //half of MAX
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            cmbReceive.Text = string.Empty;
            cmbReceive.Items.Clear();
            cmbReceive.DropDownHeight = cmbReceive.ItemHeight;
            cmbReceive.DropDownHeight = 106;  //half of MAX
        }

        private void btnTransmit_Click(object sender, EventArgs e)
        {
            // Check and then store the transmit command. The receive block can also be assigned to a variable
            // but isn't handled here..
            TestList();
            SendCommand();
            // Re-enabled only when PeekerResponse handles a reply.
            btnTransmit.Enabled = false;
        }

        private void TestList()
        {
            // Check and then store the transmit command. The receive block can also be assigned to a variable
            // but isn't handled here..
            if (cmbTransmit.FindStringExact(ConvertCase(cmbTransmit.Text)) == -1)
                cmbTransmit.Items.Add(ConvertCase(cmbTransmit.Text));
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            int localTransmitInterval = 50;

            if (TransmitTimer.Enabled == true)
            {
                TransmitTimer.Stop();
                btnStart.Text = CommFun.Translate("Start");
            }
            else
            {
                // TryParse leaves zero on failure, so fall back to 50 ms, the control's minimum.
                if (int.TryParse(nudTransmitInterval.Text, out localTransmitInterval) == false)
                    localTransmitInterval = 50;
                TransmitTimer.Interval = localTransmitInterval;
                TransmitTimer.Start();
                btnStart.Text = CommFun.Translate("Stop");
            }
        }

        private string ConvertCase(string strSource)
        {
            if (chkUpper.Checked == true)
                return strSource.ToUpper();
            else
                return strSource;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void PeekerResponse (int intCount = -1, int Ercode = 0, object Response = null)
        {
            if (this.InvokeRequired)
            {
                // Replies arrive through a callback that may be off the UI thread. The shown text
                // is read from CommsUnit.PeekerResponse once back on it.
                this.BeginInvoke((MethodInvoker)(()=>PeekerResponse(intCount, Ercode, Response)));
                return;
            }
            AddToRecieved(CommsUnit.PeekerResponse);
            // Beep only for single sends so timed runs stay quiet.
            if (TransmitTimer.Enabled == false)
                Console.Beep();
            btnTransmit.Enabled = true;
            CommsUnit.EnableSD();
        }

        private void AddToRecieved(string strText)
        {
            int intIndex = cmbReceive.Items.Count;

            // add to the history and point at it
            cmbReceive.Items.Add(strText);
            cmbReceive.Invalidate();
            // The count taken before Add is the new item's index, e.g. with 3 items the new one is
            // at 3.
            cmbReceive.SelectedIndex = intIndex;
        }

        private void SendCommand()
        {
            byte[] bCommand;

            cmbTransmit.Text = ConvertCase(cmbTransmit.Text);
            string strTrimmedCmd = cmbTransmit.Text.TrimEnd(new char[] { '\r', '\n' });
            // Temporarily disable the SD poll which uses the same comms; otherwise messages can get mixed up
            CommsUnit.DisableSD();

            if (chkBinary.Checked == true)
            {
                string[] strHex_bytes = strTrimmedCmd.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                int intNoOfBytes = strHex_bytes.Length;
                // Blank input in binary mode is answered as an empty command, so PeekerResponse
                // still follows.
                if (intNoOfBytes > 0)
                {
                    bCommand = new byte[intNoOfBytes];
                    for (int iByte = 0; iByte < intNoOfBytes; iByte++)
                    {
                        // The first character of each token gives the high four bits and the
                        // second gives the low four. If HexToByte gives 1 and 15, the byte is 16 +
                        // 15 = 31. A single-character token is the low four bits ("F" is 0F), and
                        // characters after the second are ignored.
                        strHex_bytes[iByte] = strHex_bytes[iByte].PadLeft(2, '0');
                        bCommand[iByte] = (byte) ((CommsUnit.HexToByte(strHex_bytes[iByte][0].ToString()) << 4) + CommsUnit.HexToByte(strHex_bytes[iByte][1].ToString()));
                    }
                    CommsUnit.SendPeekerBinary(bCommand, this, PeekerResponse);
                }
                else
                    CommsUnit.SendPeekerCommand(string.Empty, this, PeekerResponse);
            }
            else
            {
                CommsUnit.SendPeekerCommand(strTrimmedCmd, this, PeekerResponse);
            }
            
        }

        private void TimedTransmit(object myObject, EventArgs myEventArgs)
        {
            SendCommand();
        }

        private void chkPolling_Click(object sender, EventArgs e)
        {
            if (this.chkPolling.Checked == true)
                CommsUnit.EnableSD();
            else
                CommsUnit.DisableSD();
        }

    }
}
