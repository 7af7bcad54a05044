/*
 * Scans machines described by XML files in the WMI folder through WMIController and checks what
 * gets stored. Scan adds the machine and, when given a password, creates a credential named after
 * it with the password encrypted under CryptHelper.CredentialKey. It maps that credential, scans
 * the machine as read back from the database, and rereads it so Discovered and StatusMessage show
 * the outcome. The sample test copies a full machine file and requires items for each listed
 * entity type. The failure test covers a machine without a file and one whose file demands other
 * credentials.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NAMString;
using NetworkAssetManager.DataAccess;
using NetworkAssetManager.DataAcccess;
using NetworkAssetManager.Entity;
using NetworkAssetManager.General;
using NetworkAssetManager.WMI;
using Xunit;

namespace NetworkAssetManager.Tests
{
    public class ScanTests
    {
        public ScanTests() { TestEnvironment.Init(); }

        static EntDiscover Scan(string name, string password)
        {
            EntDiscover machine = TestEnvironment.AddMachine(name);
            // A null password skips the credential step, so the machine is scanned with whatever
            // CredentialID AddMachine read back.
            if (password != null)
            {
                CredentialDB credentialDb = new CredentialDB();
                credentialDb.InsertCredential(new EntCredential { CredentialName = name, Username = "administrator", Password = CryptHelper.Encrypt(password, CryptHelper.CredentialKey) });
                // Single throws if two credentials share the name, so each machine name can be
                // scanned with a password only once per run in the shared database.
                machine.CredentialID = credentialDb.GetAllCredentials().Single(c => c.CredentialName == name).CredentialID;
                // Saving the CredentialID is what lets the scan below, which rereads the machine,
                // use this credential.
                new DiscoverDb().UpdateDiscover(new List<EntDiscover> { machine });
            }
            new WMIController().ScanMachines(new DiscoverDb().GetDiscover(name));
            return new DiscoverDb().GetMachineDetails(name);
        }

        [Fact]
        public void SampleMachineScanStoresEveryCollectorsItems()
        {
            // The path climbs five folders from the test output to the stubs folder; an existing
            // copy is overwritten.
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "System.Management", "machines", "SAMPLE-PC.xml"), Path.Combine(TestEnvironment.WmiFolder, "SAMPLE-PC.xml"), true);
            EntDiscover machine = Scan("SAMPLE-PC", "secret");

            Assert.True(machine.Discovered);
            Assert.Equal(ResourceFormatter.CONTROLLER_STATUS_MESSAGE_SCANCOMPLETE(), machine.StatusMessage);
            EntScan scan = new ScanDb().GetLatestScanDetails(machine.MachineID);
            Dictionary<EntityType, int> counts = new Dictionary<EntityType, int>();
            // Each of these 17 types must have at least one item from the sample scan.
            foreach (EntityType type in new[] { EntityType.Computer, EntityType.OS, EntityType.Bios, EntityType.Processor, EntityType.Memory, EntityType.LogicalDrive, EntityType.Monitor, EntityType.Multimedia, EntityType.NetworkAdapter, EntityType.Printer, EntityType.Share, EntityType.StartUp, EntityType.Hotfix, EntityType.Processes, EntityType.IPRoutes, EntityType.Softwares, EntityType.EnvironmentVar })
            {
                ArrayList items = new ArrayList();
                // GetEntity fills the list passed by ref with the scan's items of that type.
                new EntityDb().GetEntity(scan.ScanID, type, ref items);
                counts[type] = items.Count;
            }
            Assert.All(counts, c => Assert.True(c.Value > 0, c.Key + " has no items"));
            // The sample file is expected to produce exactly two logical drives and one startup
            // entry.
            Assert.Equal(2, counts[EntityType.LogicalDrive]);
            Assert.Equal(1, counts[EntityType.StartUp]);
        }

        [Fact]
        public void UnreachableAndRefusedMachinesGetTheErrorAsStatus()
        {
            EntDiscover unreachable = Scan("OFFLINE-PC", null);
            Assert.False(unreachable.Discovered);
            Assert.StartsWith("The RPC server is unavailable", unreachable.StatusMessage);

            // The root attributes name the user and password the machine accepts; the credential
            // stored below has the password wrong, so access is refused.
            TestEnvironment.WriteMachine("LOCKED-PC", TestEnvironment.Instance("Win32_BIOS", "Manufacturer", "string", "Acme"), "USER=\"administrator\" PASSWORD=\"right\"");
            EntDiscover refused = Scan("LOCKED-PC", "wrong");
            Assert.False(refused.Discovered);
            Assert.StartsWith("Access is denied", refused.StatusMessage);
            // A refused scan must leave no scan row for the machine.
            Assert.Null(new ScanDb().GetLatestScanDetails(refused.MachineID));
        }
    }
}
