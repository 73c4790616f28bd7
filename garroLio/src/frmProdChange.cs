/*
 * Dialog listing product names in a combo box; confirming writes the chosen index into the
 * ValidateClient passed to the constructor.
 */
using System;
using System.Windows.Forms;

namespace garroLio
{
    public partial class frmProdChange : Form
    {
        private ValidateClient Client;
        private string[] Products;

        public frmProdChange(ValidateClient prmClient, string[] prmProducts)
        {
            InitializeComponent();
            Products = prmProducts;
            this.Client = prmClient;
        }

        public bool Match { get; set; }

        private void btnExit_Click(object sender, EventArgs e)
        {
            int prod = cmbProduct.SelectedIndex;
            // Needs a selection that is not the "-" entry; otherwise the form stays open and
            // ProdChange is untouched.
            if (prod > -1 && (String)cmbProduct.SelectedItem != "-")
            {
                Client.ProdChange = prod;
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without changing ProdChange.
            this.Close();
        }

        private void frmProdChange_Load(object sender, EventArgs e)
        {
            // Binding on load fills the combo from the array given to the constructor.
            cmbProduct.DataSource = Products;
        }
    }
}
