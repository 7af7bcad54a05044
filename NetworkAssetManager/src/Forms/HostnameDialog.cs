using System;
using System.Windows.Forms;
using NAMString;

namespace NetworkAssetManager.Forms
{
    /// <summary>
    /// Asks for the host name of a machine to add; an empty name keeps the dialog open.
    /// </summary>
    public partial class HostnameDialog : Form
    {
        public HostnameDialog()
        {
            InitializeComponent();
            Text = ResourceFormatter.HOSTNAME_DIALOG_TEXT();
            lblName.Text = ResourceFormatter.HOSTNAME_LBLNAME();
            btnOK.Text = ResourceFormatter.HOSTNAME_BTN_OK();
            btnCancel.Text = ResourceFormatter.HOSTNAME_BTN_CANCEL();
        }

        public string HostName
        {
            get { return txtName.Text.Trim(); }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (HostName.Length > 0)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
