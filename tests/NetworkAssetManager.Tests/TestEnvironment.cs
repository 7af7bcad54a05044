using System;
using System.IO;
using NetworkAssetManager.DataAcccess;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NetworkAssetManager.Tests
{
    /// <summary>
    /// One per-user folder, database and WMI machine folder for the whole test run, set up as
    /// Program.Main sets them up.
    /// </summary>
    static class TestEnvironment
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "nam-tests-" + Guid.NewGuid().ToString("N"));
        public static readonly string WmiFolder = Path.Combine(Folder, "wmi");

        static TestEnvironment()
        {
            Directory.CreateDirectory(WmiFolder);
            Environment.SetEnvironmentVariable("WMI_STUB_DIR", WmiFolder);
            AppDomain.CurrentDomain.SetData("DataDirectory", Folder);
            Program.newAppPath = Folder;
            CreateDatabase.VerifyDatabaseExists();
        }

        public static void Init() { }

        /// <summary>
        /// Writes a machine file for the WMI stand-in: INSTANCE elements inside a CIM root.
        /// </summary>
        public static void WriteMachine(string name, string instances, string rootAttributes = "")
        {
            File.WriteAllText(Path.Combine(WmiFolder, name + ".xml"), "<CIM " + rootAttributes + "><DECLARATION>" + instances + "</DECLARATION></CIM>");
        }
    }
}
