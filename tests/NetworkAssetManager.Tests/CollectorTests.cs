/*
 * Tests the WMI collectors and the WMIUtil helpers. A test that reads machine data first hands WMI
 * class instances for a machine name to TestEnvironment.WriteMachine, then queries a scope built
 * from that same name. One test also stores the collected entities through EntityDb and reads them
 * back by scan id. The other tests check WMIUtil's string, date and size conversions directly,
 * with no machine involved.
 */
using System;
using System.Collections;
using System.Linq;
using System.Management;
using NetworkAssetManager.DataAcccess;
using NetworkAssetManager.Entity;
using NetworkAssetManager.General;
using NetworkAssetManager.WMI;
using Xunit;

namespace NetworkAssetManager.Tests
{
    public class CollectorTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so Init runs before each one.
        /// </summary>
        public CollectorTests() { TestEnvironment.Init(); }

        static ManagementScope Scope(string machine)
        {
            // The path is \\NAME\root\cimv2, and NAME has to match the name given to WriteMachine
            // or the query finds nothing.
            return new ManagementScope(@"\\" + machine + @"\root\cimv2", new ConnectionOptions());
        }

        [Fact]
        public void CollectedItemsComeBackFromTheDatabaseWithTheirValues()
        {
            // Instance takes property triples of name, CIM type and value; Caption is padded with
            // spaces so that the trimmed "Windows 7" can be checked after the round trip.
            TestEnvironment.WriteMachine("COLLECT-PC",
                TestEnvironment.Instance("Win32_OperatingSystem", "Caption", "string", " Windows 7 ", "BuildNumber", "string", "7601", "LastBootUpTime", "datetime", "20240102030405.000000+000") +
                TestEnvironment.Instance("Win32_LogicalDisk", "Name", "string", "C:", "Size", "uint64", "1000", "FreeSpace", "uint64", "250") +
                TestEnvironment.Instance("Win32_Environment", "Name", "string", "Path", "SystemVariable", "boolean", "true", "VariableValue", "string", "C:\\bin"));
            EntityDb entityDb = new EntityDb();

            EntOS os = OS.GetOSDetails(Scope("COLLECT-PC")).Single();
            EntLogicalDrive drive = LogicalDisk.GetLogicalDriveDetails(Scope("COLLECT-PC")).Single();
            EntEnvironmentVars variable = EnvironmentVars.GetEnvironmentVarsDetails(Scope("COLLECT-PC")).Single();
            foreach (IEntity item in new IEntity[] { os, drive, variable })
            {
                // One shared scan id lets GetEntity fetch each of the three rows back by entity
                // type.
                item.ScanID = 777;
                Assert.Equal(DBCode.Ok, entityDb.Insert(item));
            }

            ArrayList items = new ArrayList();
            entityDb.GetEntity(777, EntityType.OS, ref items);
            EntOS storedOS = (EntOS)items.Cast<object>().Single();
            Assert.Equal("Windows 7", storedOS.Name);
            Assert.Equal("7601", storedOS.BuildNo);
            // No InstallDate was written for the machine, so the stored value falls back to
            // DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, storedOS.InstallDate);
            Assert.Equal(os.LastBootupTime, storedOS.LastBootupTime);

            items.Clear();
            entityDb.GetEntity(777, EntityType.LogicalDrive, ref items);
            EntLogicalDrive storedDrive = (EntLogicalDrive)items.Cast<object>().Single();
            Assert.Equal(1000d, storedDrive.Size_s);
            Assert.Equal(250d, storedDrive.FreeSpace_s);
            // 250 free out of a size of 1000 gives 25 percent.
            Assert.Equal(25, storedDrive.PercentageFreeSpace);

            items.Clear();
            entityDb.GetEntity(777, EntityType.EnvironmentVar, ref items);
            EntEnvironmentVars storedVariable = (EntEnvironmentVars)items.Cast<object>().Single();
            Assert.True(storedVariable.SystemVariable);
            Assert.Equal(@"C:\bin", storedVariable.VariableValue);
        }

        [Fact]
        public void UnknownMachineIsUnreachable()
        {
            // No instances were written for this machine, so the collector is expected to yield an
            // empty result rather than throw.
            Assert.Empty(Bios.GetBiosDetails(Scope("NO-SUCH-PC")));
        }

        [Fact]
        public void WmiUtilTrimsStrings()
        {
            Assert.Equal("Contoso", WMIUtil.ToString("  Contoso \t"));
            Assert.Equal("", WMIUtil.ToString(null));
        }

        [Fact]
        public void WmiUtilDateTimeHonoursTheGivenOffset()
        {
            DateTime utc = new DateTime(2007, 3, 22, 9, 46, 0, DateTimeKind.Utc);
            // The CIM offset +330 is in minutes, that is 5h30 ahead of UTC: 15:16 minus 5:30 is
            // 09:46 UTC, and the result is compared as local time.
            DateTime local = WMIUtil.ToDateTime("20070322151600.000000+330");
            Assert.Equal(utc.ToLocalTime(), local);
            // An unreadable offset leaves the time as written; .000123 seconds is 123
            // microseconds, which is 1230 ticks of 100 ns.
            Assert.Equal(new DateTime(2007, 3, 22, 15, 16, 0).AddTicks(1230), WMIUtil.ToDateTime("20070322151600.000123+***"));
            // Non-digit fields, month 00, or a full datetime passed to the short form all give
            // DateTime.MinValue instead of an exception.
            Assert.Equal(DateTime.MinValue, WMIUtil.ToDateTime("2007xx22151600.000000+000"));
            Assert.Equal(new DateTime(2010, 1, 15), WMIUtil.ToShortDateTime("20100115"));
            Assert.Equal(DateTime.MinValue, WMIUtil.ToShortDateTime("20100115000000.000000+000"));
            Assert.Equal(DateTime.MinValue, WMIUtil.ToDateTime("20070022151600.000000+000"));
            Assert.Equal(DateTime.MinValue, WMIUtil.ToShortDateTime("20100015"));
        }

        [Fact]
        public void ComputerStatesFollowTheWmiCodes()
        {
            TestEnvironment.WriteMachine("STATE-PC", TestEnvironment.Instance("Win32_ComputerSystem", "Name", "string", "STATE-PC", "PowerSupplyState", "uint16", "3", "ThermalState", "uint16", "4"));
            EntComputer computer = Computer.GetComputerDetails(Scope("STATE-PC")).Single();
            // The test expects code 3 to map to "Safe" for the power supply state and code 4 to
            // map to "Warning" for the thermal state.
            Assert.Equal("Safe", computer.PowerSupplyState);
            Assert.Equal("Warning", computer.ThermalState);
        }

        [Fact]
        public void WmiUtilSizeUnitsAndEdges()
        {
            // With Auto, exactly 1024 bytes already moves up to KBs, but exactly 1048576 stays at
            // "1024 KBs"; passing true switches to units of 1000, so 500000000000 becomes 500 GBs.
            Assert.Equal("1023 bytes", WMIUtil.ConvertSizetoString(1023, false, Units.Auto));
            Assert.Equal("1 KBs", WMIUtil.ConvertSizetoString(1024, false, Units.Auto));
            Assert.Equal("1024 KBs", WMIUtil.ConvertSizetoString(1048576, false, Units.Auto));
            Assert.Equal("1.5 MBs", WMIUtil.ConvertSizetoString(1572864, false, Units.Auto));
            Assert.Equal("2 GBs", WMIUtil.ConvertSizetoString(2147483648, false, Units.Auto));
            Assert.Equal("2 TBs", WMIUtil.ConvertSizetoString(2199023255552, false, Units.Auto));
            Assert.Equal("500 GBs", WMIUtil.ConvertSizetoString(500000000000, true, Units.Auto));
            Assert.Equal("2048 bytes", WMIUtil.ConvertSizetoString(2048, false, Units.B));
            Assert.Equal("2 KBs", WMIUtil.ConvertSizetoString(2048, false, Units.KB));
            Assert.Equal("3 MBs", WMIUtil.ConvertSizetoString(3145728, false, Units.MB));
            Assert.Equal("1 GBs", WMIUtil.ConvertSizetoString(1000000000, true, Units.GB));
        }

        [Fact]
        public void PrinterAttributesAndMissingProperties()
        {
            // The Attributes values are bit flags: 72 is Shared (8) plus Local (64), and 8197 is
            // Queued (1) plus Default (4) plus Published (8192). Names are listed from the lowest
            // bit up.
            TestEnvironment.WriteMachine("PRINT-PC",
                TestEnvironment.Instance("Win32_Printer", "Caption", "string", "Laser", "Attributes", "uint32", "72", "Availability", "uint16", "3", "AveragePagesPerMinute", "uint32", "20", "Local", "boolean", "true") +
                TestEnvironment.Instance("Win32_Printer", "Caption", "string", "Plotter", "Attributes", "uint32", "8197", "Availability", "uint16", "7"));
            EntPrinter[] printers = Printer.GetPrinterDetails(Scope("PRINT-PC")).ToArray();

            Assert.Equal("Shared,Local", printers[0].Attributes);
            Assert.Equal("Running Or Full Power", printers[0].Availability);
            Assert.Equal("20 pages per minute", printers[0].AveragePagesPerMinute);
            Assert.True(printers[0].Local);

            Assert.Equal("Queued,Default,Published", printers[1].Attributes);
            Assert.Equal("Power Off", printers[1].Availability);
            // The second printer omits AveragePagesPerMinute, Local and Location, so the test
            // expects an empty string, false and an empty string.
            Assert.Equal("", printers[1].AveragePagesPerMinute);
            Assert.False(printers[1].Local);
            Assert.Equal("", printers[1].Location);
        }
    }
}
