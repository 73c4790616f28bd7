using System;
using System.Windows.Forms;

namespace garroLio
{
    public partial class frmPassword : Form
    {
        private ValidateClient Client;

        public frmPassword(ValidateClient prmClient)
        {
            InitializeComponent();
            this.Client = prmClient;
            // Zero privilege until a password matches
            Client.SelectedUser = new UserDetails();
        }

        public bool Match { get; set; }

        /// <summary>
        /// A matching password selects its user and closes the dialog; any other leaves it open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            UserDetails user = Client.FindUser(txtPassword.Text);
            Match = user != null;
            if (Match)
            {
                Client.SelectedUser = user;
                this.Close();
            }
            else
            {
                txtPassword.Clear();
                labMessage.Text = Language.Translate("Incorrect password");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
