/*
 * Starts built executables as separate Mono processes, and drives the debug-output reader inside
 * this process. The language test runs the test assembly's own Main, which prints two UI texts for
 * the culture given as its argument. The start test points HOME and XDG_DATA_HOME at a fresh
 * temporary folder and polls until the app has made its database and log and written a language
 * back. The debug tests attach to CDebugHelper, write through the example program's
 * WriteDebugString, and check delivery order, writer process id, and that writing goes on with no
 * handler attached.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DebugHelper;
using Xunit;

namespace NetworkAssetManager.Tests
{
    public class ProcessTests
    {
        /// <summary>
        /// Starts an exe of the test folder under Mono, as its users start it.
        /// </summary>
        static Process Start(string exe, string arguments, Dictionary<string, string> environment)
        {
            // The exe path is quoted so a base folder containing spaces stays one argument; the
            // remaining arguments follow unquoted.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + "\" " + arguments);
            // UseShellExecute must be false for standard output to be redirected and for the
            // EnvironmentVariables set below to reach the child.
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            foreach (KeyValuePair<string, string> variable in environment)
            {
                // Entries replace inherited variables of the same name; an empty dictionary leaves
                // the child with this process's environment.
                start.EnvironmentVariables[variable.Key] = variable.Value;
            }
            return Process.Start(start);
        }

        /// <summary>
        /// Each culture runs in a new process because ResourceFormatter picks its pack once per
        /// process; fr-FR is expected to get the English texts.
        /// </summary>
        [Theory]
        [InlineData("de-DE", "Netzwerk-Inventarverwaltung|Hostname:")]
        [InlineData("en-US", "Network Asset Manager|Host name:")]
        [InlineData("fr-FR", "Network Asset Manager|Host name:")]
        public void WindowTextsComeFromTheLanguagePack(string culture, string expected)
        {
            using (Process process = Start("NetworkAssetManager.Tests.exe", culture, new Dictionary<string, string>()))
            {
                // ReadToEnd only returns once the child closes its output, so this also waits for
                // the probe to exit.
                Assert.Equal(expected, process.StandardOutput.ReadToEnd());
            }
        }

        [Fact]
        public void StartMakesThePerUserFolderAndRepairsItsSettings()
        {
            string home = Path.Combine(Path.GetTempPath(), "nam-home-" + Guid.NewGuid().ToString("N"));
            string appFolder = Path.Combine(home, ".local", "share", "altelix", "NetworkAssetManager");
            Directory.CreateDirectory(appFolder);
            // The copied settings have Language emptied, so the test can tell that the app wrote
            // en-US back.
            File.WriteAllText(Path.Combine(appFolder, "NAMSettings.config"), File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NAMSettings.config")).Replace("Language=\"en-US\"", "Language=\"\""));
            Dictionary<string, string> environment = new Dictionary<string, string> { { "HOME", home }, { "XDG_DATA_HOME", Path.Combine(home, ".local", "share") }, { "MONO_IOMAP", "all" } };

            string database = Path.Combine(appFolder, "NetworkAssetManager.sdf");
            string log = Path.Combine(appFolder, "NetworkAssetManager.log");
            using (Process process = Start("NetworkAssetManager.exe", "", environment))
            {
                DateTime until = DateTime.Now.AddSeconds(60);
                // The wait ends when the database, the log and the text en-US in the settings are
                // all present, after 60 seconds, or if the app exits on its own.
                while (!(File.Exists(database) && File.Exists(log) && File.ReadAllText(Path.Combine(appFolder, "NAMSettings.config")).Contains("en-US")) && DateTime.Now < until && !process.HasExited)
                {
                    Thread.Sleep(200);
                }
                // A further 500 ms pass before the process is killed; the assertions below read
                // the files only after that.
                Thread.Sleep(500);
                if (!process.HasExited) process.Kill();
            }
            Assert.True(File.Exists(database));
            Assert.True(File.Exists(Path.Combine(appFolder, "Reports", "Report.xsl")));
            Assert.Contains("Creating the database", File.ReadAllText(log));
            Assert.Contains("Language=\"en-US\"", File.ReadAllText(Path.Combine(appFolder, "NAMSettings.config")));
        }

        [Fact]
        public void DebugOutputArrivesInOrderWithTheWritersProcessId()
        {
            List<DebugDataEventArgs> received = new List<DebugDataEventArgs>();
            // Events are added under a lock because the handler may run on the reader's thread.
            DebugDataEventHandler handler = e => { lock (received) received.Add(e); };
            CDebugHelper.DbgHandler += handler;
            CDebugHelper helper = new CDebugHelper();
            string error;
            Assert.True(helper.Initialize(out error), error);
            try
            {
                helper.StartReading();
                DebugHelper.Example.Program.WriteDebugString("first message");
                // The text after the carriage return is expected to be dropped, so the second
                // event's Data is just second message.
                DebugHelper.Example.Program.WriteDebugString("second message\rcut off");
                DateTime until = DateTime.Now.AddSeconds(10);
                while (received.Count < 2 && DateTime.Now < until) Thread.Sleep(20);
                helper.StopReading();
            }
            finally
            {
                helper.DeInitialize();
                // The handler is static on CDebugHelper, so it is detached in finally to keep
                // later tests from adding to this list.
                CDebugHelper.DbgHandler -= handler;
            }
            Assert.Equal(new[] { "first message", "second message" }, received.ConvertAll(e => e.Data));
            // Both messages were written by this test process, so each event's ApplicationID must
            // equal its process id.
            Assert.All(received, e => Assert.Equal((uint)Process.GetCurrentProcess().Id, e.ApplicationID));
        }

        [Fact]
        public void DebugReaderGoesOnWhenNoHandlerIsAttached()
        {
            CDebugHelper helper = new CDebugHelper();
            string error;
            Assert.True(helper.Initialize(out error), error);
            try
            {
                helper.StartReading();
                // The second message can only be written once the reader has released the buffer
                // after the first.
                Thread writer = new Thread(() => { DebugHelper.Example.Program.WriteDebugString("first message"); DebugHelper.Example.Program.WriteDebugString("second message"); });
                writer.IsBackground = true;
                writer.Start();
                // Join gives up after 10 seconds; a writer still blocked on the second message
                // then fails the assertion.
                Assert.True(writer.Join(10000));
                helper.StopReading();
            }
            finally
            {
                helper.DeInitialize();
            }
        }
    }
}
