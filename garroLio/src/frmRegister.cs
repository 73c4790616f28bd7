/*
 * Collects company, country and zip code, prefilled from Client.License, and writes them to a
 * chosen text file as labelled lines, together with the product, upgrade, suite and machine id.
 * The edited fields are copied back into the licence before writing. Client.KeyRequested is set
 * only after the write succeeds, and a successful save closes the dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace garroLio
{
    /// <summary>
    /// Saves a registration request for ProductName, UpgradeName and UpgradeNumber to a file the
    /// user sends to the vendor.
    /// </summary>
    public partial class frmRegister : Form
    {
        private ValidateClient Client;

        public frmRegister(ValidateClient prmClient)
        {
            InitializeComponent();
            this.Client = prmClient;
            labProduct.Text = Client.ProductName + " (" + Client.UpgradeName + " " + Client.UpgradeNumber + ")";
            txtCompany.Text = Client.License.Company;
            txtCountry.Text = Client.License.Country;
            txtZipCode.Text = Client.License.ZipCode;
            labMachineId.Text = ValidateClient.MachineId();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            string fileName = Client.ProductName + " Registration.txt";
            // Offers the Documents folder and "<ProductName> Registration.txt" as defaults. An
            // empty result is treated as failure, and Browser.GetSavePathErr is shown instead.
            string savedFile = Browser.GetSavePath(ref path, ref fileName, "Text Files | *.txt", false, true);
            if (savedFile.Length == 0)
            {
                labMessage.Text = Browser.GetSavePathErr;
            }
            else if (SaveRequest(savedFile))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Writes the request to fileName and marks the key as requested.
        /// </summary>
        internal bool SaveRequest(string fileName)
        {
            // These assignments come before the write, so the licence keeps the edits even if the
            // file cannot be written.
            Client.License.Company = txtCompany.Text;
            Client.License.Country = txtCountry.Text;
            Client.License.ZipCode = txtZipCode.Text;
            string[] lines = {
                "Product: " + Client.ProductName,
                "Upgrade: " + Client.UpgradeName,
                "Upgrade number: " + Client.UpgradeNumber,
                "Suite: " + Client.Suite,
                "Company: " + txtCompany.Text,
                "Country: " + txtCountry.Text,
                "Zip code: " + txtZipCode.Text,
                "Machine ID: " + labMachineId.Text };
            try
            {
                File.WriteAllLines(fileName, lines);
            }
            catch (Exception ex)
            {
                labMessage.Text = Language.Translate("Error saving registration request") + ": " + ex.Message;
                return false;
            }
            // Reached only when WriteAllLines does not throw. On an exception, false keeps the
            // dialog open and KeyRequested stays as it was.
            Client.KeyRequested = true;
            return true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
