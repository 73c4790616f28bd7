using System.Windows.Forms;

namespace MultiScanView
{
    /// <summary>
    /// Shows a text, one item a line, with OK.
    /// </summary>
    public partial class frmCustomMessage : Form
    {
        public frmCustomMessage(string strMessage)
        {
            InitializeComponent();
            txtMessage.Text = strMessage;
        }
    }
}
