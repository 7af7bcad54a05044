/*
 * Reads every Win32_Printer instance from a WMI scope and turns each one into an EntPrinter made
 * of display strings, numbers and flags. GetPrinterDetails runs the query and hands each result to
 * FillDetails. FillDetails reads one property at a time, each in its own try, so a missing or
 * mistyped value only blanks that one field. Numeric codes become readable text in one of two
 * ways: bit flags are decoded in GetPrinterAttributes, and other codes are cast to one of the
 * private enums whose member name is then split with WMIUtil.SplitCamelCase. WMIUtil also supplies
 * the null-tolerant ToString and ToInteger conversions used for the remaining fields.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Linq;
using log4net;
using NetworkAssetManager.Entity;

namespace NetworkAssetManager.WMI
{
    class Printer
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Printer));
        /// <summary>
        /// Numbering starts at 1 and each later member takes the next integer, so a code becomes a
        /// name by a plain cast; a code with no member, such as 0, prints as its digits.
        /// </summary>
        private enum PrinterState
        {
            Paused = 1,
            Error,
            PendingDeletion,
            PaperJam,
            PaperOut,
            ManualFeed,
            PaperProblem,
            Offline,
            IOActive,
            Busy,
            Printing,
            OutputBinFull,
            NotAvailable,
            Waiting,
            Processing,
            Initialization,
            WarmingUp,
            TonerLow,
            NoToner,
            PagePunt,
            UserInterventionRequired,
            OutOfMemory,
            DoorOpen,
            ServerUnknown,
            PowerSave
        }

        /// <summary>
        /// Members run from 1 to 7 in order; FillDetails casts the PrinterStatus code straight to
        /// this type.
        /// </summary>
        private enum PrinterStatus
        {
            Other = 1,
            Unknown,
            Idle,
            Printing,
            WarmingUp,
            StoppedPrinting,
            Offline
        }

        /// <summary>
        /// Starts at 0, unlike the other two enums, so the last member PowerSaveWarning is 17.
        /// </summary>
        private enum AvailabilityValues
        {
            NA = 0, 
            Other, 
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
            PowerSaveWarning
        }




        /// <summary>
        /// Gets the printer attributes from it's UINT32 value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string GetPrinterAttributes(UInt32 value)
        {
            // Builds a comma-separated list from the names of the set bits, checked from the
            // lowest bit upward, so names appear in bit order; bits above 0x2000 are ignored.
            string str = string.Empty;

            if ((value & 0x01) == 0x01)
            {
                str = str + "Queued,";
            }
            if ((value & 0x02) == 0x02)
            {
                str = str + "Direct,";
            }
            if ((value & 0x04) == 0x04)
            {
                str = str + "Default,";
            }
            if ((value & 0x08) == 0x08)
            {
                str = str + "Shared,";
            }
            if ((value & 0x10) == 0x10)
            {
                str = str + "Network,";
            }
            if ((value & 0x20) == 0x20)
            {
                str = str + "Hidden,";
            }
            if ((value & 0x40) == 0x40)
            {
                str = str + "Local,";
            }
            if ((value & 0x80) == 0x80)
            {
                str = str + "EnableDevQ,";
            }
            if ((value & 0x100) == 0x100)
            {
                str = str + "Keep Printed Jobs,";
            }
            if ((value & 0x200) == 0x200)
            {
                str = str + "DoCompleteFirst,";
            }
            if ((value & 0x400) == 0x400)
            {
                str = str + "WorkOffline,";
            }
            if ((value & 0x800) == 0x800)
            {
                str = str + "EnableBIDI,";
            }
            if ((value & 0x1000) == 0x1000)
            {
                str = str + "Allow only raw data type jobs to be spooled.,";
            }
            if ((value & 0x2000) == 0x2000)
            {
                str = str + "Published,";
            }
            // Removes the separator left after the last name: 0x0C gives "Default,Shared," and
            // then "Default,Shared", and a value of 0 gives an empty string. Only commas and
            // spaces are stripped, so the full stop in the raw-data text stays.
            str = str.TrimEnd(new char[] { ',', ' ' });
            return str;
        }


        /// <summary>
        /// Gets the printer details from the given management object. Returns the Printer object
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private static EntPrinter FillDetails(ManagementBaseObject obj)
        {
            EntPrinter ep = new EntPrinter();

            try
            {
                // The boxed value is unboxed straight to UInt32, so a null or any other numeric
                // type throws, and the catch leaves Attributes empty.
                ep.Attributes = GetPrinterAttributes((System.UInt32)obj["Attributes"]);
            }
            catch (System.Exception)
            {
                ep.Attributes = "";
            }

            try
            {
                // ToInteger returns 0 for null, which is the NA member here; Convert.ToInt32 can
                // throw on an out-of-range value, and the catch turns that into an empty string.
                AvailabilityValues enAV = (AvailabilityValues)WMIUtil.ToInteger(obj["Availability"]);
                ep.Availability = WMIUtil.SplitCamelCase(enAV.ToString());
            }
            catch (System.Exception)
            {
                ep.Availability = "";
            }

            try
            {
                // WMIUtil.ToString returns an empty string for null, so a missing value still
                // yields the suffix on its own.
                ep.AveragePagesPerMinute = WMIUtil.ToString(obj["AveragePagesPerMinute"]) + " pages per minute";
            }
            catch (System.Exception)
            {
                ep.AveragePagesPerMinute = "";
            }

            try
            {
                ep.Caption = WMIUtil.ToString(obj["Caption"]);
            }
            catch (System.Exception)
            {
                ep.Caption = "";
            }

            try
            {
                ep.HorizontalResolution = WMIUtil.ToInteger(obj["HorizontalResolution"]);
            }
            catch (System.Exception)
            {
                ep.HorizontalResolution = 0;
            }

            try
            {
                ep.VerticalResolution = WMIUtil.ToInteger(obj["VerticalResolution"]);
            }
            catch (System.Exception)
            {
                ep.VerticalResolution = 0;
            }

            try
            {
                // The unboxing cast throws when the property is null, and the catch then reports
                // the printer as not local; Network and Shared below work the same way.
                ep.Local = (bool)obj["Local"];
            }
            catch (System.Exception)
            {
                ep.Local = false;
            }

            try
            {
                ep.Network = (bool)obj["Network"];
            }
            catch (System.Exception)
            {
                ep.Network = false;
            }

            try
            {
                ep.Shared = (bool)obj["Shared"];
            }
            catch (System.Exception)
            {
                ep.Shared = false;
            }

            try
            {
                ep.Location = WMIUtil.ToString(obj["Location"]);
            }
            catch (System.Exception)
            {
                ep.Location = "";
            }

            try
            {
                ep.PortName = WMIUtil.ToString(obj["PortName"]);
            }
            catch (System.Exception)
            {
                ep.PortName = "";
            }

            try
            {
                // Unlike Availability, the value 0 has no member here, so it prints as "0", which
                // SplitCamelCase leaves unchanged.
                PrinterState enPS = (PrinterState)WMIUtil.ToInteger(obj["PrinterState"]);
                ep.PrinterState = WMIUtil.SplitCamelCase(enPS.ToString());
            }
            catch (System.Exception)
            {
                ep.PrinterState = "";
            }

            try
            {
                PrinterStatus enStatus = (PrinterStatus)WMIUtil.ToInteger(obj["PrinterStatus"]);
                ep.PrinterStatus = WMIUtil.SplitCamelCase(enStatus.ToString());
            }
            catch (System.Exception)
            {
                ep.PrinterStatus = "";
            }

            try
            {
                ep.ServerName = WMIUtil.ToString(obj["ServerName"]);
            }
            catch (System.Exception)
            {
                ep.ServerName = "";
            }

            try
            {
                ep.ShareName = WMIUtil.ToString(obj["ShareName"]);
            }
            catch (System.Exception)
            {
                ep.ShareName = "";
            }

            // Every field has been assigned, either from the object or from its fallback, so one
            // bad property never leaves the entity half filled.
            return ep;
        }


        /// <summary>
        /// Gets the printer details for the given machine
        /// </summary>
        /// <param name="scope"></param>
        /// <returns></returns>
        public static List<EntPrinter> GetPrinterDetails(ManagementScope scope)
        {
            // The server name appears only in the log text; the query runs against the scope as
            // given.
            _logger.Info(@"Collecting printer details for machine " + scope.Path.Server);
            ObjectQuery oQuery = null;
            ManagementObjectSearcher searcher = null;
            ManagementObjectCollection moCollection = null;
            List<EntPrinter> details = new List<EntPrinter>();

            try
            {
                //initialize
                oQuery = new ObjectQuery("Select * from Win32_Printer");
                searcher = new ManagementObjectSearcher(scope, oQuery);
                moCollection = searcher.Get();
                // Presizes the list to the number of results, so adding them does not regrow it.
                details.Capacity = moCollection.Count;
                foreach (ManagementBaseObject mo in moCollection)
                {
                  
                    EntPrinter objInfo = FillDetails(mo);
                    details.Add(objInfo);
                    // FillDetails copies every value into strings, numbers and flags, so each WMI
                    // object can be released as soon as it has been read.
                    mo.Dispose();
                }
            }
            catch (System.Exception e)
            {
                // Only the message is logged and nothing is rethrown, so the caller gets the
                // printers read before the failure, or an empty list.
                _logger.Error(@"Exception in printer collection " + e.Message);
            }
            finally
            {
                if (moCollection != null) moCollection.Dispose();
                searcher.Dispose();
            }
            return details;
        }
    }
}
