/*
 * Collects physical memory module details from a WMI scope. GetMemoryDetails queries
 * Win32_PhysicalMemory and passes each returned object to FillDetails, which copies its fields
 * into an EntMemory, turning FormFactor and MemoryType codes into names through the two enums and
 * formatting capacity and speed as text. Every field has its own fallback, and a failing query is
 * logged, returning whatever entries were built before it.
 */
using System;
using System.Management;
using log4net;
using System.Collections.Generic;
using NetworkAssetManager.General;
using NetworkAssetManager.Entity;

namespace NetworkAssetManager.WMI
{
    class Memory
	{
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Memory));
        /// <summary>
        /// Members match WMI codes purely by position starting at 0, e.g. code 8 casts to DIMM, so
        /// inserting or reordering a member changes every later mapping.
        /// </summary>
        public enum FormFactorValues
        {
            Unknown,
            Other,
            SIP,
            DIP,
            ZIP,
            SOJ,
            Proprietary,
            SIMM,
            DIMM,
            TSOP,
            PGA,
            RIMM,
            SODIMM,
            SRIMM,
            SMD,
            SSMP,
            QFP,
            TQFP,
            SOIC,
            LCC,
            PLCC,
            BGA,
            FPBGA,
            LGA,
            NULL
        }

        /// <summary>
        /// Also positional from 0: code 20 casts to DDR and 2 to DRAM; a code beyond the last
        /// member casts without error and its ToString gives the number as text, e.g. "24".
        /// </summary>
        public enum MemoryTypeValues
        {
            Unknown,
            Other,
            DRAM,
            Synchronous_DRAM,
            Cache_DRAM,
            EDO,
            EDRAM,
            VRAM,
            SRAM,
            RAM,
            ROM,
            Flash,
            EEPROM,
            FEPROM,
            EPROM,
            CDRAM,
            Val_3DRAM,
            SDRAM,
            SGRAM,
            RDRAM,
            DDR,
            NULL
        }


#region Helper Function for Fill Details

		private static EntMemory FillDetails(ManagementBaseObject obj)
		{
			EntMemory entMemory = new EntMemory();

			try
			{
				entMemory.BankLabel = WMIUtil.ToString(obj["BankLabel"]);
			}
			catch (Exception)
			{
				entMemory.BankLabel = "";
			}

			try
			{
				// The value is unboxed straight to UInt64, so a null or differently typed Capacity
				// throws and lands in the catch, leaving an empty string.
				entMemory.Capacity = WMIUtil.ConvertSizetoString((UInt64)obj["Capacity"], true, Units.Auto);
			}
			catch (Exception)
			{
				entMemory.Capacity = "";
			}

			try
			{
				entMemory.DeviceLocator = WMIUtil.ToString(obj["DeviceLocator"]);
			}
			catch (Exception)
			{
				entMemory.DeviceLocator = "";
			}

			try
			{
				// The integer is cast to the enum and its member name is stored, so the database
				// holds text such as "DIMM" rather than the code.
				FormFactorValues formFactor = (FormFactorValues)WMIUtil.ToInteger(obj["FormFactor"]);
				entMemory.FormFactor = formFactor.ToString();
			}
			catch (Exception)
			{
				entMemory.FormFactor = "";
			}

			try
			{
				entMemory.Manufacturer = WMIUtil.ToString(obj["Manufacturer"]);
			}
			catch (Exception)
			{
				entMemory.Manufacturer = "";
			}

			try
			{
				MemoryTypeValues memoryType = ((MemoryTypeValues)WMIUtil.ToInteger(obj["MemoryType"]));
				entMemory.MemoryType = memoryType.ToString();
			}
			catch (Exception)
			{
				entMemory.MemoryType = "";
			}

			try
			{
				// The " ns" suffix is appended to whatever text WMIUtil.ToString returns.
				entMemory.Speed = WMIUtil.ToString(obj["Speed"]) + " ns";
			}
			catch (Exception)
			{
				entMemory.Speed = "";
			}

			return entMemory;
		}
#endregion Helper Function for Fill Details
        /// <summary>
        /// This method collects the Memory details about the machine of the given scope
        /// </summary>
        public static List<EntMemory> GetMemoryDetails(ManagementScope scope)
        {
            _logger.Info("Collecting memory details for machine " + scope.Path.Server);
            ObjectQuery wquery = null;
            ManagementObjectSearcher wmiWP = null;
            ManagementObjectCollection moReturn = null;

            List<EntMemory> myEntMemory = new List<EntMemory>();

            try
            {
                wquery = new ObjectQuery("Select * from Win32_PhysicalMemory");
                //create the search
                wmiWP = new ManagementObjectSearcher(scope, wquery);
                //get results
                moReturn = wmiWP.Get();

                //set with the capacity that would do the trick
                myEntMemory.Capacity = moReturn.Count;

                foreach (ManagementBaseObject mbo in moReturn)
                {

                    myEntMemory.Add(FillDetails(mbo));

                    mbo.Dispose();   //done with this object
                }
            }
            catch (Exception err)
            {
                _logger.Error("Exception is memory collection " + err.Message);
            }
            finally
            {
                // The collection is still null when the query failed before Get returned, hence
                // the check.
                if (moReturn != null) moReturn.Dispose();
                wmiWP.Dispose();
            }

            return myEntMemory;
        }
    }
}
