using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Configuration;
using NetworkAssetManager.General;
using System.IO;

namespace NetworkAssetManager
{
    static class Program
    {
        // NAM application path for storing temporary data, COF file, log files & SDF file.
        public static string newAppPath = string.Empty;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Globalization.CultureInfo oCultureInfo = null;
            NAMConfig oConfigSetting = null;
            // APPBASE is the install folder. The files copied below are read from there.
            string strPath = AppDomain.CurrentDomain.GetData("APPBASE").ToString();

            // Set NAM application path for storing temporary data, COF file, log files & SDF file.
            newAppPath = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "altelix" + Path.DirectorySeparatorChar + "NetworkAssetManager");

            // Create the new directory
            if (!Directory.Exists(newAppPath))
            {
                Directory.CreateDirectory(newAppPath);
            }

            // Each copy runs only when the target is missing, so data the user has already changed
            // is never overwritten on later runs.
            CopyDatabaseFile(strPath, newAppPath);
            CopyConfigFile(strPath, newAppPath);
            CopyReportsDir(strPath, newAppPath);

            // Load config file
            ExeConfigurationFileMap configFile = new ExeConfigurationFileMap();
            // The settings are read from the per-user copy and not from the install folder.
            configFile.ExeConfigFilename = newAppPath + "\\NAMSettings.config";
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);
            oConfigSetting = config.GetSection("NAMSettings") as NAMConfig;

            // If the Config file is damaged, give it as default en-US
            if (oConfigSetting == null || oConfigSetting.Language == null || oConfigSetting.Language == "")
            {
                // The defaults are written back to the file, so later runs read the repaired
                // section.
                // A section that is there is repaired in place: Mono's Sections.Remove keeps the
                // declaration, so adding the section again would fail there.
                NAMConfig oNewSetting = oConfigSetting ?? new NAMConfig();
                oNewSetting.Language = "en-US";
                oNewSetting.DiskUsagePercentage = "10";
                if (oConfigSetting == null)
                {
                    config.Sections.Remove("NAMSettings");
                    config.Sections.Add("NAMSettings", oNewSetting);
                }
                config.Save();
                oNewSetting = null;
                oConfigSetting = config.GetSection("NAMSettings") as NAMConfig;
            }

            // The culture must be set before any form is built so that forms load resources and
            // formats for that language.
            oCultureInfo = new System.Globalization.CultureInfo(oConfigSetting.Language);
            System.Threading.Thread.CurrentThread.CurrentCulture = oCultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = oCultureInfo;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Set up NAM loggers for logging event and errors
            log4net.Config.XmlConfigurator.Configure();

            Application.Run(new NetworkAssetManager.Forms.MainUI());
        }

        // Copy the database file
        private static void CopyDatabaseFile(string oldAppPath, string newAppPath)
        {
            string sourceDBFile = "NetworkAssetManager.sdf";
            string oldDBPath = Path.Combine(oldAppPath, sourceDBFile);
            string newDBPath = Path.Combine(newAppPath, sourceDBFile);

            if (File.Exists(oldDBPath) && !File.Exists(newDBPath))
            {
                File.Copy(oldDBPath, newDBPath);
            }
            // This must run before any database access: a connection string using |DataDirectory|
            // then resolves to the per-user folder.
            AppDomain.CurrentDomain.SetData("DataDirectory", newAppPath);
        }

        // Copy the configuration file
        private static void CopyConfigFile(string oldAppPath, string newAppPath)
        {
            string sourceNamConfigFile = "NAMSettings.config";
            string oldNamConfigPath = Path.Combine(oldAppPath, sourceNamConfigFile);
            string newNamConfigPath = Path.Combine(newAppPath, sourceNamConfigFile);

            // Copy the NAM config file
            if (File.Exists(oldNamConfigPath) && !File.Exists(newNamConfigPath))
            {
                File.Copy(oldNamConfigPath, newNamConfigPath);
            }
        }

        // Copy the Reports directory
        private static void CopyReportsDir(string oldAppPath, string newAppPath)
        {
            // Reports folder and file paths
            string sourceReportsFolder = "Reports";
            string sourceReportsFile = "reports.xml";
            string oldReportsDir = Path.Combine(oldAppPath, sourceReportsFolder);
            string newReportsDir = Path.Combine(newAppPath, sourceReportsFolder);

            // Copy the Reports folder
            if (Directory.Exists(oldReportsDir) && !Directory.Exists(newReportsDir))
                DirectoryCopy(oldReportsDir, newReportsDir, true);
            // reports.xml is placed inside the new Reports folder, even though its source is the
            // install root.
            if(File.Exists(oldAppPath + "\\" + sourceReportsFile) && !File.Exists(newReportsDir + "\\" + sourceReportsFile))
                File.Copy(oldAppPath + "\\" + sourceReportsFile, newReportsDir + "\\" + sourceReportsFile);

        }

        // To copy from Program Files to AppData
        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            // GetDirectories runs before the Exists check, so a missing source throws from this
            // line and not from the check below.
            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            // If the destination directory doesn't exist, create it.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                // overwrite is false, so a file that already exists at the target throws
                // IOException.
                file.CopyTo(temppath, false);
            } // for

            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                } // for
            }
        }
    }
}
