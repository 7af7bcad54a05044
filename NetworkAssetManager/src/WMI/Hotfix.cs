/*
 * Queries the Win32_QuickFixEngineering WMI class on the machine behind a ManagementScope and
 * turns each installed update into an EntHotfixes. GetHotfixDetails runs the query, copies each
 * returned object through FillDetails and then disposes it. FillDetails reads each property in its
 * own try block, so a missing or failing property blanks only that field. Errors during the query
 * are logged, and the list collected up to that point is returned.
 */
using System;
using System.Collections.Generic;
using System.Management;
using NetworkAssetManager.Entity;
using log4net;

namespace NetworkAssetManager.WMI
{
    class Hotfix
    {
        static readonly ILog _logger = LogManager.GetLogger(typeof(Hotfix));

        /// <summary>
        /// An unreadable property becomes an empty string, except SPEffect, which falls back to a
        /// single space.
        /// </summary>
        static EntHotfixes FillDetails(ManagementBaseObject obj)
        {
            EntHotfixes objHotFix = new EntHotfixes();

            try
            {
                objHotFix.Description = WMIUtil.ToString(obj["Description"]);
            }
            catch (Exception)
            {
                objHotFix.Description = "";
            }
            try
            {
                objHotFix.FixComments = WMIUtil.ToString(obj["FixComments"]);
            }
            catch (Exception)
            {
                objHotFix.FixComments = "";
            }
            try
            {
                objHotFix.HotfixID = WMIUtil.ToString(obj["HotFixID"]);
            }
            catch (Exception)
            {
                objHotFix.HotfixID = "";
            }
            try
            {
                objHotFix.InstallBy = WMIUtil.ToString(obj["InstalledBy"]);
            }
            catch (Exception)
            {
                objHotFix.InstallBy = "";
            }
            try
            {
                string spEffect = WMIUtil.ToString(obj["ServicePackInEffect"]);
                // An empty ServicePackInEffect is turned into a single space, the same value the
                // catch below uses, so both cases store a space rather than an empty string.
                if (spEffect == "")
                {
                    spEffect = " ";
                }
                objHotFix.SPEffect = spEffect;
            }
            catch (Exception)
            {
                objHotFix.SPEffect = " ";
            }

            return objHotFix;
        }

        /// <summary>
        /// This method collects Hotfix details 
        /// </summary>
        public static List<EntHotfixes> GetHotfixDetails(ManagementScope scope)
        {
            _logger.Info("Collecting hotfix for machine " + scope.Path.Server);

            ObjectQuery objQuery = null;
            ManagementObjectSearcher objSearcher = null;
            ManagementObjectCollection objCollection = null;

            List<EntHotfixes> lstHotfix = new List<EntHotfixes>();

            try
            {
                objQuery = new ObjectQuery("Select * from Win32_QuickFixEngineering");
                objSearcher = new ManagementObjectSearcher(scope, objQuery);
                objCollection = objSearcher.Get();

                // Pre-sizing the list to the result count avoids regrowth while one entry is added
                // per hotfix.
                lstHotfix.Capacity = objCollection.Count;
                foreach (ManagementBaseObject obj in objCollection)
                {
                    lstHotfix.Add(FillDetails(obj));
                    // Each WMI object is disposed right after its values are copied into the
                    // entity, which keeps no reference to it.
                    obj.Dispose();
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Exception is hotfix collection " + ex.Message);
            }
            finally
            {
                // The collection is null when the query failed before Get returned, hence the
                // check; it is disposed before the searcher that produced it.
                if (objCollection != null) objCollection.Dispose();
                objSearcher.Dispose();
            }

            return lstHotfix;
        }
    }
}
