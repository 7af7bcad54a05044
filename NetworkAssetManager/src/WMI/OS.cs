/*
 * Queries the Win32_OperatingSystem class through a caller-supplied WMI scope and builds one EntOS
 * per result. GetOSDetails runs the query, hands each object to FillDetails, and disposes it
 * afterwards. Query failures are logged and the partly filled list is returned. FillDetails reads
 * every property in its own try block. A failed date falls back to DateTime.MinValue and a failed
 * text falls back to an empty string. DecodeProductKey turns a byte array into a 29-character
 * dashed string by repeated division by 24.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Collections;
using log4net;

namespace NetworkAssetManager.WMI
{
    public  class OS
    {


        /// <summary>
        /// Logger shared by all static methods of the class.
        /// </summary>
        static  ILog _logger = log4net.LogManager.GetLogger(typeof(OS));


        /// <summary>
        ///  To Decode Windows License number
        /// </summary>
        /// <param name="digitalProductId"></param>
        /// <returns></returns>
        private static string DecodeProductKey(byte[] digitalProductId)
        {
            // Holds 24 symbols; each remainder of the division by 24 picks one of them by index.
            char[] base24Chars = new char[] { 'B', 'C', 'D', 'F', 'G', 'H', 'J', 'K', 'M', 'P', 'Q', 'R', 'T', 'V', 'W', 'X', 'Y', '2', '3', '4', '6', '7', '8', '9' };
            // 29 characters means five groups of five symbols separated by four dashes.
            char[] decodedProductKey = new char[29];
            ArrayList byteArray = new ArrayList();

            //// Extract product key from byte array obj
            for (int i = 52; i <= 67; i++)
            {
                // Copies the bytes at offsets 52 through 67 into a separate list, so the division
                // below can overwrite them without touching the caller's array.
                byteArray.Add(digitalProductId[i]);
            }

            /// Decode the product key
            for (int i = 28; i >= 0; i--)
            {
                // Filling from the end, positions 23, 17, 11 and 5 satisfy (i + 1) % 6 == 0 and
                // receive the dashes.
                if (((i + 1) % 6) == 0)
                {
                    decodedProductKey[i] = '-';
                }
                else
                {
                    int digitMapIndex = 0;
                    // Long division of the number held in bytes 0–14 by 24, with byte 14 the most
                    // significant. Each byte is replaced by its quotient, and the remainder
                    // carries into the next lower byte. Example: a carry of 5 and a byte of 16
                    // give 5*256+16 = 1296, which stores 54 and carries 0. Only the remainder left
                    // after j = 0 survives in decodedProductKey[i], because earlier assignments
                    // are overwritten. Since i runs downward, the first remainder produced lands
                    // at the end of the string.
                    for (int j = 14; j >= 0; j--)
                    {
                        int byteValue = (digitMapIndex << 8) | (byte)byteArray[j];
                        byteArray[j] = (byte)(byteValue / 24);
                        digitMapIndex = byteValue % 24;
                        decodedProductKey[i] = base24Chars[digitMapIndex];
                    }
                }
            }

            return new string(decodedProductKey);
        }

        /// <summary>
        /// Method to fill collected data to object
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private static Entity.EntOS FillDetails(ManagementBaseObject obj)
        {
            Entity.EntOS os = new Entity.EntOS();
            try
            {
                // Casting to string throws if the property is not a string. That exception, or any
                // from the parse, is caught and turned into DateTime.MinValue.
                os.InstallDate = WMIUtil.ToDateTime((string)obj["InstallDate"]);
            }
            catch (Exception)
            {
                os.InstallDate = DateTime.MinValue;
            }
            try
            {
                os.LastBootupTime  = WMIUtil.ToDateTime((string)obj["LastBootUpTime"]);
            }
            catch (Exception)
            {
                os.LastBootupTime = DateTime.MinValue;
            }
            try
            {
                os.Name  = WMIUtil.ToString(obj["Caption"]);
            }
            catch (Exception)
            {
                os.Name = "";
            }
            try
            {
                os.BuildNo  = WMIUtil.ToString(obj["BuildNumber"]);
            }
            catch (Exception)
            {
                os.BuildNo =  "";
            }
            try
            {
                os.Version  = WMIUtil.ToString(obj["Version"]);
            }
            catch (Exception)
            {
                os.Version = "";
            }
            try
            {
                // The service pack text is taken from the CSDVersion property.
                os.ServicePack  = WMIUtil.ToString(obj["CSDVersion"]);
            }
            catch (Exception)
            {
                os.ServicePack = "";
            }
            try
            {
                // WindowsID is filled from the SerialNumber property.
                os.WindowsID  = WMIUtil.ToString(obj["SerialNumber"]);
            }
            catch (Exception)
            {
                os.WindowsID = "";
            }
            // SerialKey always gets this fixed text rather than a value read from obj.
            os.SerialKey = "Yet to be implemented";
            return os;
        }

        /// <summary>
        /// Get OS details of machine .
        /// </summary>
        /// <param name="scope"></param>
        /// <returns></returns>
        public static List<Entity.EntOS> GetOSDetails(ManagementScope scope)
        {
            _logger.Info("Collecting OS details for machine " + scope.Path.Server);
            ObjectQuery objectQuery = null;
            ManagementObjectSearcher searcher = null;
            ManagementObjectCollection objectCollection = null;
            List<NetworkAssetManager.Entity.EntOS> operatingSystems = new List<NetworkAssetManager.Entity.EntOS>();
            try
            {
                objectQuery = new ObjectQuery("Select * from Win32_OperatingSystem");
                searcher = new ManagementObjectSearcher(scope, objectQuery);
                objectCollection = searcher.Get();
                // Pre-sizes the list to the number of returned objects.
                operatingSystems.Capacity = objectCollection.Count;
                foreach (ManagementBaseObject obj in objectCollection)
                {
                    operatingSystems.Add(FillDetails(obj));
                    // Each WMI object is disposed once its values have been copied.
                    obj.Dispose();
                }
            }
            catch (Exception e)
            {
                // Only the message is logged, and the list built so far is still returned.
                _logger.Error("Exception in OS collection " + e.Message);
            }
            finally
            {
                // The collection is disposed only if the query got far enough to create it.
                if (objectCollection != null) objectCollection.Dispose();
                searcher.Dispose();
            }
            return operatingSystems;
        }
    }
}
