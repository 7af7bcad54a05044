namespace NetworkAssetManager.Forms
{
    partial class CredentialDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpCredentials = new System.Windows.Forms.GroupBox();
            this.lstCredentials = new System.Windows.Forms.ListBox();
            this.grpDetails = new System.Windows.Forms.GroupBox();
            this.lblCredName = new System.Windows.Forms.Label();
            this.txtCredName = new System.Windows.Forms.TextBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpCredentials.SuspendLayout();
            this.grpDetails.SuspendLayout();
            this.SuspendLayout();
            //
            // grpCredentials
            //
            this.grpCredentials.Controls.Add(this.lstCredentials);
            this.grpCredentials.Location = new System.Drawing.Point(12, 12);
            this.grpCredentials.Name = "grpCredentials";
            this.grpCredentials.Size = new System.Drawing.Size(170, 170);
            this.grpCredentials.TabStop = false;
            //
            // lstCredentials
            //
            this.lstCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstCredentials.Name = "lstCredentials";
            this.lstCredentials.TabIndex = 0;
            this.lstCredentials.SelectedIndexChanged += new System.EventHandler(this.lstCredentials_SelectedIndexChanged);
            //
            // grpDetails
            //
            this.grpDetails.Controls.Add(this.lblCredName);
            this.grpDetails.Controls.Add(this.txtCredName);
            this.grpDetails.Controls.Add(this.lblUsername);
            this.grpDetails.Controls.Add(this.txtUsername);
            this.grpDetails.Controls.Add(this.lblPassword);
            this.grpDetails.Controls.Add(this.txtPassword);
            this.grpDetails.Controls.Add(this.lblNote);
            this.grpDetails.Location = new System.Drawing.Point(190, 12);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Size = new System.Drawing.Size(290, 170);
            this.grpDetails.TabStop = false;
            //
            // lblCredName, lblUsername, lblPassword, lblNote
            //
            this.lblCredName.AutoSize = true;
            this.lblCredName.Location = new System.Drawing.Point(8, 25);
            this.lblCredName.Name = "lblCredName";
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(8, 55);
            this.lblUsername.Name = "lblUsername";
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(8, 85);
            this.lblPassword.Name = "lblPassword";
            this.lblNote.Location = new System.Drawing.Point(8, 115);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(274, 45);
            //
            // txtCredName, txtUsername, txtPassword
            //
            this.txtCredName.Location = new System.Drawing.Point(110, 22);
            this.txtCredName.Name = "txtCredName";
            this.txtCredName.Size = new System.Drawing.Size(170, 20);
            this.txtCredName.TabIndex = 1;
            this.txtUsername.Location = new System.Drawing.Point(110, 52);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(170, 20);
            this.txtUsername.TabIndex = 2;
            this.txtPassword.Location = new System.Drawing.Point(110, 82);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(170, 20);
            this.txtPassword.TabIndex = 3;
            //
            // btnNew, btnSave, btnDelete, btnClose
            //
            this.btnNew.Location = new System.Drawing.Point(162, 190);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 4;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            this.btnSave.Location = new System.Drawing.Point(243, 190);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnDelete.Location = new System.Drawing.Point(324, 190);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(405, 190);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 7;
            //
            // CredentialDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(492, 225);
            this.Controls.Add(this.grpCredentials);
            this.Controls.Add(this.grpDetails);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CredentialDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.grpCredentials.ResumeLayout(false);
            this.grpDetails.ResumeLayout(false);
            this.grpDetails.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpCredentials;
        private System.Windows.Forms.ListBox lstCredentials;
        private System.Windows.Forms.GroupBox grpDetails;
        private System.Windows.Forms.Label lblCredName;
        private System.Windows.Forms.TextBox txtCredName;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnClose;
    }
}
