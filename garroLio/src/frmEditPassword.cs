/*
 * Replaces a password in three checks: the new entry must equal its confirmation, the old entry
 * must find a user through Client.FindUser, and only then does Client.SavePasswords run. Each
 * refusal shows in labMessage and keeps the dialog open.
 */
using System;
using System.Windows.Forms;

namespace garroLio
{
    /// <summary>
    /// Changes the password of the user whose current password is entered.
    /// </summary>
    public partial class frmEditPassword : Form
    {
        private ValidateClient Client;

        public frmEditPassword(ValidateClient prmClient)
        {
            InitializeComponent();
            this.Client = prmClient;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Comparing the two new entries first means a mismatch is reported even when the old
            // password is also wrong.
            if (txtNew.Text != txtConfirm.Text)
            {
                labMessage.Text = Language.Translate("New passwords do not match");
            }
            else if (Client.FindUser(txtOld.Text) == null)
            {
                labMessage.Text = Language.Translate("Incorrect password");
            }
            else if (Client.SavePasswords(txtOld.Text, txtNew.Text, false))
            {
                this.Close();
            }
            else
            {
                labMessage.Text = Language.Translate("Password not saved");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
