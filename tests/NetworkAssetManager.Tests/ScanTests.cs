using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

        [Fact]
        public void SampleMachineScanStoresItems()
        {
            File.Copy("../../../../../stubs/System.Management/machines/SAMPLE-PC.xml", Path.Combine(TestEnvironment.WmiFolder, "SAMPLE-PC.xml"), true);
            DiscoverDb discoverDb = new DiscoverDb();
            discoverDb.InsertDiscover(new EntDiscover { MachineName = "SAMPLE-PC" });
            new CredentialDB().InsertCredential(new EntCredential { CredentialName = "admin", Username = "administrator", Password = CryptHelper.Encrypt("secret", CryptHelper.CredentialKey) });
            EntDiscover machine = discoverDb.GetMachineDetails("SAMPLE-PC");
            machine.CredentialID = new CredentialDB().GetAllCredentials().Last().CredentialID;
            discoverDb.UpdateDiscover(new List<EntDiscover> { machine });
            List<string> status = new List<string>();
            WMIController controller = new WMIController();
            controller.StatusChanged += (s, e) => status.Add(e.Message);
            controller.ScanMachine(discoverDb.GetMachineDetails("SAMPLE-PC"));
            EntDiscover after = discoverDb.GetMachineDetails("SAMPLE-PC");
            System.Console.WriteLine(string.Join("\n", status));
            Assert.True(after.Discovered, after.StatusMessage);
            EntScan scan = new ScanDb().GetLatestScanDetails(after.MachineID);
            foreach (EntityType t in System.Enum.GetValues(typeof(EntityType)))
            {
                ArrayList items = new ArrayList();
                new EntityDb().GetEntity(scan.ScanID, t, ref items);
                System.Console.WriteLine(t + " " + items.Count);
            }
        }
    }
}
