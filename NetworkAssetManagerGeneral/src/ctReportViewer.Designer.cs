namespace NetworkAssetManager.General
{
    partial class ctReportViewer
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.axBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            //
            // axBrowser
            //
            this.axBrowser.AllowWebBrowserDrop = false;
            this.axBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axBrowser.IsWebBrowserContextMenuEnabled = false;
            this.axBrowser.Location = new System.Drawing.Point(0, 0);
            this.axBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.axBrowser.Name = "axBrowser";
            this.axBrowser.ScriptErrorsSuppressed = true;
            this.axBrowser.Size = new System.Drawing.Size(368, 343);
            this.axBrowser.TabIndex = 2;
            this.axBrowser.WebBrowserShortcutsEnabled = false;

            //
            // ctReportViewer
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.axBrowser);
            this.Name = "ctReportViewer";
            this.Size = new System.Drawing.Size(368, 343);
            this.Load += new System.EventHandler(this.ctReportViewer_Load);
            this.ResumeLayout(false);

            #endregion
        }

        private System.Windows.Forms.WebBrowser axBrowser;
    }
}
