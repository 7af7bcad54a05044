/*
 * Queries Win32_LogicalDisk over a given management scope and turns each returned disk into an
 * EntLogicalDrive. GetLogicalDriveDetails runs the query and passes each object to FillDetails.
 * FillDetails reads every property in its own try block, so an unreadable value falls back to an
 * empty string or zero instead of dropping the drive. A failure during the query itself is logged,
 * and the drives filled so far are still returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using NetworkAssetManager.Entity;
using log4net;

namespace NetworkAssetManager.WMI {
    /// <summary>
    /// This class is used to collect logical drive information
    /// </summary>
    class LogicalDisk {
        /// <summary>
        /// Logger object
        /// </summary>
        static ILog _logger = LogManager.GetLogger(typeof(LogicalDisk));

        /// <summary>
        /// Fills the details of the logical drive from the management object collection
        /// provided
        /// </summary>
        /// <param name="obj">Queried management object</param>
        /// <returns>Entity populated with details</returns>
        static EntLogicalDrive FillDetails(ManagementBaseObject obj) {
            #region Local Variables
            // size and freespace hold the raw byte counts so the percentage can be computed after
            // both properties are read. Each stays 0 if its read fails.
            double usage = 0;
            double size = 0;
            double freespace = 0;
            EntLogicalDrive entLogicalDrive = new EntLogicalDrive();
            #endregion

            #region Description
            try { entLogicalDrive.Description = WMIUtil.ToString(obj["Description"]); } catch (Exception) { entLogicalDrive.Description = ""; }
            #endregion

            #region File System
            try { entLogicalDrive.FileSystem = WMIUtil.ToString(obj["FileSystem"]); } catch (Exception) { entLogicalDrive.FileSystem = ""; }
            #endregion

            #region Free Space
            // The unboxing cast throws when the value is null or not a UInt64, and the catch then
            // stores 0. freespace is assigned in the same expression, so it also stays 0.
            try { entLogicalDrive.FreeSpace_s = freespace = (UInt64)obj["FreeSpace"]; } catch (Exception) { entLogicalDrive.FreeSpace_s = 0; }
            #endregion

            #region Name
            try { entLogicalDrive.Name = WMIUtil.ToString(obj["Name"]); } catch (Exception) { entLogicalDrive.Name = ""; }
            #endregion

            #region Serial Number
            try { entLogicalDrive.SerialNumber = WMIUtil.ToString(obj["VolumeSerialNumber"]); } catch (Exception) { entLogicalDrive.SerialNumber = ""; }
            #endregion

            #region Size
            try { entLogicalDrive.Size_s = size = (UInt64)obj["Size"]; } catch (Exception) { entLogicalDrive.Size_s = 0; }
            #endregion

            #region Volume Label
            try { entLogicalDrive.VolumeLabel = WMIUtil.ToString(obj["VolumeName"]); } catch (Exception) { entLogicalDrive.VolumeLabel = ""; }
            #endregion

            #region Percentage Free Space
            // Example: 25 GB free of 100 GB gives (25 / 100) * 100 = 25. The division is done in
            // double, so there is no integer truncation, and Convert.ToInt32 rounds to the nearest
            // integer, turning 33.6 into 34.
            try { if (size > 0) { usage = ((freespace / size) * 100); } else { usage = ((freespace / 1) * 100); } entLogicalDrive.PercentageFreeSpace = Convert.ToInt32(usage); } catch (Exception) { entLogicalDrive.PercentageFreeSpace = 0; }
            #endregion

            return entLogicalDrive;
        }

        /// <summary>
        /// Execute the WMI query to get the logical drive details
        /// <para>Fills and returns with the returned values</para>
        /// </summary>
        /// <param name="scope">Management scope
        /// <para>This parameter defines the machine to connect to and the credentials to use</para></param>
        /// <returns>List of populated entities</returns>
        public static List<EntLogicalDrive> GetLogicalDriveDetails(ManagementScope scope) {
            #region Local Variables
            _logger.Info("Collecting logical drive details for machine " + scope.Path.Server);
            ObjectQuery objQuery = null;
            ManagementObjectSearcher objSearcher = null;
            ManagementObjectCollection logicalDisks = null;
            List<EntLogicalDrive> lstLogicalDrives = new List<EntLogicalDrive>();
            #endregion

            #region Query WMI
            try {
                objQuery = new ObjectQuery("Select * from Win32_LogicalDisk");
                objSearcher = new ManagementObjectSearcher(scope, objQuery);
                logicalDisks = objSearcher.Get();
                // Preallocates the list to the number of returned disks.
                lstLogicalDrives.Capacity = logicalDisks.Count;

                foreach (ManagementBaseObject logicaldisk in logicalDisks) {
                    lstLogicalDrives.Add(FillDetails(logicaldisk));
                    // Each object is disposed as soon as FillDetails has copied its values into
                    // the entity.
                    logicaldisk.Dispose();
                }
            } catch (System.Exception ex) {
                // Only the message is logged and nothing is rethrown. The caller receives whatever
                // entries were added before the failure, possibly an empty list.
                _logger.Error("Exception is logical drive collection " + ex.Message);
            } finally {
                // The collection exists only if Get() returned, so it is disposed only when set.
                if (logicalDisks != null) logicalDisks.Dispose();
                objSearcher.Dispose();
            }
            #endregion

            return lstLogicalDrives;
        }
    }
}
