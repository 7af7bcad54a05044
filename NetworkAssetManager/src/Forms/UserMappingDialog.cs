/*
 * Dialog that offers every credential returned by CredentialDB in a drop-down list, shown by
 * CredentialName. After the dialog closes with OK, the caller reads the chosen credential's ID
 * from CredentialID.
 */
using System.Windows.Forms;
using NAMString;
using NetworkAssetManager.DataAccess;
using NetworkAssetManager.Entity;

namespace NetworkAssetManager.Forms
{
    /// <summary>
    /// Picks the credential to map onto the selected machines.
    /// </summary>
    public partial class UserMappingDialog : Form
    {
        public UserMappingDialog()
        {
            InitializeComponent();
            Text = ResourceFormatter.USRMAPPING_DIALOG_TEXT();
            btnCommit.Text = ResourceFormatter.USRMAPPING_DIALOG_BTNCOMMIT();
            btnCancel.Text = ResourceFormatter.USRMAPPING_DIALOG_BTNCANCEL();
            cbCredentials.DisplayMember = "CredentialName";
            cbCredentials.DataSource = new CredentialDB().GetAllCredentials();
        }

        public int CredentialID
        {
            get
            {
                EntCredential credential = cbCredentials.SelectedItem as EntCredential;
                // Gives 0 when no credential is selected, for example when the list is empty, and
                // the caller stores that 0 unchanged.
                return credential == null ? 0 : credential.CredentialID;
            }
        }
    }
}
