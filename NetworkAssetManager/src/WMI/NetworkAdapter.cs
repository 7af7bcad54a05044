/*
 * Queries the Win32_NetworkAdapter class through a caller-supplied WMI scope and turns each result
 * into an EntNetworkAdapter. GetNetworkAdapterDetails runs the query and passes every returned
 * object to FillDetails, then disposes it. FillDetails reads each property inside its own try
 * block. A property that fails to read becomes an empty string while the others are still filled.
 * A failure of the query itself is only logged, and the caller gets whatever list was built up to
 * that point, possibly empty.
 */
using System;
using System.Collections.Generic;
using System.Management;
using NetworkAssetManager.Entity;
using log4net;

namespace NetworkAssetManager.WMI
{
    class NetworkAdapter
    {
        /// <summary>
        /// One logger shared by all calls of this static class.
        /// </summary>
        static ILog _logger = log4net.LogManager.GetLogger(typeof(NetworkAdapter));

        /// <summary>
        /// Each property is isolated, so one missing or unconvertible value never discards the
        /// whole adapter.
        /// </summary>
        private static EntNetworkAdapter FillDetails(ManagementBaseObject obj)
        {
            EntNetworkAdapter networkAdapter = new EntNetworkAdapter();
            try
            {
                networkAdapter.AdapterMACAddress = WMIUtil.ToString(obj["MACAddress"]);
            }
            catch (Exception)
            {
                networkAdapter.AdapterMACAddress = "";
            }
            try
            {
                networkAdapter.AdapterType = WMIUtil.ToString(obj["AdapterType"]);
            }
            catch (Exception)
            {
                networkAdapter.AdapterType = "";
            }
            try
            {
                networkAdapter.Description = WMIUtil.ToString(obj["Description"]);
            }
            catch (Exception)
            {
                networkAdapter.Description = "";
            }
            try
            {
                networkAdapter.Manufacturer = WMIUtil.ToString(obj["Manufacturer"]);
            }
            catch (Exception)
            {
                networkAdapter.Manufacturer = "";
            }
            try
            {
                networkAdapter.Name = WMIUtil.ToString(obj["Name"]);
            }
            catch (Exception)
            {
                networkAdapter.Name = "";
            }
            try
            {
                // The numeric Availability code is cast to the enum and stored by name. For
                // example, 3 becomes "RunningOrFullPower". A number outside 1–17 has no member, so
                // ToString yields the digits themselves, such as "0".
                AvailabilityValues availability = ((AvailabilityValues)(WMIUtil.ToInteger(obj["Availability"])));
                networkAdapter.Availability = availability.ToString();
            }
            catch (Exception)
            {
                networkAdapter.Availability = "";
            }

            return networkAdapter;
        }

        /// <summary>
        /// Get NetworkAdapter details of machine .
        /// </summary>
        /// <param name="scope"></param>
        /// <returns></returns>
        public static List<EntNetworkAdapter> GetNetworkAdapterDetails(ManagementScope scope)
        {
            _logger.Info("Collecting NetworkAdapter details for machine " + scope.Path.Server);
            ObjectQuery objectQuery = null;
            ManagementObjectSearcher searcher = null;
            ManagementObjectCollection objectCollection = null;
            List<Entity.EntNetworkAdapter> networkAdapters = new List<Entity.EntNetworkAdapter>();
            try
            {
                objectQuery = new ObjectQuery("select * from Win32_NetworkAdapter");
                searcher = new ManagementObjectSearcher(scope, objectQuery);
                objectCollection = searcher.Get();
                // Pre-sizes the list to the number of returned objects, so adding them does not
                // reallocate.
                networkAdapters.Capacity = objectCollection.Count;
                foreach (ManagementBaseObject obj in objectCollection)
                {
                    networkAdapters.Add(FillDetails(obj));
                    // Each WMI object is disposed as soon as its values have been copied into the
                    // entity.
                    obj.Dispose();
                }
            }
            catch (Exception e)
            {
                // Only the exception message is logged. Adapters already added before the failure
                // stay in the returned list.
                _logger.Error("Exception is NetworkAdapter collection " + e.Message);
            }
            finally
            {
                // The collection exists only if searcher.Get() succeeded, hence the null check.
                if (objectCollection != null) objectCollection.Dispose();
                searcher.Dispose();
            }
            return networkAdapters;
        }

        /// <summary>
        /// Values start at 1 and each following member is one higher, so the seventeen members
        /// cover the codes 1 through 17.
        /// </summary>
        private enum AvailabilityValues : int
        {
            Other = 1,
            Unknown,
            RunningOrFullPower,
            Warning,
            InTest,
            NotApplicable,
            PowerOff,
            OffLine,
            OffDuty,
            Degraded,
            NotInstalled,
            InstallError,
            PowerSaveUnknown,
            PowerSaveLowPowerMode,
            PowerSaveStandby,
            PowerCycle,
            PowerSaveWarning,
        }
    }
}
