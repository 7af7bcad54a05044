/*
 * Scans machines described by WMI files, renders reports from MainUI.WriteReportData through
 * ReportForm or ctReportViewer with the copied Report.xsl, and inspects the HTML held by the
 * WebBrowser control. ShowReport pumps the message loop until a table appears or 10 seconds pass,
 * because the form's browser fills its document only while messages are processed. The tests check
 * that the OS report lists every scanned machine, and that the low-disk report keeps drives by
 * their free-space share.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NetworkAssetManager.Forms;
using NetworkAssetManager.General;
using NetworkAssetManager.WMI;
using Xunit;

namespace NetworkAssetManager.Tests
{
    public class ReportTests
    {
        public ReportTests() { TestEnvironment.Init(); }

        static string Drive(string name, string size, string free)
        {
            // Size and free space are passed as uint64 text, so the report can compute the free
            // percentage from them.
            return TestEnvironment.Instance("Win32_LogicalDisk", "Name", "string", name, "Size", "uint64", size, "FreeSpace", "uint64", free);
        }

        /// <summary>
        /// Shows the report the way the Reports menu does and reads back what the browser holds.
        /// </summary>
        static string ShowReport(MainUI mainUI, ReportsType report)
        {
            using (ReportForm form = new ReportForm(report.ToString(), mainUI.WriteReportData(report), System.IO.Path.Combine(TestEnvironment.Folder, "Reports", "Report.xsl")))
            {
                form.Show();
                WebBrowser browser = (WebBrowser)form.Controls.Find("axBrowser", true)[0];
                DateTime until = DateTime.Now.AddSeconds(10);
                // The match on the opening table tag is case-insensitive; on timeout the text is
                // returned as it stands and the caller's assertions fail.
                while (browser.DocumentText.IndexOf("<table", StringComparison.OrdinalIgnoreCase) < 0 && DateTime.Now < until)
                {
                    Application.DoEvents();
                }
                return browser.DocumentText;
            }
        }

        [Fact]
        public void ReportsShowEveryScannedMachine()
        {
            // Free shares are C: 50/1000 = 5% and D: 600/1000 = 60%; on the next line E: 100/1000
            // = 10% and F: 90/1000 = 9%. Per the assertions, F at 9% is listed while E at exactly
            // 10% is not.
            TestEnvironment.WriteMachine("REPORT-A", TestEnvironment.Instance("Win32_OperatingSystem", "Caption", "string", "Windows Alpha") + Drive("C:", "1000", "50") + Drive("D:", "1000", "600"));
            TestEnvironment.WriteMachine("REPORT-B", TestEnvironment.Instance("Win32_OperatingSystem", "Caption", "string", "Windows Beta") + Drive("E:", "1000", "100") + Drive("F:", "1000", "90"));
            new WMIController().ScanMachines(new[] { TestEnvironment.AddMachine("REPORT-A"), TestEnvironment.AddMachine("REPORT-B") }.ToList());

            using (MainUI mainUI = new MainUI())
            {
                string osReport = ShowReport(mainUI, ReportsType.OSInstall);
                Assert.Contains("<td>REPORT-A</td><td>Windows Alpha</td>", osReport);
                Assert.Contains("<td>REPORT-B</td><td>Windows Beta</td>", osReport);

                string lowDisk = ShowReport(mainUI, ReportsType.LowDiskPercent);
                Assert.Contains("<td>C:</td>", lowDisk);
                Assert.Contains("<td>F:</td>", lowDisk);
                Assert.DoesNotContain("<td>D:</td>", lowDisk);
                Assert.DoesNotContain("<td>E:</td>", lowDisk);
            }
        }

        [Fact]
        public void ReportShowsBeforeTheViewerHasLoaded()
        {
            using (MainUI mainUI = new MainUI())
            using (ctReportViewer viewer = new ctReportViewer())
            {
                viewer.XSLPath = System.IO.Path.Combine(TestEnvironment.Folder, "Reports", "Report.xsl");
                // The viewer is never shown, and no messages are pumped before the next line, so
                // GenerateReport must fill the browser's document straight away and return true.
                Assert.True(viewer.GenerateReport(mainUI.WriteReportData(ReportsType.OSInstall)));
                Assert.Contains("<table", ((WebBrowser)viewer.Controls.Find("axBrowser", true)[0]).DocumentText, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
