/*
 * Tests the SQL Server Compact data layer. The first test builds a fresh database file in its own
 * folder and checks that rerunning the schema script keeps existing rows and leaves the other
 * tables empty. The remaining tests work against the shared database from TestEnvironment.Init.
 * They insert, read, update and delete discovered machines, scans and credentials, and each test
 * cleans up after itself.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using NetworkAssetManager.DataAccess;
using NetworkAssetManager.DataAcccess;
using NetworkAssetManager.Entity;
using NetworkAssetManager.General;
using Xunit;

namespace NetworkAssetManager.Tests
{
    public class DatabaseTests
    {
        public DatabaseTests() { TestEnvironment.Init(); }

        [Fact]
        public void SchemaScriptCreatesDatabaseAndRerunsOnExistingOne()
        {
            string folder = Path.Combine(TestEnvironment.Folder, "schema");
            Directory.CreateDirectory(folder);
            // |DataDirectory| in a connection string resolves from this AppDomain value, so the
            // database file is created in the schema folder; the finally block points it back at
            // the shared folder for the other tests.
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
            try
            {
                CreateDatabase.VerifyDatabaseExists();
                string file = Path.Combine(folder, "NetworkAssetManager.sdf");
                Assert.True(File.Exists(file));
                using (SqlCeConnection connection = new SqlCeConnection("Data Source=" + file))
                {
                    connection.Open();
                    SqlCeCommand insert = connection.CreateCommand();
                    insert.CommandText = "INSERT INTO Scan (MachineID, ScanDate) VALUES (?, ?)";
                    insert.Parameters.Add(new SqlCeParameter("MachineID", 7));
                    insert.Parameters.Add(new SqlCeParameter("ScanDate", DateTime.Now));
                    insert.ExecuteNonQuery();

                    // This second run on an existing database holds a row, and the row must
                    // survive: the count below stays at 1.
                    CreateDatabase.VerifyDatabaseExists();

                    SqlCeCommand count = connection.CreateCommand();
                    count.CommandText = "SELECT COUNT(*) FROM Scan";
                    Assert.Equal(1L, Convert.ToInt64(count.ExecuteScalar()));
                    foreach (string table in new[] { "Credential", "Discover", "Processor", "Softwares", "EnvironmentVars", "Hotfixes", "LogicalDrive" })
                    {
                        count.CommandText = "SELECT COUNT(*) FROM [" + table + "]";
                        Assert.Equal(0L, Convert.ToInt64(count.ExecuteScalar()));
                    }
                }
            }
            finally
            {
                AppDomain.CurrentDomain.SetData("DataDirectory", TestEnvironment.Folder);
            }
        }

        [Fact]
        public void DiscoverRoundTrip()
        {
            DiscoverDb discoverDb = new DiscoverDb();
            Assert.Equal(DBCode.Ok, discoverDb.InsertDiscover(new EntDiscover { MachineName = "DB-PC", IPAddr = "host.example", DomainName = "CORP", CredentialID = 3 }));
            EntDiscover machine = discoverDb.GetDiscover("DB-PC").Single();
            Assert.Equal("host.example", machine.IPAddr);
            Assert.Equal("CORP", machine.DomainName);
            Assert.Equal(3, machine.CredentialID);
            // Passing null is expected to list every machine, not filter by name.
            Assert.Contains(discoverDb.GetDiscover(null), m => m.MachineName == "DB-PC");

            machine.StatusMessage = "Scan complete";
            machine.Discovered = true;
            machine.CredentialID = 9;
            Assert.Equal(DBCode.Ok, discoverDb.UpdateDiscover(machine));
            DateTime checkedAt = new DateTime(2020, 5, 6, 7, 8, 9);
            Assert.Equal(DBCode.Ok, discoverDb.UpdateLastScan(machine.MachineID, checkedAt));
            EntDiscover updated = discoverDb.GetMachineDetails("DB-PC");
            Assert.True(updated.Discovered);
            Assert.Equal("Scan complete", updated.StatusMessage);
            // The credential was changed to 9, yet the test expects 3 back, so UpdateDiscover is
            // expected to leave the credential column alone.
            Assert.Equal(3, updated.CredentialID);
            Assert.Equal(checkedAt, updated.LastChecked);

            Assert.Equal(DBCode.Ok, discoverDb.DeleteDiscover("DB-PC"));
            Assert.Null(discoverDb.GetMachineDetails("DB-PC"));
        }

        [Fact]
        public void ScanRoundTripFindsLatestAndEarlierScans()
        {
            ScanDb scanDb = new ScanDb();
            int first = scanDb.InsertScan(new EntScan { MachineID = 4242 });
            // The pause gives the two scans distinct dates, so the latest scan and the
            // date-bounded lookup can tell them apart.
            System.Threading.Thread.Sleep(20);
            int second = scanDb.InsertScan(new EntScan { MachineID = 4242 });
            Assert.True(first > 0 && second > first);

            List<EntScan> scans = scanDb.GetScanDetails(4242);
            Assert.Equal(new[] { first, second }, scans.Select(s => s.ScanID).OrderBy(i => i));
            Assert.Equal(second, scanDb.GetLatestScanDetails(4242).ScanID);
            EntScan earlier = scans.Single(s => s.ScanID == first);
            // With the first scan's own date as the bound, the first scan comes back, so a scan
            // dated exactly at the bound counts.
            Assert.Equal(first, scanDb.GetLatestScanDetails(4242, earlier.Date).ScanID);
            Assert.Contains(scanDb.GetScans(), s => s.ScanID == second);

            scanDb.DeleteScans(4242);
            Assert.Empty(scanDb.GetScanDetails(4242));
            Assert.Null(scanDb.GetLatestScanDetails(4242));
        }

        [Fact]
        public void CredentialsFollowTheirOperationAndKeepThePasswordEncrypted()
        {
            CredentialDB credentialDb = new CredentialDB();
            // The password is encrypted before it is stored, so the row must not hold the plain
            // text, yet it must decrypt back to it.
            string secret = CryptHelper.Encrypt("p@ss", CryptHelper.CredentialKey);
            // Each entry's Operation picks the action, so one list can mix inserts, updates and
            // deletes.
            credentialDb.UpdateCredentials(new List<EntCredential> { new EntCredential { CredentialName = "cred-test", Username = "admin", Password = secret, Operation = DBOperations.Insert } });
            EntCredential stored = credentialDb.GetAllCredentials().Single(c => c.CredentialName == "cred-test");
            Assert.NotEqual("p@ss", stored.Password);
            Assert.Equal("p@ss", CryptHelper.Decrypt(credentialDb.GetCredential(stored.CredentialID).Password, CryptHelper.CredentialKey));

            stored.Username = "root";
            stored.Operation = DBOperations.Update;
            credentialDb.UpdateCredentials(new List<EntCredential> { stored });
            Assert.Equal("root", credentialDb.GetCredential(stored.CredentialID).Username);

            stored.Operation = DBOperations.Delete;
            credentialDb.UpdateCredentials(new List<EntCredential> { stored });
            Assert.Null(credentialDb.GetCredential(stored.CredentialID));
        }

        [Fact]
        public void CredentialWithoutANameDoesNotHideTheOthers()
        {
            CredentialDB credentialDb = new CredentialDB();
            // The nameless entry comes first and neither entry sets Operation; the named entry
            // after it must still be saved and listed.
            Assert.Equal(DBCode.Ok, credentialDb.UpdateCredentials(new List<EntCredential> { new EntCredential { CredentialName = null, Username = "nameless" }, new EntCredential { CredentialName = "cred-after", Username = "admin" } }));
            Assert.Contains(credentialDb.GetAllCredentials(), c => c.CredentialName == "cred-after");
        }
    }
}
