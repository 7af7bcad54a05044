/*
 * Queries Win32_Share over a given management scope and converts each share into an EntShare
 * holding caption, name, path and a readable type. GetShareDetails runs the query and hands each
 * object to FillDetails, which reads each property in its own try block. An unreadable value
 * therefore becomes an empty string rather than losing the share. The numeric type is translated
 * to text through GetShareType. Query failures are logged, and the shares gathered up to that
 * point are returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using NetworkAssetManager.Entity;
using log4net;

namespace NetworkAssetManager.WMI {
    class Share {
        static ILog _logger = LogManager.GetLogger(typeof(Share));

        /// <summary>
        /// Maps the share type code to text. Codes 0 to 3 are the base kinds, and the same codes
        /// with 2147483648 (the top bit of a 32-bit value) added are the admin variants. For
        /// example, 2147483649 is 1 plus that bit and gives "Print Queue Admin". Any other value
        /// gives "Unknown".
        /// </summary>
        static string GetShareType(uint type) {
            string strType = string.Empty;
            switch (type) {
                case 0:
                    strType = "Disk Drive";
                    break;
                case 1:
                    strType = "Print Queue";
                    break;
                case 2:
                    strType = "Device";
                    break;
                case 3:
                    strType = "IPC";
                    break;
                case 2147483648:
                    strType = "Disk Drive Admin";
                    break;
                case 2147483649:
                    strType = "Print Queue Admin";
                    break;
                case 2147483650:
                    strType = "Device Admin";
                    break;
                case 2147483651:
                    strType = "IPC Admin";
                    break;
                default:
                    strType = "Unknown";
                    break;
            }
            return strType;
        }

        static EntShare FillDetails(ManagementBaseObject obj) {
            EntShare entShare = new EntShare();
            #region Caption
            try { entShare.Caption = WMIUtil.ToString(obj["Caption"]); } catch (System.Exception) { entShare.Caption = ""; }

            #endregion

            #region Name

            try { entShare.Name = WMIUtil.ToString(obj["Name"]); } catch (System.Exception) { entShare.Name = ""; }

            #endregion

            #region Path

            try { entShare.Path = WMIUtil.ToString(obj["Path"]); } catch (System.Exception) { entShare.Path = ""; }

            #endregion

            #region Type

            // The unboxing cast to UInt32 throws for a null or differently typed value. The catch
            // then leaves Type as an empty string, which differs from the "Unknown" returned for
            // an unrecognised code.
            try { entShare.Type = GetShareType((UInt32)obj["Type"]); } catch (System.Exception) { entShare.Type = ""; }

            #endregion

            return entShare;   
        }

        /// <summary>
        /// Execute the WMI query to get the share drive details
        /// <para>Fills and returns with the returned values</para>
        /// </summary>
        /// <param name="scope">Management scope
        /// <para>This parameter defines the machine to connect to and the credentials to use</para></param>
        /// <returns>List of populated entities</returns>
        public static List<EntShare> GetShareDetails(ManagementScope scope) {
            #region Local Variables
            _logger.Info("Collecting share details for machine " + scope.Path.Server);
            //Queries             
            ObjectQuery objQuery = null;
            ManagementObjectSearcher objSearcher = null;
            ManagementObjectCollection objCollection = null;
            List<EntShare> lstShares = new List<EntShare>();
            #endregion

            #region Query WMI
            try {
                objQuery = new ObjectQuery("Select * from Win32_Share");
                objSearcher = new ManagementObjectSearcher(scope, objQuery);
                objCollection = objSearcher.Get();
                // Preallocates the list to the number of returned shares.
                lstShares.Capacity = objCollection.Count;

                foreach (ManagementBaseObject obj in objCollection) {
                    lstShares.Add(FillDetails(obj));
                    // Each object is disposed once its values have been copied into the entity.
                    obj.Dispose();
                }
            } catch (System.Exception ex) {
                // Only the message is logged and nothing is rethrown. The shares added before the
                // failure are still returned.
                _logger.Error("Exception in share collection " + ex.Message);
            } finally {
                // The collection is disposed only if Get() returned it.
                if (objCollection != null) objCollection.Dispose();
                objSearcher.Dispose();
            }
            #endregion

            return lstShares;
        }
    }
}
