/*
 * Queries Win32_DesktopMonitor through WMI on a given management scope and turns each returned
 * object into an EntMonitor. GetMonitorDetails runs the query and passes each object to
 * FillDetails. FillDetails reads Name, ScreenHeight, ScreenWidth and Availability, each inside its
 * own try, so a property that fails falls back to empty text, zero or "Unknown" without losing the
 * others. Errors in the query itself are logged, and whatever was collected up to that point is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Management;
using NetworkAssetManager.Entity;
using log4net;

namespace NetworkAssetManager.WMI
{
    class Monitor
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Monitor));
        /// <summary>
        /// Returns a monitor object with its properties populated from the management object that is passed as an argument
        /// </summary>
        /// <param name="obj">management object describing the monitor</param>
        /// <returns></returns>
        private static EntMonitor  FillDetails(ManagementBaseObject obj)
        {
            EntMonitor tempmon = new EntMonitor();
            
            try
            {
                 tempmon.Name= WMIUtil.ToString(obj["Name"]);
            }
            catch (Exception) 
            {
                 tempmon.Name="";
            }

            try
            {
                 tempmon.ScreenHeight=WMIUtil.ToInteger(obj["ScreenHeight"]);
            }
            catch (Exception) 
            {
                 tempmon.ScreenHeight=0;
            }

            try
            {
                
                 tempmon.ScreenWidth = WMIUtil.ToInteger(obj["ScreenWidth"]);
            }
            catch (Exception) 
            {
                 tempmon.ScreenWidth=0;
            }

            try
            {
                // Availability arrives as a number, and the cast maps it by position onto
                // AvailabilityValues: 3 becomes RunningFullPower and 8 becomes OffLine. The member
                // is then turned into text by WMIUtil.ToStringCamelCase.
                AvailabilityValues avail = (AvailabilityValues)WMIUtil.ToInteger(obj["Availability"]);
                tempmon.Availability = WMIUtil.ToStringCamelCase(avail);
            }
            catch(Exception )
            {
                tempmon.Availability = "Unknown";
            }

            return tempmon;
        }

        /// <summary>
        /// Members take the positional values 0 to 21, so their order must stay aligned with the
        /// numeric Availability codes that the cast in FillDetails depends on.
        /// </summary>
        public enum AvailabilityValues
        {
            NULL,
            Other,
            Unknown,
            RunningFullPower,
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
            Paused,
            NotReady,
            NotConfigured,
            Quiesced
        }

        /// <summary>
        /// Retrieves the details of the desktop monitors of a machine
        /// </summary>
        /// <param name="scope">Management scope of the machine to query</param>
        public static List<EntMonitor> GetMonitorDetails(ManagementScope scope)
        {
            _logger.Info("Collecting monitor details for machine " + scope.Path.Server);
            ObjectQuery opquery = null;
            ManagementObjectSearcher moSearcher = null;
            ManagementObjectCollection moReturn = null;
            List<EntMonitor> tempList = new List<EntMonitor>();

            try
            {
                opquery = new ObjectQuery("Select * from Win32_DesktopMonitor");

                moSearcher = new ManagementObjectSearcher(scope, opquery);
                moReturn = moSearcher.Get();

                // Capacity is set from the result count, so the list does not have to grow while
                // monitors are added.
                tempList.Capacity = moReturn.Count;

                //Loop through the response (Win32_DesktopMonitor) object to show the information
                foreach (ManagementBaseObject temp in moReturn)
                {
                    tempList.Add(FillDetails(temp));
                    // Each object is disposed as soon as its values have been copied into the
                    // EntMonitor.
                    temp.Dispose();
                }   //end of for loop
            }
            catch (Exception ex)
            {
                // If this happens partway through the loop, the monitors already added are kept,
                // so the caller receives a partial or empty list rather than null.
                _logger.Error("Exception is monitor collection " + ex.Message);
            }
            finally
            {
                // moReturn stays null when the query fails before Get returns, which is why it is
                // checked.
                if (moReturn != null) moReturn.Dispose();
                moSearcher.Dispose();
            }
            return tempList;
        }


    }
}
