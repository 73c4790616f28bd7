using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace weldaRix
{
    public partial class frmDebug : Form
    {
        private bool blPaused;
        private System.Text.StringBuilder sbTxt;
        public frmDebug()
        {
            InitializeComponent();
        }

        public frmDebug(string strTitle)
        {
            InitializeComponent();
            this.Text = this.Text + " " + strTitle;
        }

        private void frmDebug_Load(object sender, EventArgs e)
        {
            CommsCommonSettings.CommsTraceCollector += new CommsCommonSettings.DebugMessageCollectionHandler(UpdateDebugScreen);
            blPaused = false;
            sbTxt = new StringBuilder();
        }

        private void frmDebug_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A fresh delegate removes the earlier one because delegates compare by target and
            // method. Left attached, the closed form would still receive trace messages.
            CommsCommonSettings.CommsTraceCollector -= new CommsCommonSettings.DebugMessageCollectionHandler(UpdateDebugScreen);
            CommsCommonSettings.DebugWindowShown = false;
        }

        private delegate void UpdateDelegate(string value, int intClr = 3);
        private void UpdateDebugScreen(string strTxRx, int intColour = 3)
        {
            if (this.InvokeRequired)
            {
                // Trace messages can be raised off the UI thread. Posting rather than invoking
                // means the sender is not held up while the box redraws.
                this.BeginInvoke(new UpdateDelegate(UpdateDebugScreen), new Object[] { strTxRx, intColour });
                return;
            }

            // save off for log window
            if (strTxRx.Length > 0)
                sbTxt.Append(strTxRx);

            // Don't let the log get too big as this seems to cause issues on the USB reads (to do with poll response
            // timing out after too long
            if (sbTxt.Length > 20000)
                sbTxt.Remove(0, 19000);

            // if not paused, add to the text and then output
            if (!blPaused)
            {
                // Don't let the log get too big as this seems to cause issues on the USB reads (to do with poll response
                // timing out after too long
                if (rtxtDebug.Text.Length > 20000)
                {
                    // Removed through the selection so the remaining text keeps its colours.
                    rtxtDebug.Select(0, 19000);
                    rtxtDebug.SelectedText = string.Empty;
                }
                
                // Any code other than 1, 2, 4 or 5, including the default 3, shows in blue.
                switch (intColour)
                {
                    case 1: rtxtDebug.SelectionColor = Color.Green;
                        break;
                    case 2: rtxtDebug.SelectionColor = Color.Red;
                        break;
                    case 4: rtxtDebug.SelectionColor = Color.Brown;
                        break;
                    case 5: rtxtDebug.SelectionColor =  Color.DarkBlue;
                        break;
                    default: rtxtDebug.SelectionColor = Color.Blue;
                        break;
                }
                // While paused, text builds up in sbTxt. It is flushed in one append on the first
                // message after resuming, all in that message's colour.
                rtxtDebug.AppendText(sbTxt.ToString());
                sbTxt.Clear();
                // Moving the caret to the end before scrolling keeps the newest text in view.
                rtxtDebug.SelectionStart = rtxtDebug.Text.Length;
                rtxtDebug.ScrollToCaret();
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            rtxtDebug.Text = "";
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            if (blPaused == true)
                btnPause.Text = CommFun.Translate("Pause");
            else
                btnPause.Text = CommFun.Translate("Start");
            btnPause.Invalidate();
            blPaused = !blPaused;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
