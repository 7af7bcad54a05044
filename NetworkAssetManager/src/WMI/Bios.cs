/*
 * Collects BIOS details from a WMI scope. GetBiosDetails queries Win32_BIOS, passes each returned
 * object to FillDetails to build an EntBios, and returns the list; a failing query or enumeration
 * is logged and yields the entries gathered before it, possibly none.
 */
using System;
using System.Management;
using log4net;
using System.Collections.Generic;
using NetworkAssetManager.General;
using NetworkAssetManager.Entity;

namespace NetworkAssetManager.WMI
{
	class Bios
	{
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Bios));

#region Helper Function for Fill Details

		/// <summary>
		/// Each property is read in its own try block, so one unreadable field falls back to
		/// MinValue or an empty string without losing the others.
		/// </summary>
		private static EntBios FillDetails(ManagementBaseObject obj)
		{
			EntBios entBios = new EntBios();

			try
			{
				entBios.ReleaseDate = WMIUtil.ToDateTime((string)obj["ReleaseDate"]);
			}
			catch (Exception)
			{
				// MinValue marks an unknown date; EntityBaseDb.Insert stores it as NULL.
				entBios.ReleaseDate = DateTime.MinValue;
			}

			try
			{
				entBios.Manufacturer = WMIUtil.ToString(obj["Manufacturer"]);
			}
			catch (Exception)
			{
				entBios.Manufacturer = "";
			}

			try
			{
				entBios.Version = WMIUtil.ToString(obj["SMBIOSBIOSVersion"]);
			}
			catch (Exception)
			{
				entBios.Version = "";
			}
			return entBios;
		}
#endregion Helper Function for Fill Details

        /// <summary>
        /// This method collects the Bios details about the machine of the given scope
        /// </summary>
        public static List<EntBios> GetBiosDetails(ManagementScope scope)
        {
            _logger.Info("Collecting Bios details for machine " + scope.Path.Server);

            ObjectQuery wquery = null;
            ManagementObjectSearcher wmiWP = null;
            ManagementObjectCollection moReturn = null;

            List<EntBios> myEntBios = new List<EntBios>();

            try
            {
                wquery = new ObjectQuery("Select * from Win32_BIOS");
                //create the search
                wmiWP = new ManagementObjectSearcher(scope, wquery);
                //get results
                moReturn = wmiWP.Get();

                //set with the capacity that would do the trick
                myEntBios.Capacity = moReturn.Count;

                foreach (ManagementBaseObject mbo in moReturn)
                {

                    myEntBios.Add(FillDetails(mbo));

                    mbo.Dispose();   //done with this object
                }
            }
            catch (Exception err)
            {
                _logger.Error("Exception is Bios collection " + err.Message);
            }
            finally
            {
                // The collection is still null when the query failed before Get returned, hence
                // the check.
                if (moReturn != null) moReturn.Dispose();
                wmiWP.Dispose();
            }
            return myEntBios;
        }
	}
}
