/*
 * Main window that keeps a list of network machines, maps stored credentials onto them, scans them
 * and shows their inventory and reports. On load it checks the database and then fills the list
 * from Discover. Each row's Name is the machine name and its Tag is the row's EntDiscover;
 * SelectedMachines and the scan handlers depend on both. Choosing one machine lists its scans and
 * shows the newest scan's entities in the tree. Scans and the loading of older scans run on
 * background threads and reach the controls through SafeControlInvoke. Report menu items build a
 * query over each machine's latest scan, write the result to an XML file and open it in a
 * ReportForm.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using NAMString;
using NetworkAssetManager.DataAccess;
using NetworkAssetManager.DataAcccess;
using NetworkAssetManager.Entity;
using NetworkAssetManager.General;
using NetworkAssetManager.Network;
using NetworkAssetManager.WMI;

namespace NetworkAssetManager.Forms
{
    /// <summary>
    /// Main window: the machine list, their credentials, scans, inventory and reports.
    /// </summary>
    public partial class MainUI : Form
    {
        /// <summary>
        /// These data-access objects are used on the UI thread and also from LoadScanThread's
        /// background thread.
        /// </summary>
        private DiscoverDb discoverDb = new DiscoverDb();
        private ScanDb scanDb = new ScanDb();
        private EntityDb entityDb = new EntityDb();

        public MainUI()
        {
            InitializeComponent();
            // A 16x16 bitmap with nothing drawn on it is added under every ImageCode name, so that
            // each of those names exists as a key in the image list.
            foreach (ImageCode code in Enum.GetValues(typeof(ImageCode)))
            {
                imgInventory.Images.Add(code.ToString(), new Bitmap(16, 16));
            }
            Text = ResourceFormatter.MAINUI_DIALOG_TEXT();
            mnuFile.Text = ResourceFormatter.MAINUI_DIALOG_MENU_FILE_HEADER();
            mnuFileExit.Text = ResourceFormatter.MAINUI_DIALOG_MENU_FILE_EXIT();
            mnuMachine.Text = ResourceFormatter.MAINUI_DIALOG_MENU_MACHINE_HEADER();
            mnuMachineAddHostname.Text = ResourceFormatter.MAINUI_DIALOG_MENU_MACHINE_ADD_HOSTNAME();
            mnuMachineCredConf.Text = ResourceFormatter.MAINUI_DIALOG_MENU_MACHINE_CRED_CONF();
            mnuMachineCredMap.Text = ResourceFormatter.MAINUI_DIALOG_MENU_MACHINE_CRED_MAP();
            mnuMachineDelete.Text = ResourceFormatter.MAINUI_DIALOG_MENU_MACHINE_DELETE();
            mnuScan.Text = ResourceFormatter.MAINUI_DIALOG_MENU_SCAN_HEADER();
            mnuScanSelected.Text = ResourceFormatter.MAINUI_DIALOG_MENU_SCAN_SELECTED_COM();
            mnuReports.Text = ResourceFormatter.MAINUI_DIALOG_MENU_REPORTS_CHARTS();
            mnuReportOSInstall.Text = ResourceFormatter.REPORT_TAB_OSREPORTS_OSINSTALLREPORT();
            mnuReportLowDisk.Text = ResourceFormatter.REPORT_TAB_DISKREPORTS_LOWDISKREPORT();
            mnuReportDiskUtil.Text = ResourceFormatter.REPORT_TAB_DISKREPORTS_DISKUTILREPORT();
            mnuReportHardware.Text = ResourceFormatter.REPORT_TAB_INVENTORYREPORTS_HARDWARE();
            colMachine.Text = ResourceFormatter.MAINUI_DIALOG_MACHINE_LIST_COLHEADER1();
            colIPAddress.Text = ResourceFormatter.MAINUI_DIALOG_MACHINE_LIST_COLHEADER2();
            colStatus.Text = ResourceFormatter.MAINUI_DIALOG_MACHINE_LIST_COLHEADER3();
            lblScans.Text = ResourceFormatter.MAINUI_DIALOG_SCAN_TEXT();
        }

        private void MainUI_Load(object sender, EventArgs e)
        {
            // The database must be verified before RefreshMachines runs its first query.
            CreateDatabase.VerifyDatabaseExists();
            RefreshMachines();
        }

        #region Machines

        /// <summary>
        /// Fills the machine list from Discover; each row's Tag holds its EntDiscover.
        /// </summary>
        internal void RefreshMachines()
        {
            // BeginUpdate and EndUpdate keep the list from repainting once per added row.
            lvMachines.BeginUpdate();
            lvMachines.Items.Clear();
            foreach (EntDiscover machine in discoverDb.GetDiscover(null))
            {
                ListViewItem item = new ListViewItem(new string[] { machine.MachineName, machine.IPAddr, machine.StatusMessage });
                // The Name is the key that the MachineScanned handler uses to find this row again.
                item.Name = machine.MachineName;
                item.Tag = machine;
                lvMachines.Items.Add(item);
            }
            lvMachines.EndUpdate();
        }

        internal List<EntDiscover> SelectedMachines
        {
            // A new list is built on every read, so callers get a snapshot that later list
            // refreshes do not change.
            get { return lvMachines.SelectedItems.Cast<ListViewItem>().Select(i => (EntDiscover)i.Tag).ToList(); }
        }

        /// <summary>
        /// Adds a machine by host name with the address it resolves to; an empty name is refused.
        /// </summary>
        internal bool AddMachine(string hostName)
        {
            // hostName must not be null, since Trim is called on it directly.
            hostName = hostName.Trim();
            if (hostName.Length == 0)
            {
                return false;
            }
            EntDiscover machine = new EntDiscover();
            machine.MachineName = hostName;
            // StatusMessage is set only when the ping succeeds; an unreachable machine is still
            // stored, with its status left unset.
            machine.Discovered = NetworkPing.Available(hostName);
            if (machine.Discovered)
            {
                machine.StatusMessage = ResourceFormatter.CONTROLLER_STATUS_MESSAGE_MACHFOUND();
            }
            try
            {
                // Only the first IPv4 address is kept. For example, a host that resolves only to
                // IPv6 addresses gets "". A SocketException from a failed lookup also gives ""
                // rather than stopping the insert.
                IPAddress address = Dns.GetHostAddresses(hostName).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
                machine.IPAddr = address == null ? "" : address.ToString();
            }
            catch (SocketException)
            {
                machine.IPAddr = "";
            }
            // The list is reloaded whatever the insert returns; the method reports success only
            // for DBCode.Ok.
            DBCode result = discoverDb.InsertDiscover(machine);
            RefreshMachines();
            return result == DBCode.Ok;
        }

        /// <summary>
        /// Sets the credential on each given entity, writes them all in one UpdateDiscover call,
        /// and then reloads the list so that the rows show what is stored.
        /// </summary>
        internal DBCode MapCredential(List<EntDiscover> machines, int credentialID)
        {
            foreach (EntDiscover machine in machines)
            {
                machine.CredentialID = credentialID;
            }
            DBCode result = discoverDb.UpdateDiscover(machines);
            RefreshMachines();
            return result;
        }

        /// <summary>
        /// For each machine, its scans are deleted before its Discover row. Afterwards the scan
        /// list and the inventory tree are cleared, because the rows they showed are gone.
        /// </summary>
        internal void DeleteMachines(List<EntDiscover> machines)
        {
            foreach (EntDiscover machine in machines)
            {
                scanDb.DeleteScans(machine.MachineID);
                discoverDb.DeleteDiscover(machine.MachineName);
            }
            RefreshMachines();
            ShowScans(null);
        }

        private void mnuMachineAddHostname_Click(object sender, EventArgs e)
        {
            using (HostnameDialog dialog = new HostnameDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    AddMachine(dialog.HostName);
                }
            }
        }

        private void mnuMachineCredConf_Click(object sender, EventArgs e)
        {
            using (CredentialDialog dialog = new CredentialDialog())
            {
                dialog.ShowDialog(this);
            }
        }

        private void mnuMachineCredMap_Click(object sender, EventArgs e)
        {
            List<EntDiscover> machines = SelectedMachines;
            // With nothing selected, the user is told so and the mapping dialog is not opened.
            if (machines.Count == 0)
            {
                MessageBox.Show(this, ResourceFormatter.USERMAOOING_DIALOG_MSGBOX_MAP_COM(), ResourceFormatter.NAM_INF_MESSAGEBOX_HEADER_INFO(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (UserMappingDialog dialog = new UserMappingDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    MapCredential(machines, dialog.CredentialID);
                }
            }
        }

        private void mnuMachineDelete_Click(object sender, EventArgs e)
        {
            List<EntDiscover> machines = SelectedMachines;
            // Because of the && short-circuit, the confirmation box appears only when at least one
            // machine is selected.
            if (machines.Count > 0 && MessageBox.Show(this, ResourceFormatter.MAINUI_DIALOG_MSGBOX_MACHDELETE(), ResourceFormatter.MAINUI_DIALOG_MSGBOX_MACHDELETE_HEADER(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                DeleteMachines(machines);
            }
        }

        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Scan

        /// <summary>
        /// Scans the selected machines on a background thread; the status bar and the list follow
        /// the controller's events.
        /// </summary>
        private void mnuScanSelected_Click(object sender, EventArgs e)
        {
            // With nothing selected, the click does nothing.
            List<EntDiscover> machines = SelectedMachines;
            if (machines.Count == 0)
            {
                return;
            }
            // A new controller is created for each click, so its handlers belong to this scan
            // only.
            WMIController controller = new WMIController();
            // ScanMachines runs on the thread started below, so these handlers reach the controls
            // through SafeControlInvoke instead of setting them directly.
            controller.StatusChanged += (s, args) => statusStrip.SafeControlInvoke(strip => lblStatus.Text = args.Message);
            controller.MachineScanned += (s, args) => lvMachines.SafeControlInvoke(list =>
            {
                // The row is looked up by the Name set in RefreshMachines. It is null if the row
                // is no longer in the list, and then the event is ignored.
                ListViewItem item = list.Items[args.MachineName];
                if (item != null)
                {
                    // Sub-item 2 is the status column, following the order name, IP address,
                    // status used when the rows are built.
                    item.SubItems[2].Text = args.StatusMessage;
                }
            });
            Thread scanThread = new Thread(() =>
            {
                controller.ScanMachines(machines);
                // Once every machine has been scanned, the list is reloaded on the form's thread
                // to show the stored results.
                this.SafeControlInvoke(form => form.RefreshMachines());
            });
            // As a background thread, it does not keep the process alive after the window closes.
            scanThread.IsBackground = true;
            scanThread.Start();
        }

        #endregion

        #region Inventory

        private void lvMachines_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<EntDiscover> machines = SelectedMachines;
            // Scans are shown only when exactly one machine is selected. Zero or several selected
            // machines clear the scan list and the tree.
            ShowScans(machines.Count == 1 ? machines[0] : null);
        }

        /// <summary>
        /// Lists the machine's scans, newest first, and shows its latest scan.
        /// </summary>
        private void ShowScans(EntDiscover machine)
        {
            // Runs synchronously on the UI thread. Because the scans are sorted newest first,
            // index 0 is the newest, which matches the scan whose inventory is shown.
            cbScans.Items.Clear();
            EntScan latest = null;
            if (machine != null)
            {
                foreach (EntScan scan in scanDb.GetScanDetails(machine.MachineID).OrderByDescending(s => s.Date))
                {
                    cbScans.Items.Add(new ScanItem(machine.MachineName, scan));
                }
                // The latest scan is fetched with a separate query rather than taken from the
                // sorted list.
                latest = scanDb.GetLatestScanDetails(machine.MachineID);
            }
            if (cbScans.Items.Count > 0)
            {
                // Setting the index from code does not raise SelectionChangeCommitted, so it does
                // not start LoadScanThread.
                cbScans.SelectedIndex = 0;
            }
            ShowInventory(LoadInventory(latest));
        }

        /// <summary>
        /// An earlier scan is loaded on its own thread and shown through ControlInvokeSupport.
        /// </summary>
        private void cbScans_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The machine name and scan date go to the thread; the thread looks up the machine
            // again and then finds the scan by the machine's ID and that date.
            ScanItem item = cbScans.SelectedItem as ScanItem;
            if (item == null)
            {
                return;
            }
            ThreadParam param = new ThreadParam();
            param.machineName = item.MachineName;
            param.dateTime = item.Scan.Date;
            Thread loadThread = new Thread(LoadScanThread);
            loadThread.IsBackground = true;
            loadThread.Start(param);
        }

        private void LoadScanThread(object state)
        {
            ThreadParam param = (ThreadParam)state;
            EntDiscover machine = discoverDb.GetMachineDetails(param.machineName);
            // If the machine is no longer in Discover, the scan is null, the inventory is empty
            // and the tree is cleared.
            EntScan scan = machine == null ? null : scanDb.GetLatestScanDetails(machine.MachineID, param.dateTime);
            Dictionary<EntityType, ArrayList> inventory = LoadInventory(scan);
            // The inventory is read on this thread, and only the tree update is sent to the
            // control's thread.
            tvInventory.SafeControlInvoke(tree => ShowInventory(inventory));
        }

        /// <summary>
        /// Reads every entity type stored for the scan; a null scan gives an empty inventory.
        /// </summary>
        internal Dictionary<EntityType, ArrayList> LoadInventory(EntScan scan)
        {
            // Every EntityType is queried for the scan, and a type with no rows is left out of the
            // result. ShowInventory depends on this, because it reads element 0 of each list.
            Dictionary<EntityType, ArrayList> inventory = new Dictionary<EntityType, ArrayList>();
            if (scan != null)
            {
                foreach (EntityType type in Enum.GetValues(typeof(EntityType)))
                {
                    ArrayList items = new ArrayList();
                    // GetEntity fills the list passed by ref.
                    entityDb.GetEntity(scan.ScanID, type, ref items);
                    if (items.Count > 0)
                    {
                        inventory[type] = items;
                    }
                }
            }
            return inventory;
        }

        private void ShowInventory(Dictionary<EntityType, ArrayList> inventory)
        {
            tvInventory.BeginUpdate();
            tvInventory.Nodes.Clear();
            pgDetails.SelectedObject = null;
            foreach (KeyValuePair<EntityType, ArrayList> entry in inventory)
            {
                // The first entity's Icon name is used as the image key for the type node.
                IEntity first = (IEntity)entry.Value[0];
                TreeNode typeNode = tvInventory.Nodes.Add(entry.Key.ToString(), entry.Key.ToString(), first.Icon.ToString(), first.Icon.ToString());
                foreach (IEntity item in entry.Value)
                {
                    TreeNode node = typeNode.Nodes.Add(item.NodeName, item.NodeName, item.Icon.ToString(), item.Icon.ToString());
                    // Only entity nodes carry a Tag. Selecting a type node therefore sets the
                    // property grid to null, which empties it.
                    node.Tag = item;
                }
            }
            tvInventory.EndUpdate();
        }

        private void tvInventory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            pgDetails.SelectedObject = e.Node.Tag;
        }

        /// <summary>
        /// One entry of the scan list; it shows the scan's date.
        /// </summary>
        private class ScanItem
        {
            public ScanItem(string machineName, EntScan scan)
            {
                MachineName = machineName;
                Scan = scan;
            }

            public string MachineName;
            public EntScan Scan;

            /// <summary>
            /// The combo box has no DisplayMember, so it shows this text: the scan date in the
            /// current culture's default format.
            /// </summary>
            public override string ToString()
            {
                return Scan.Date.ToString();
            }
        }

        #endregion

        #region Reports

        private void mnuReport_Click(object sender, EventArgs e)
        {
            // Every report menu item shares this handler, and its Tag must hold a ReportsType, or
            // the cast throws. The "&" mnemonic marker is removed from the title, so "&Low Disk"
            // becomes "Low Disk". The XSL path is Reports\Report.xsl under Program.newAppPath.
            ReportsType report = (ReportsType)((ToolStripMenuItem)sender).Tag;
            ReportForm form = new ReportForm(((ToolStripMenuItem)sender).Text.Replace("&", ""), WriteReportData(report), Path.Combine(Path.Combine(Program.newAppPath, "Reports"), "Report.xsl"));
            form.Show(this);
        }

        /// <summary>
        /// Runs the report's query over the latest scan of each machine and writes the result as
        /// XML, with its schema, into the per-user folder; returns the file's path.
        /// </summary>
        internal string WriteReportData(ReportsType report)
        {
            // Each query joins Discover to Scan and keeps only the rows whose ScanDate equals that
            // machine's newest ScanDate, ordered by machine name. If two scans share the newest
            // date, both are kept.
            const string latestScan = " FROM Discover d INNER JOIN Scan s ON s.MachineID = d.MachineID";
            const string latestScanWhere = " WHERE s.ScanDate = (SELECT MAX(ScanDate) FROM Scan WHERE MachineID = d.MachineID) ORDER BY d.MachineName";
            string query = string.Empty;
            switch (report)
            {
                case ReportsType.OSInstall:
                    query = "SELECT d.MachineName, o.Name, o.Version, o.ServicePack, o.InstallDate" + latestScan + " INNER JOIN OS o ON o.ScanID = s.ScanID" + latestScanWhere;
                    break;
                case ReportsType.LowDiskPercent:
                // The low-disk and utilisation reports use the same query; the low-disk rows are
                // filtered after it runs.
                case ReportsType.DiskUtilization:
                    query = "SELECT d.MachineName, l.Name, l.VolumeLabel, l.FileSystem, l.Size_s, l.FreeSpace_s, l.PercentageFreeSpace" + latestScan + " INNER JOIN LogicalDrive l ON l.ScanID = s.ScanID" + latestScanWhere;
                    break;
                case ReportsType.HardwareComponents:
                    query = "SELECT d.MachineName, c.Manufacturer, c.Model, p.Name AS Processor, b.Version AS Bios" + latestScan + " INNER JOIN Computer c ON c.ScanID = s.ScanID LEFT OUTER JOIN Processor p ON p.ScanID = s.ScanID LEFT OUTER JOIN Bios b ON b.ScanID = s.ScanID" + latestScanWhere;
                    break;
            }
            DataSet data = new DataSet("Report");
            // The result table is named after the report, which is why the filter below checks for
            // that table name first.
            entityDb.RunQuery(query, ref data, report.ToString());
            if (report == ReportsType.LowDiskPercent && data.Tables.Contains(report.ToString()))
            {
                // Drives at or above the configured free-space percentage are dropped. With a
                // threshold of 20, a drive at 15 is kept, while drives at 20 and 35 are removed.
                int threshold = Convert.ToInt32(ReadSettings().DiskUsagePercentage);
                foreach (DataRow row in data.Tables[report.ToString()].Rows)
                {
                    if (Convert.ToInt32(row["PercentageFreeSpace"]) >= threshold)
                    {
                        row.Delete();
                    }
                }
                // Commits the deletions before the data is written.
                data.AcceptChanges();
            }
            string fileName = Path.Combine(Program.newAppPath, report.ToString() + ".xml");
            // The file name depends only on the report, so each run overwrites the previous file.
            // The schema is written into the file along with the data.
            data.WriteXml(fileName, XmlWriteMode.WriteSchema);
            return fileName;
        }

        /// <summary>
        /// Reads NAMSettings.config from Program.newAppPath on every call, so an edit to the file
        /// takes effect at the next report. If the NAMSettings section is missing, the result is
        /// null and the caller's property read throws.
        /// </summary>
        private static NAMConfig ReadSettings()
        {
            ExeConfigurationFileMap configFile = new ExeConfigurationFileMap();
            configFile.ExeConfigFilename = Path.Combine(Program.newAppPath, "NAMSettings.config");
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);
            return (NAMConfig)config.GetSection("NAMSettings");
        }

        #endregion
    }
}
