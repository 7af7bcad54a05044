/*
 * Reads each Win32_Processor instance through a connected WMI scope into an EntProcessor.
 * GetProcessorDetails runs the query, passes each object to FillDetails and disposes it after
 * mapping. FillDetails copies nine properties, each in its own guard, falling back to an empty
 * string or 0 when a read fails. It also turns the numeric Architecture code into a name through
 * ArchitectureValues. Errors from Get or the enumeration are logged, and the processors read so
 * far are returned.
 */
using System;
using System.Management;
using log4net;
using System.Collections.Generic;
using NetworkAssetManager.General;
using NetworkAssetManager.Entity;

namespace NetworkAssetManager.WMI
{
	/// <summary>
	/// Reads Win32_Processor through WMI and maps each instance to an EntProcessor.
	/// </summary>
	class Processor
	{
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Processor));

        /// <summary>
        /// The numbers match the Win32_Processor Architecture codes.
        /// </summary>
        private enum ArchitectureValues
        {
            x86 = 0,
            MIPS = 1,
            Alpha = 2,
            PowerPC = 3,
            ARM = 5,
            ia64 = 6,
            x64 = 9,
            ARM64 = 12
        }

#region Helper Function for Fill Details

		private static EntProcessor FillDetails(ManagementBaseObject obj)
		{
			EntProcessor entProcessor = new EntProcessor();

			try
			{
				entProcessor.DeviceID = WMIUtil.ToString(obj["DeviceID"]);
			}
			catch (Exception)
			{
				entProcessor.DeviceID = "";
			}

			try
			{
				entProcessor.Name = WMIUtil.ToString(obj["Name"]);
			}
			catch (Exception)
			{
				entProcessor.Name = "";
			}

			try
			{
				entProcessor.Manufacturer = WMIUtil.ToString(obj["Manufacturer"]);
			}
			catch (Exception)
			{
				entProcessor.Manufacturer = "";
			}

			try
			{
				// ClockSpeed holds MaxClockSpeed, the maximum speed in MHz per Win32_Processor,
				// stored as text rather than the current speed.
				entProcessor.ClockSpeed = WMIUtil.ToString(obj["MaxClockSpeed"]);
			}
			catch (Exception)
			{
				entProcessor.ClockSpeed = "";
			}

			try
			{
				// Casting an int to an enum does not check that a member exists, so a code with no
				// member comes back from ToString as its digits: 9 gives "x64", while 4 gives "4".
				ArchitectureValues architecture = (ArchitectureValues)WMIUtil.ToInteger(obj["Architecture"]);
				entProcessor.Architecture = architecture.ToString();
			}
			catch (Exception)
			{
				entProcessor.Architecture = "";
			}

			try
			{
				// Win32_Processor reports L2CacheSize in kilobytes and L2CacheSpeed in MHz; the 0
				// set below means the value could not be read.
				entProcessor.L2CacheSize = WMIUtil.ToInteger(obj["L2CacheSize"]);
			}
			catch (Exception)
			{
				entProcessor.L2CacheSize = 0;
			}

			try
			{
				entProcessor.L2CacheSpeed = WMIUtil.ToInteger(obj["L2CacheSpeed"]);
			}
			catch (Exception)
			{
				entProcessor.L2CacheSpeed = 0;
			}

			try
			{
				// SocketType takes the socket label text from SocketDesignation.
				entProcessor.SocketType = WMIUtil.ToString(obj["SocketDesignation"]);
			}
			catch (Exception)
			{
				entProcessor.SocketType = "";
			}

			try
			{
				entProcessor.Version = WMIUtil.ToString(obj["Version"]);
			}
			catch (Exception)
			{
				entProcessor.Version = "";
			}
			return entProcessor;
		}
#endregion Helper Function for Fill Details

        /// <summary>
        /// This method collects the Processor details about the machine of the given scope
        /// </summary>
        public static List<EntProcessor> GetProcessorDetails(ManagementScope scope)
        {
            _logger.Info("Collecting Processor details for machine " + scope.Path.Server);

            ObjectQuery wquery = null;
            ManagementObjectSearcher wmiWP = null;
            ManagementObjectCollection moReturn = null;

            List<EntProcessor> myEntProcessor = new List<EntProcessor>();

            try
            {
                wquery = new ObjectQuery("Select * from Win32_Processor");
                wmiWP = new ManagementObjectSearcher(scope, wquery);
                moReturn = wmiWP.Get();

                // Sizes the list to the instance count so the adds below do not regrow it.
                myEntProcessor.Capacity = moReturn.Count;

                foreach (ManagementBaseObject mbo in moReturn)
                {
                    myEntProcessor.Add(FillDetails(mbo));

                    mbo.Dispose();
                }
            }
            catch (Exception err)
            {
                _logger.Error("Exception is Processor collection " + err.Message);
            }
            finally
            {
                // moReturn stays null when Get threw, so it is checked before disposal.
                if (moReturn != null) moReturn.Dispose();
                wmiWP.Dispose();
            }
            return myEntProcessor;
        }
	}
}
