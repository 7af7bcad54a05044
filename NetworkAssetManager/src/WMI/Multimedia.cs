/*
 * Lists the sound devices of the machine behind a ManagementScope by querying Win32_SoundDevice
 * over WMI and copying each device's Manufacturer and Name into an EntMultimedia. It follows the
 * same steps as Hotfix: one query, one entity per returned object, per-property try blocks that
 * fall back to an empty string, and logged errors that leave a partial or empty list.
 */
using System;
using System.Collections.Generic;
using System.Management;
using NetworkAssetManager.Entity;
using log4net;

namespace NetworkAssetManager.WMI
{
    class Multimedia
    {
        static readonly ILog _logger = LogManager.GetLogger(typeof(Multimedia));

        /// <summary>
        /// Each field is read in its own try block, so a missing property blanks only that field
        /// and the device is still listed.
        /// </summary>
        static EntMultimedia FillDetails(ManagementBaseObject obj)
        {
            EntMultimedia objMulti = new EntMultimedia();

            try
            {
                objMulti.Manufacturer = WMIUtil.ToString(obj["Manufacturer"]);
            }
            catch (Exception)
            {
                objMulti.Manufacturer = "";
            }
            try
            {
                objMulti.Name = WMIUtil.ToString(obj["Name"]);
            }
            catch (Exception)
            {
                objMulti.Name = "";
            }

            return objMulti;
        }

        /// <summary>
        /// This method collects sound device details
        /// </summary>
        public static List<EntMultimedia> GetMultimediaDetails(ManagementScope scope)
        {
            _logger.Info("Collecting sound device details for machine " + scope.Path.Server);
            
            ObjectQuery objQuery = null;
            ManagementObjectSearcher objSearcher = null;
            ManagementObjectCollection objCollection = null;
            
            List<EntMultimedia> lstMultimedia = new List<EntMultimedia>();

            try
            {
                objQuery = new ObjectQuery("Select * from Win32_SoundDevice");
                objSearcher = new ManagementObjectSearcher(scope, objQuery);
                objCollection = objSearcher.Get();

                // Capacity is set from Count so adding one entry per device does not regrow the
                // list.
                lstMultimedia.Capacity = objCollection.Count;
                foreach (ManagementBaseObject obj in objCollection)
                {
                    lstMultimedia.Add(FillDetails(obj));
                    // Disposing each object after copying releases its WMI resources as the loop
                    // goes, since the entity holds only copied strings.
                    obj.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the caller receives whatever devices were added before
                // the failure, possibly none.
                _logger.Error("Exception is multimedia collection " + ex.Message);
            }
            finally
            {
                if (objCollection != null) objCollection.Dispose();
                objSearcher.Dispose();
            }

            return lstMultimedia;
        }
    }
}
