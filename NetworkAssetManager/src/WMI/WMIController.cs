/*
 * Scans machines one after another over WMI and stores what it finds. ScanMachine builds
 * connection options from the machine's stored credential, connects to root\cimv2 and inserts a
 * scan row. It then runs each collector in a fixed order through Store, which stamps every
 * returned entity with that scan's ID and inserts it. Whether or not the scan succeeds, the
 * machine's discovered flag and status text are written back with UpdateDiscover and published
 * through MachineScanned.
 */
using System;
using System.Collections.Generic;
using System.Management;
using log4net;
using NAMString;
using NetworkAssetManager.DataAccess;
using NetworkAssetManager.DataAcccess;
using NetworkAssetManager.Entity;
using NetworkAssetManager.General;

namespace NetworkAssetManager.WMI
{
    /// <summary>
    /// Scans machines: connects to WMI on each with its mapped credential, stores every item the
    /// collectors find under a new scan and records the outcome in the machine list. Progress is
    /// reported through StatusChanged, each machine's outcome through MachineScanned.
    /// </summary>
    public class WMIController
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(WMIController));

        public event EventHandler<DiscoveryDetailsArgs> StatusChanged;
        public event EventHandler<MachineDetailsArgs> MachineScanned;

        /// <summary>
        /// Machines are scanned in list order on the calling thread. Errors during connect and
        /// collection are caught inside ScanMachine, so one unreachable machine does not stop the
        /// loop. An exception outside that block, such as from the credential lookup or
        /// UpdateDiscover, ends it.
        /// </summary>
        public void ScanMachines(List<EntDiscover> machines)
        {
            foreach (EntDiscover machine in machines)
            {
                ScanMachine(machine);
            }
        }

        /// <summary>
        /// A machine that can't be reached or refuses the credential gets the error as its status.
        /// </summary>
        public void ScanMachine(EntDiscover machine)
        {
            ConnectionOptions options = new ConnectionOptions();
            EntCredential credential = new CredentialDB().GetCredential(machine.CredentialID);
            // With no credential found, the options keep no user name, so WMI connects as the
            // identity of the running process.
            if (credential != null)
            {
                options.Username = credential.Username;
                // The stored password is encrypted and is decrypted here with CredentialKey, just
                // before it goes into the options.
                options.Password = CryptHelper.Decrypt(credential.Password, CryptHelper.CredentialKey);
            }
            // For a machine named PC01 this gives the path \\PC01\root\cimv2.
            ManagementScope scope = new ManagementScope(@"\\" + machine.MachineName + @"\root\cimv2", options);

            try
            {
                OnStatus(machine, ResourceFormatter.CONTROLLER_STATUS_MESSAGE_WMICOLLECT());
                // Connect throws for an unreachable host or a refused credential. It runs before
                // InsertScan, so such a machine gets no scan row and its status becomes the
                // exception text.
                scope.Connect();
                OnStatus(machine, ResourceFormatter.CONTROLLER_STATUS_MESSAGE_MACHFOUND());
                int scanID = new ScanDb().InsertScan(new EntScan { MachineID = machine.MachineID, Date = DateTime.Now });

                // The collectors shown here log their own query errors and return what they read,
                // so such an error gives fewer rows, not a failed scan. An exception that does
                // reach this block stops the remaining collectors, keeps the rows already inserted
                // under scanID and marks the machine not discovered.
                Store(machine, scope, scanID, ResourceFormatter.CONTROLLER_STATUS_MESSAGE_COMPUTER(), Computer.GetComputerDetails);
                Store(machine, scope, scanID, ResourceFormatter.CONTROLLER_STATUS_MESSAGE_OS(), OS.GetOSDetails);
                Store(machine, scope, scanID, ResourceFormatter.CONTROLLER_STATUS_MESSAGE_BIOS(), Bios.GetBiosDetails);
                Store(machine, scope, scanID, ResourceFormatter.CONTROLLER_STATUS_MESSAGE_PROCESSOR(), Processor.GetProcessorDetails);
                Store(machine, scope, scanID, ResourceFormatter.CONTROLLER_STATUS_MESSAGE_MEMORY(), Memory.GetMemoryDetails);
                Store(machine, scope, scanID, ResourceFormatter.CONTROLLER_STATUS_MESSAGE_LOGDRIVE(), LogicalDisk.GetLogicalDriveDetails);
                Store(machine, scope, scanID, ResourceFormatter.CONTROLLER_STATUS_MESSAGE_MONITOR(), Monitor.GetMonitorDetails);
                Store(machine, scope, scanID, ResourceFormatter.CONTROLLER_STATUS_MESSAGE_MULTIMEDIA(), Multimedia.GetMultimediaDetails);
                Store(machine, scope, scanID, ResourceFormatter.CONTROLLER_STATUS_MESSAGE_NETWORKADAPTER(), NetworkAdapter.GetNetworkAdapterDetails);
                Store(machine, scope, scanID, ResourceFormatter.CONTROLLER_STATUS_MESSAGE_PRINTER(), Printer.GetPrinterDetails);
                Store(machine, scope, scanID, ResourceFormatter.CONTROLLER_STATUS_MESSAGE_SHARE(), Share.GetShareDetails);
                Store(machine, scope, scanID, ResourceFormatter.CONTROLLER_STATUS_MESSAGE_STARTUP(), StartUp.GetStartUpDetails);
                Store(machine, scope, scanID, ResourceFormatter.CONTROLLER_STATUS_MESSAGE_HOTFIX(), Hotfix.GetHotfixDetails);
                Store(machine, scope, scanID, ResourceFormatter.CONTROLLER_STATUS_MESSAGE_PROCESS(), Processes.GetProcessesDetails);
                Store(machine, scope, scanID, ResourceFormatter.CONTROLLER_STATUS_MESSAGE_IPROUTES(), IPRoutes.GetIPRoutesDetails);
                Store(machine, scope, scanID, ResourceFormatter.CONTROLLER_STATUS_MESSAGE_SOFTWARE(), Softwares.GetSoftwareDetails);
                Store(machine, scope, scanID, ResourceFormatter.CONTROLLER_STATUS_MESSAGE_ENVVARS(), EnvironmentVars.GetEnvironmentVarsDetails);

                // Reached only when every collector and insert returned without an exception.
                machine.Discovered = true;
                machine.StatusMessage = ResourceFormatter.CONTROLLER_STATUS_MESSAGE_SCANCOMPLETE();
            }
            catch (Exception ex)
            {
                _logger.Error("Scan of machine " + machine.MachineName + " failed: " + ex.Message);
                machine.Discovered = false;
                machine.StatusMessage = ex.Message;
            }
            // Sent for both outcomes, carrying either the scan-complete text or the error message.
            OnStatus(machine, machine.StatusMessage);

            new DiscoverDb().UpdateDiscover(machine);
            machine.LastChecked = DateTime.Now;
            if (MachineScanned != null)
            {
                MachineScanned(this, new MachineDetailsArgs
                {
                    MachineName = machine.MachineName,
                    IPAddress = machine.IPAddr,
                    DomainName = machine.DomainName,
                    CredentialID = machine.CredentialID,
                    StatusMessage = machine.StatusMessage,
                    LastChecked = machine.LastChecked,
                    Discovered = machine.Discovered
                });
            }
        }

        /// <summary>
        /// Announces the stage, runs one collector against the open scope and inserts each returned
        /// entity after stamping it with scanID; the IEntity constraint is what provides ScanID. An
        /// empty list inserts nothing, and an insert failure propagates to ScanMachine.
        /// </summary>
        private void Store<T>(EntDiscover machine, ManagementScope scope, int scanID, string message, Func<ManagementScope, List<T>> collector) where T : IEntity
        {
            OnStatus(machine, message);
            EntityDb entityDb = new EntityDb();
            foreach (T item in collector(scope))
            {
                item.ScanID = scanID;
                entityDb.Insert(item);
            }
        }

        private void OnStatus(EntDiscover machine, string message)
        {
            if (StatusChanged != null)
            {
                // Every line is prefixed with the machine name, e.g. "PC01: " followed by the
                // message.
                StatusChanged(this, new DiscoveryDetailsArgs { Message = machine.MachineName + ": " + message });
            }
        }
    }
}
