/*
 * Reads every Win32_Product instance, the products recorded by Windows Installer, through a
 * connected WMI scope. Each one is mapped into an EntSoftwares holding its name, version, install
 * date and install location. GetSoftwareDetails runs the query, sends each object to FillDetails
 * and disposes it after mapping. A failure in Get or the enumeration is logged, and the products
 * gathered so far are returned.
 */
using System;
using System.Collections.Generic;
using System.Management;
using NetworkAssetManager.Entity;
using log4net;

namespace NetworkAssetManager.WMI
{
    /// <summary>
    /// Reads installed software (Win32_Product) from a remote machine through WMI.
    /// </summary>
    class Softwares
    {
        static readonly ILog _logger = LogManager.GetLogger(typeof(Softwares));

        /// <summary>
        /// Each property is read in its own try so that one missing property leaves its default
        /// and does not drop the whole product.
        /// </summary>
        static EntSoftwares FillDetails(ManagementBaseObject obj)
        {
            EntSoftwares objSoftware = new EntSoftwares();

            try
            {
                objSoftware.Name = WMIUtil.ToString(obj["Name"]);
            }
            catch (Exception)
            {
                objSoftware.Name = "";
            }
            try
            {
                objSoftware.Version = WMIUtil.ToString(obj["Version"]);
            }
            catch (Exception)
            {
                objSoftware.Version = "";
            }
            try
            {
                // Win32_Product gives the install date as "yyyyMMdd".
                objSoftware.InstallDate = WMIUtil.ToShortDateTime((string)obj["InstallDate"]);
            }
            catch (Exception)
            {
                // Any exception from the cast (a value that is not a string) or from
                // ToShortDateTime lands here, so DateTime.MinValue stands for a date that could
                // not be read.
                objSoftware.InstallDate = DateTime.MinValue;
            }
            try
            {
                objSoftware.Location = WMIUtil.ToString(obj["InstallLocation"]);
            }
            catch (Exception)
            {
                objSoftware.Location = "";
            }

            return objSoftware;
        }

        /// <summary>
        /// This method collects installed software details
        /// </summary>
        public static List<EntSoftwares> GetSoftwareDetails(ManagementScope scope)
        {
            _logger.Info("Collecting software details for machine " + scope.Path.Server);

            ObjectQuery objQuery = null;
            ManagementObjectSearcher objSearcher = null;
            ManagementObjectCollection objCollection = null;

            List<EntSoftwares> lstSoftware = new List<EntSoftwares>();

            try
            {
                objQuery = new ObjectQuery("Select * from Win32_Product");
                objSearcher = new ManagementObjectSearcher(scope, objQuery);
                objCollection = objSearcher.Get();

                // Pre-sizes the list to the product count so the adds below do not regrow it.
                lstSoftware.Capacity = objCollection.Count;
                foreach (ManagementBaseObject obj in objCollection)
                {
                    lstSoftware.Add(FillDetails(obj));
                    // Each WMI object is released right after its values are copied.
                    obj.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Not rethrown: the caller receives the products added before the failure, or an
                // empty list.
                _logger.Error("Exception is software collection " + ex.Message);
            }
            finally
            {
                // objCollection is null when Get threw.
                if (objCollection != null) objCollection.Dispose();
                objSearcher.Dispose();
            }

            return lstSoftware;
        }
    }
}
