/*
 * Edits the stored credentials through one form-wide record, current, whose Operation decides what
 * Save and Delete do. Selecting a list entry makes it current with Update, and New replaces it
 * with a blank Insert record. Save copies the three text boxes into current and encrypts the
 * password with CredentialKey. It then passes the record to UpdateCredential for Update, or
 * otherwise to UpdateCredentials in a one-item list. Delete marks the record Delete and also goes
 * through UpdateCredentials, and each save or delete reloads the list from the database.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NAMString;
using NetworkAssetManager.DataAccess;
using NetworkAssetManager.Entity;
using NetworkAssetManager.General;

namespace NetworkAssetManager.Forms
{
    /// <summary>
    /// Lists, adds, changes and deletes the stored credentials; passwords are stored encrypted.
    /// </summary>
    public partial class CredentialDialog : Form
    {
        private CredentialDB credentialDb = new CredentialDB();
        private EntCredential current = new EntCredential();

        public CredentialDialog()
        {
            InitializeComponent();
            Text = ResourceFormatter.CREDENTIAL_DIALOG_TEXT();
            grpCredentials.Text = ResourceFormatter.CREDENTIAL_DIALOG_CREDGRPBX();
            grpDetails.Text = ResourceFormatter.CREDENTIAL_DIALOG_CREDDETGRPBX();
            lblCredName.Text = ResourceFormatter.CREDENTIAL_DIALOG_LBLCREDNAME();
            lblUsername.Text = ResourceFormatter.CREDENTIAL_DIALOG_LBLUSERNAME();
            lblPassword.Text = ResourceFormatter.CREDENTIAL_DIALOG_LBLPASSWORD();
            lblNote.Text = ResourceFormatter.CREDENTIAL_DIALOG_LBLNOTE();
            btnNew.Text = ResourceFormatter.CREDENTIAL_DIALOG_BTNNEW();
            btnSave.Text = ResourceFormatter.CREDENTIAL_DIALOG_BTNSAVE();
            btnDelete.Text = ResourceFormatter.CREDENTIAL_DIALOG_BTNDELETE();
            btnClose.Text = ResourceFormatter.CREDENTIAL_DIALOG_BTNCLOSE();
            // Set before the first load so the list shows each credential's CredentialName instead
            // of the object's text.
            lstCredentials.DisplayMember = "CredentialName";
            LoadCredentials();
        }

        private void LoadCredentials()
        {
            lstCredentials.DataSource = credentialDb.GetAllCredentials();
            // With no stored credentials there is nothing to select, so the form switches straight
            // to a blank insert record.
            if (lstCredentials.Items.Count == 0)
            {
                btnNew_Click(this, EventArgs.Empty);
            }
        }

        private void lstCredentials_SelectedIndexChanged(object sender, EventArgs e)
        {
            EntCredential credential = lstCredentials.SelectedItem as EntCredential;
            // SelectedItem is null when nothing is selected, and then the current record and the
            // fields stay as they were.
            if (credential != null)
            {
                current = credential;
                // Marks the selected record for Update, so Save changes it in place and Delete is
                // allowed.
                current.Operation = DBOperations.Update;
                txtCredName.Text = credential.CredentialName;
                txtUsername.Text = credential.Username;
                // Passwords are held encrypted, so this decrypts with the same CredentialKey that
                // Save uses to encrypt.
                txtPassword.Text = CryptHelper.Decrypt(credential.Password, CryptHelper.CredentialKey);
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            current = new EntCredential();
            current.Operation = DBOperations.Insert;
            txtCredName.Text = txtUsername.Text = txtPassword.Text = string.Empty;
            txtCredName.Focus();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            current.CredentialName = txtCredName.Text;
            current.Username = txtUsername.Text;
            // Encrypted before either database call, so the record handed over carries only the
            // encrypted text.
            current.Password = CryptHelper.Encrypt(txtPassword.Text, CryptHelper.CredentialKey);
            DBCode result = DBCode.Ok;
            if (current.Operation == DBOperations.Update)
            {
                result = credentialDb.UpdateCredential(current);
            }
            else
            {
                // The same batch method also receives Delete records from the delete button, so
                // only the record's Operation differs between the two.
                result = credentialDb.UpdateCredentials(new List<EntCredential> { current });
            }
            if (result == DBCode.Error)
            {
                MessageBox.Show(this, ResourceFormatter.CREDENTIAL_DIALOG_MSGBOX_SAVEERR(), ResourceFormatter.NAM_INF_MESSAGEBOX_HEADER_ERROR(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reloads even after an error, so the list shows what the database holds.
            LoadCredentials();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Only a record selected from the list (Update) can be deleted. Because &&
            // short-circuits, the question box never appears for a new, unsaved record.
            if (current.Operation == DBOperations.Update && MessageBox.Show(this, ResourceFormatter.CREDENTIAL_DIALOG_MSGBOX_DELCONFIRM(), ResourceFormatter.CREDENTIAL_DIALOG_MSGBOX_DELCONFIRM_HEADER(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                current.Operation = DBOperations.Delete;
                credentialDb.UpdateCredentials(new List<EntCredential> { current });
                // Rebinding the list may leave it empty, in which case LoadCredentials starts a
                // new record.
                LoadCredentials();
            }
        }
    }
}
