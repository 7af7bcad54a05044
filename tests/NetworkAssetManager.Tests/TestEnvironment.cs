using System;
using System.IO;
using NetworkAssetManager.DataAccess;
using NetworkAssetManager.DataAcccess;
using NetworkAssetManager.Entity;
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
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NAMSettings.config"), Path.Combine(Folder, "NAMSettings.config"));
            Directory.CreateDirectory(Path.Combine(Folder, "Reports"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports", "Report.xsl"), Path.Combine(Folder, "Reports", "Report.xsl"));
            CreateDatabase.VerifyDatabaseExists();
        }

        public static void Init() { }

        /// <summary>
        /// A WMI instance in CIM-XML: each pair is a property name and its typed value.
        /// </summary>
        public static string Instance(string className, params string[] properties)
        {
            string xml = "<INSTANCE CLASSNAME=\"" + className + "\">";
            for (int i = 0; i < properties.Length; i += 3)
            {
                xml += "<PROPERTY NAME=\"" + properties[i] + "\" TYPE=\"" + properties[i + 1] + "\"><VALUE>" + properties[i + 2] + "</VALUE></PROPERTY>";
            }
            return xml + "</INSTANCE>";
        }

        /// <summary>
        /// Adds the machine to Discover and returns it as the list reads it back.
        /// </summary>
        public static EntDiscover AddMachine(string name)
        {
            DiscoverDb discoverDb = new DiscoverDb();
            discoverDb.InsertDiscover(new EntDiscover { MachineName = name });
            return discoverDb.GetMachineDetails(name);
        }

        /// <summary>
        /// Writes a machine file for the WMI stand-in: INSTANCE elements inside a CIM root.
        /// </summary>
        public static void WriteMachine(string name, string instances, string rootAttributes = "")
        {
            File.WriteAllText(Path.Combine(WmiFolder, name + ".xml"), "<CIM " + rootAttributes + "><DECLARATION>" + instances + "</DECLARATION></CIM>");
        }
    }
}
