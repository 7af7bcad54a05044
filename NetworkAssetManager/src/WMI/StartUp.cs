/*
 * Lists the startup commands that WMI reports for the machine a ManagementScope points at, leaving
 * out entries whose User is .DEFAULT or NT AUTHORITY\SYSTEM. GetStartUpDetails runs the query and
 * passes each returned object to FillDetails, which copies four properties into an EntStartUp.
 * Query errors are logged rather than thrown, and the caller gets whatever entries were read
 * before the failure.
 */
using System;
using System.Collections.Generic;
using System.Management;
using NetworkAssetManager.Entity;
using log4net;

namespace NetworkAssetManager.WMI
{
    class StartUp
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(StartUp));

        /// <summary>
        /// Each property is read in its own try block. A property whose read throws gets an empty
        /// string, and the other fields are still filled.
        /// </summary>
        private static EntStartUp FillDetails(ManagementBaseObject obj)
        {
            EntStartUp objStartUp = new EntStartUp();
            try
            {
                objStartUp.Command = WMIUtil.ToString(obj["Command"]);
            }
            catch (Exception ex)
            {
                objStartUp.Command = "";
            }

            try
            {
                objStartUp.Location = WMIUtil.ToString(obj["Location"]);
            }
            catch (Exception ex)
            {
                objStartUp.Location = "";
            }

            try
            {
                objStartUp.Name = WMIUtil.ToString(obj["Name"]);
            }
            catch (Exception ex)
            {
                objStartUp.Name = "";
            }
            try
            {
                objStartUp.StartUpUser = WMIUtil.ToString(obj["User"]);
            }
            catch (Exception ex)
            {
                objStartUp.StartUpUser = "";
            }

            return objStartUp;
        }


        public static List<EntStartUp> GetStartUpDetails(ManagementScope scope)
        {
            
            _logger.Info("Collecting startup details for machine " + scope.Path.Server);
            ObjectQuery query = null;
            ManagementObjectSearcher searcher = null;
            ManagementObjectCollection collection = null;
            List<EntStartUp> lstStartUp = new List<EntStartUp>();

            try
            {
                // The C# literal yields two backslashes, which WQL reads as one escaped backslash
                // in the string comparison.
                query = new ObjectQuery("select * from Win32_StartupCommand where User != '.DEFAULT' and User != 'NT AUTHORITY\\\\SYSTEM'");

                searcher = new ManagementObjectSearcher(scope, query);
                collection = searcher.Get();
                // Capacity is set from Count up front, so the list does not regrow while entries
                // are added.
                lstStartUp.Capacity = collection.Count;

                foreach (ManagementBaseObject obj in collection)
                {
                    lstStartUp.Add(FillDetails(obj));
                    // Each object is disposed as soon as FillDetails has copied its values.
                    obj.Dispose();
                }

            }
            catch (Exception ex)
            {
                _logger.Error("Exception in startup collection " + ex.Message);
            }
            finally
            {
                // The null check covers a failure before searcher.Get returns, when no collection
                // exists yet.
                if (collection != null) collection.Dispose();
                searcher.Dispose();
            }
           


            return lstStartUp;
        }

        
    }
}
