namespace NetworkAssetManager.Forms
{
    partial class MainUI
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
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachine = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachineAddHostname = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachineCredConf = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachineCredMap = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachineDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuScan = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuScanSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReports = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportOSInstall = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportLowDisk = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportDiskUtil = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportHardware = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.lvMachines = new System.Windows.Forms.ListView();
            this.colMachine = new System.Windows.Forms.ColumnHeader();
            this.colIPAddress = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.splitInventory = new System.Windows.Forms.SplitContainer();
            this.tvInventory = new System.Windows.Forms.TreeView();
            this.imgInventory = new System.Windows.Forms.ImageList(this.components);
            this.pgDetails = new System.Windows.Forms.PropertyGrid();
            this.pnlScans = new System.Windows.Forms.Panel();
            this.cbScans = new System.Windows.Forms.ComboBox();
            this.lblScans = new System.Windows.Forms.Label();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.splitInventory.Panel1.SuspendLayout();
            this.splitInventory.Panel2.SuspendLayout();
            this.splitInventory.SuspendLayout();
            this.pnlScans.SuspendLayout();
            this.SuspendLayout();
            //
            // menuStrip
            //
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuMachine,
            this.mnuScan,
            this.mnuReports});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(784, 24);
            this.menuStrip.TabIndex = 0;
            //
            // mnuFile
            //
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFileExit.Name = "mnuFileExit";
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            //
            // mnuMachine
            //
            this.mnuMachine.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMachineAddHostname,
            this.mnuMachineCredConf,
            this.mnuMachineCredMap,
            this.mnuMachineDelete});
            this.mnuMachine.Name = "mnuMachine";
            this.mnuMachineAddHostname.Name = "mnuMachineAddHostname";
            this.mnuMachineAddHostname.Click += new System.EventHandler(this.mnuMachineAddHostname_Click);
            this.mnuMachineCredConf.Name = "mnuMachineCredConf";
            this.mnuMachineCredConf.Click += new System.EventHandler(this.mnuMachineCredConf_Click);
            this.mnuMachineCredMap.Name = "mnuMachineCredMap";
            this.mnuMachineCredMap.Click += new System.EventHandler(this.mnuMachineCredMap_Click);
            this.mnuMachineDelete.Name = "mnuMachineDelete";
            this.mnuMachineDelete.Click += new System.EventHandler(this.mnuMachineDelete_Click);
            //
            // mnuScan
            //
            this.mnuScan.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuScanSelected});
            this.mnuScan.Name = "mnuScan";
            this.mnuScanSelected.Name = "mnuScanSelected";
            this.mnuScanSelected.Click += new System.EventHandler(this.mnuScanSelected_Click);
            //
            // mnuReports
            //
            this.mnuReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuReportOSInstall,
            this.mnuReportLowDisk,
            this.mnuReportDiskUtil,
            this.mnuReportHardware});
            this.mnuReports.Name = "mnuReports";
            this.mnuReportOSInstall.Name = "mnuReportOSInstall";
            this.mnuReportOSInstall.Tag = NetworkAssetManager.General.ReportsType.OSInstall;
            this.mnuReportOSInstall.Click += new System.EventHandler(this.mnuReport_Click);
            this.mnuReportLowDisk.Name = "mnuReportLowDisk";
            this.mnuReportLowDisk.Tag = NetworkAssetManager.General.ReportsType.LowDiskPercent;
            this.mnuReportLowDisk.Click += new System.EventHandler(this.mnuReport_Click);
            this.mnuReportDiskUtil.Name = "mnuReportDiskUtil";
            this.mnuReportDiskUtil.Tag = NetworkAssetManager.General.ReportsType.DiskUtilization;
            this.mnuReportDiskUtil.Click += new System.EventHandler(this.mnuReport_Click);
            this.mnuReportHardware.Name = "mnuReportHardware";
            this.mnuReportHardware.Tag = NetworkAssetManager.General.ReportsType.HardwareComponents;
            this.mnuReportHardware.Click += new System.EventHandler(this.mnuReport_Click);
            //
            // statusStrip
            //
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip.Location = new System.Drawing.Point(0, 540);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(784, 22);
            this.statusStrip.TabIndex = 2;
            this.lblStatus.Name = "lblStatus";
            //
            // splitMain
            //
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Location = new System.Drawing.Point(0, 24);
            this.splitMain.Name = "splitMain";
            this.splitMain.Panel1.Controls.Add(this.lvMachines);
            this.splitMain.Panel2.Controls.Add(this.splitInventory);
            this.splitMain.Panel2.Controls.Add(this.pnlScans);
            this.splitMain.Size = new System.Drawing.Size(784, 516);
            this.splitMain.SplitterDistance = 330;
            this.splitMain.TabIndex = 1;
            //
            // lvMachines
            //
            this.lvMachines.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMachine,
            this.colIPAddress,
            this.colStatus});
            this.lvMachines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvMachines.FullRowSelect = true;
            this.lvMachines.HideSelection = false;
            this.lvMachines.Name = "lvMachines";
            this.lvMachines.TabIndex = 0;
            this.lvMachines.View = System.Windows.Forms.View.Details;
            this.lvMachines.SelectedIndexChanged += new System.EventHandler(this.lvMachines_SelectedIndexChanged);
            this.colMachine.Width = 100;
            this.colIPAddress.Width = 90;
            this.colStatus.Width = 130;
            //
            // splitInventory
            //
            this.splitInventory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitInventory.Name = "splitInventory";
            this.splitInventory.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitInventory.Panel1.Controls.Add(this.tvInventory);
            this.splitInventory.Panel2.Controls.Add(this.pgDetails);
            this.splitInventory.SplitterDistance = 240;
            this.splitInventory.TabIndex = 1;
            //
            // tvInventory
            //
            this.tvInventory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvInventory.HideSelection = false;
            this.tvInventory.ImageList = this.imgInventory;
            this.tvInventory.Name = "tvInventory";
            this.tvInventory.TabIndex = 0;
            this.tvInventory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvInventory_AfterSelect);
            //
            // imgInventory
            //
            this.imgInventory.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgInventory.ImageSize = new System.Drawing.Size(16, 16);
            //
            // pgDetails
            //
            this.pgDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgDetails.HelpVisible = false;
            this.pgDetails.Name = "pgDetails";
            this.pgDetails.TabIndex = 0;
            this.pgDetails.ToolbarVisible = false;
            //
            // pnlScans
            //
            this.pnlScans.Controls.Add(this.cbScans);
            this.pnlScans.Controls.Add(this.lblScans);
            this.pnlScans.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlScans.Name = "pnlScans";
            this.pnlScans.Size = new System.Drawing.Size(450, 28);
            this.pnlScans.TabIndex = 0;
            //
            // lblScans
            //
            this.lblScans.AutoSize = true;
            this.lblScans.Location = new System.Drawing.Point(3, 7);
            this.lblScans.Name = "lblScans";
            //
            // cbScans
            //
            this.cbScans.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbScans.Location = new System.Drawing.Point(110, 3);
            this.cbScans.Name = "cbScans";
            this.cbScans.Size = new System.Drawing.Size(200, 21);
            this.cbScans.TabIndex = 1;
            this.cbScans.SelectionChangeCommitted += new System.EventHandler(this.cbScans_SelectionChangeCommitted);
            //
            // MainUI
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainUI";
            this.Load += new System.EventHandler(this.MainUI_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.splitInventory.Panel1.ResumeLayout(false);
            this.splitInventory.Panel2.ResumeLayout(false);
            this.splitInventory.ResumeLayout(false);
            this.pnlScans.ResumeLayout(false);
            this.pnlScans.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
        private System.Windows.Forms.ToolStripMenuItem mnuMachine;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineAddHostname;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineCredConf;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineCredMap;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuScan;
        private System.Windows.Forms.ToolStripMenuItem mnuScanSelected;
        private System.Windows.Forms.ToolStripMenuItem mnuReports;
        private System.Windows.Forms.ToolStripMenuItem mnuReportOSInstall;
        private System.Windows.Forms.ToolStripMenuItem mnuReportLowDisk;
        private System.Windows.Forms.ToolStripMenuItem mnuReportDiskUtil;
        private System.Windows.Forms.ToolStripMenuItem mnuReportHardware;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.ListView lvMachines;
        private System.Windows.Forms.ColumnHeader colMachine;
        private System.Windows.Forms.ColumnHeader colIPAddress;
        private System.Windows.Forms.ColumnHeader colStatus;
        private System.Windows.Forms.SplitContainer splitInventory;
        private System.Windows.Forms.TreeView tvInventory;
        private System.Windows.Forms.ImageList imgInventory;
        private System.Windows.Forms.PropertyGrid pgDetails;
        private System.Windows.Forms.Panel pnlScans;
        private System.Windows.Forms.ComboBox cbScans;
        private System.Windows.Forms.Label lblScans;
    }
}
