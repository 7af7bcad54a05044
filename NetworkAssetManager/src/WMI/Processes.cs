/*
 * Collects a machine's running processes over WMI. GetProcessesDetails queries every Win32_Process
 * instance through the caller's ManagementScope and passes each result to FillDetails, which fills
 * an EntProcesses entity from its properties. Failures are handled at two levels: a bad property
 * falls back to a default value, and a failed query is logged and returns whatever list was built
 * up to that point, possibly empty.
 */
using System;
using System.Management;
using log4net;

namespace NetworkAssetManager.WMI
{
    internal class Processes
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Processes));

        /// <summary>
        /// Each property is read in its own try block, so one missing or unconvertible value only
        /// resets that field ("", 0 or DateTime.MinValue) instead of losing the whole process.
        /// </summary>
        private static Entity.EntProcesses FillDetails(ManagementBaseObject obj)
        {
            Entity.EntProcesses objTemp = new Entity.EntProcesses();

            try
            {
                objTemp.Name = WMIUtil.ToString(obj["Name"]);
            }
            catch(Exception) { objTemp.Name = ""; }
            try
            {
                objTemp.ParentProcessID = WMIUtil.ToInteger(obj["ParentProcessId"]);
            }
            catch (Exception) { objTemp.ParentProcessID = 0; }
            try
            {
                objTemp.ProcessID = WMIUtil.ToInteger(obj["ProcessId"]);
            }
            catch (Exception) { objTemp.ProcessID = 0; }
            try
            {
                objTemp.ThreadCount = WMIUtil.ToInteger(obj["ThreadCount"]);
            }
            catch (Exception) { objTemp.ThreadCount = 0; }
            try
            {
                objTemp.Priority = WMIUtil.ToInteger(obj["Priority"]);
            }
            catch (Exception) { objTemp.Priority = 0; }
            try
            {
                objTemp.CommandLine = WMIUtil.ToString(obj["CommandLine"]);
            }
            catch (Exception) { objTemp.CommandLine = ""; }
            try
            {
                objTemp.ExecutablePath = WMIUtil.ToString(obj["ExecutablePath"]);
            }
            catch (Exception) { objTemp.ExecutablePath = ""; }
            try
            {
                // The unboxing cast needs the property to be a ulong. A null or differently typed
                // value throws and leaves the field as an empty string. The size is formatted in
                // KB units.
                objTemp.VirtualSize = WMIUtil.ConvertSizetoString(
                    (ulong)obj["VirtualSize"], false, General.Units.KB);
            }
            catch (Exception) { objTemp.VirtualSize = ""; }
            try
            {
                objTemp.PrivateBytes = WMIUtil.ConvertSizetoString(
                    (ulong)obj["PrivatePageCount"], false, General.Units.KB);
            }
            catch (Exception) { objTemp.PrivateBytes = ""; }
            try
            {
                // WMI supplies CreationDate as a string, which WMIUtil.ToDateTime turns into a
                // DateTime. Any failure gives DateTime.MinValue.
                objTemp.CreationDate = WMIUtil.ToDateTime((string)obj["CreationDate"]);
            }
            catch (Exception) { objTemp.CreationDate = DateTime.MinValue; }

            return objTemp;
        }

        /// <summary>
        /// The caller supplies the scope, which is not disposed here. It is used only for the query
        /// and for the server name in the log.
        /// </summary>
        public static System.Collections.Generic.List<Entity.EntProcesses> GetProcessesDetails(
            ManagementScope scope)
        {
            _logger.Info("Collecting processes details for machine " + scope.Path.Server);

            System.Collections.Generic.List<Entity.EntProcesses> tmpList =
                new System.Collections.Generic.List<Entity.EntProcesses>();

            ManagementObjectSearcher moSearcher = null;
            ManagementObjectCollection propsCollection = null;

            try
            {
                ObjectQuery query = new ObjectQuery("Select * from Win32_Process");

                moSearcher = new ManagementObjectSearcher(scope, query);

                propsCollection = moSearcher.Get();

                // Sizes the list to the result count in advance, so adding items does not make it
                // grow repeatedly.
                tmpList.Capacity = propsCollection.Count;

                foreach (ManagementBaseObject obj in propsCollection)
                {
                    tmpList.Add(FillDetails(obj));
                    // FillDetails has already read everything needed from the WMI object, so it is
                    // released right after mapping.
                    obj.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged and nothing is rethrown, so callers get the partial
                // list instead of an exception.
                _logger.Error("Exception in processes collection " + ex.Message);
            }
            finally
            {
                if (propsCollection != null) propsCollection.Dispose();
                moSearcher.Dispose();
            }

            return tmpList;
        }
    }
}
