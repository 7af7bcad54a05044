/*
 * Exercises MainUI against the shared test database. Adding, credential mapping and deleting a
 * machine are checked both in the Discover table through DiscoverDb and in the form's lvMachines
 * list. Inventory is loaded for the latest scan and for an earlier dated one. Each test first
 * calls TestEnvironment.Init, so the per-run folder and database exist before any form or Db
 * object is created.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NetworkAssetManager.DataAccess;
using NetworkAssetManager.Entity;
using NetworkAssetManager.Forms;
using NetworkAssetManager.General;
using Xunit;

namespace NetworkAssetManager.Tests
{
    public class MainUITests
    {
        /// <summary>
        /// Init is empty, but touching it runs TestEnvironment's static constructor, which creates
        /// the folder and database before this test's first Db call.
        /// </summary>
        public MainUITests() { TestEnvironment.Init(); }

        static string[] ListedMachines(MainUI form)
        {
            // Find searches nested child controls by name; indexing [0] throws if the form has no
            // control called lvMachines.
            ListView list = (ListView)form.Controls.Find("lvMachines", true)[0];
            return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void AddMapAndDeleteChangeTheMachineList()
        {
            using (MainUI form = new MainUI())
            {
                DiscoverDb discoverDb = new DiscoverDb();
                Assert.False(form.AddMachine("  "));
                Assert.True(form.AddMachine("localhost"));
                EntDiscover added = discoverDb.GetMachineDetails("localhost");
                Assert.Equal("127.0.0.1", added.IPAddr);
                Assert.Contains("localhost", ListedMachines(form));

                // Mapping returns DBCode.Ok and must persist CredentialID 5, as the reread on the
                // next line shows.
                Assert.Equal(DBCode.Ok, form.MapCredential(new List<EntDiscover> { added }, 5));
                Assert.Equal(5, discoverDb.GetMachineDetails("localhost").CredentialID);

                // A scan row is inserted for the machine so the deletion below can be shown to
                // remove the machine's scans as well as its Discover row.
                int scanID = new ScanDb().InsertScan(new EntScan { MachineID = added.MachineID });
                form.DeleteMachines(new List<EntDiscover> { added });
                Assert.Null(discoverDb.GetMachineDetails("localhost"));
                Assert.Empty(new ScanDb().GetScanDetails(added.MachineID));
                Assert.DoesNotContain("localhost", ListedMachines(form));
            }
        }
    
        [Fact]
        public void InventoryShowsTheLatestOrAnEarlierScan()
        {
            EntDiscover machine = TestEnvironment.AddMachine("HISTORY-PC");
            TestEnvironment.WriteMachine("HISTORY-PC", TestEnvironment.Instance("Win32_BIOS", "SMBIOSBIOSVersion", "string", "1.0"));
            new WMI.WMIController().ScanMachine(machine);
            // The pause keeps the two scans' Date values apart, which the OrderBy on Date and the
            // dated GetLatestScanDetails lookup rely on.
            System.Threading.Thread.Sleep(20);
            TestEnvironment.WriteMachine("HISTORY-PC", TestEnvironment.Instance("Win32_BIOS", "SMBIOSBIOSVersion", "string", "2.0"));
            new WMI.WMIController().ScanMachine(machine);

            ScanDb scanDb = new ScanDb();
            EntScan earlier = scanDb.GetScanDetails(machine.MachineID).OrderBy(s => s.Date).First();
            using (MainUI form = new MainUI())
            {
                EntBios latestBios = (EntBios)form.LoadInventory(scanDb.GetLatestScanDetails(machine.MachineID))[EntityType.Bios][0];
                // Passing the earlier scan's Date must return that scan, whose BIOS still reads
                // 1.0, rather than the newest one.
                EntBios earlierBios = (EntBios)form.LoadInventory(scanDb.GetLatestScanDetails(machine.MachineID, earlier.Date))[EntityType.Bios][0];
                Assert.Equal("2.0", latestBios.Version);
                Assert.Equal("1.0", earlierBios.Version);
                // A null scan must yield an empty result instead of throwing.
                Assert.Empty(form.LoadInventory(null));
            }
        }
    }
}
