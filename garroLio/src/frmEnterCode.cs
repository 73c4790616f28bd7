using System;
using System.Windows.Forms;

namespace garroLio
{
    /// <summary>
    /// Sends the product key the vendor sent to the licence server, with this machine's id, and
    /// reports its answer.
    /// </summary>
    public partial class frmEnterCode : Form
    {
        private ValidateClient Client;

        public frmEnterCode(ValidateClient prmClient)
        {
            InitializeComponent();
            this.Client = prmClient;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string request = string.Join("|", "KEY", Client.ProductName, Client.Suite,
                Client.License.ProductDetails.ProductNo.ToString(), ValidateClient.MachineId(), txtKey.Text.Trim());
            try
            {
                string reply = LicenceClient.Send(request);
                // Only a refusal is understood; the licence is left as it is
                if (reply.StartsWith("REFUSED"))
                {
                    labMessage.Text = Language.Translate("Product key refused") + ": " + reply.Substring(7).Trim();
                }
                else
                {
                    labMessage.Text = Language.Translate("Unexpected reply from licence server");
                }
            }
            catch (Exception ex)
            {
                labMessage.Text = Language.Translate("Licence server not reachable") + ": " + ex.Message;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
