/*
 * Reads the Win32_ComputerSystem class over a caller-supplied WMI scope and turns each returned
 * instance into an EntComputer. GetComputerDetails runs the query and hands each result object to
 * FillDetails, which copies the properties one at a time. Numeric code properties are cast to the
 * nested enums, and the enum name is passed through SplitCamelCase to get display text. Every
 * property read sits in its own try/catch, so a missing or badly typed value leaves a default and
 * the remaining properties are still filled.
 */
using System;
using System.Collections.Generic;
using System.Management;
using log4net;
namespace NetworkAssetManager.WMI
{
    class Computer
    {
        /// <summary>
        /// Values are numbered implicitly from 0 to 5, so a DomainRole code of 3 casts to
        /// MemberServer.
        /// </summary>
        public enum DomainRoleValues
        {
            StandaloneWorkstation = 0, // Standalone Workstation
            MemberWorkstation,  // Member Workstation
            StandaloneServer,   // Standalone Server
            MemberServer,       // Member Server     
            BackupDomainController,     // Backup Domain Controller
            PrimaryDomainController, // Primary Domain Controller
        };

        /// <summary>
        /// Implicit numbering runs from 0 to 7, matching the PowerState codes cast in FillDetails.
        /// </summary>
        public enum PowerStateValues
        {
            Unknown = 0, // Unknown
            FullPower,  // Full Power
            PowerSaveLowPowerMode, // Power Save - Low Power Mode     
            PowerSaveStandby,     // Power Save - Standby     
            PowerSaveUnknown, // Power Save - Unknown     
            PowerCycle,  // Power Cycle             
            PowerOff, // Power Off         
            PowerSaveWarning, // Power Save - Warning                      
        }

        /// <summary>
        /// Numbering starts at 1, so a code of 0 is not a named member; this enum is shared by
        /// PowerSupplyState and ThermalState.
        /// </summary>
        public enum StateValues
        {
            Other = 1, // Other
            Unknown = 2,  // Unknown
            Safe = 3, // Safe     
            Warning = 4,     // Warning     
            Critical = 5, // Critical     
            Nonrecoverable = 6,  // Nonrecoverable
        }

        /// <summary>
        /// Explicit values 0 to 8 are the PCSystemType codes cast in FillDetails.
        /// </summary>
        public enum PCSystemTypeValues
        {
            Unspecified = 0, // Unspecified
            Desktop = 1,  // Desktop
            Mobile = 2, // Mobile     
            Workstation = 3,     // Workstation     
            EnterpriseServer = 4, // EnterpriseServer     
            SmallOfficeAndHomeOfficeServer = 5, // Small Office and Home Office Server
            AppliancePC = 6,   // Appliance PC
            PerformanceServer = 7, // Performance Server          
            Maximum = 8, // Maximum             
        }

        /// <summary>
        /// Explicit values 0 to 8 are the WakeUpType codes cast in FillDetails.
        /// </summary>
        public enum WakeupTypeValues
        {
            Reserved = 0, // Reserved
            Other = 1,  // Other
            Unknown = 2, // Unknown     
            APMTimer = 3,     // APM Timer     
            ModemRing = 4, // Modem Ring     
            LANRemote = 5, // LAN Remote     
            PowerSwitch = 6,  // Power Switch     
            PCIPME = 7, // PCI PME
            ACPowerRestored = 8, // AC Power Restored
        }

        /// <summary>
        /// Builds one EntComputer from a single result object; it never throws, because each failed
        /// read falls back to a per-property default.
        /// </summary>
        private static NetworkAssetManager.Entity.EntComputer FillDetails(ManagementBaseObject obj)
        {
            NetworkAssetManager.Entity.EntComputer machine = new NetworkAssetManager.Entity.EntComputer();

            try { machine.BootupState = WMIUtil.ToString(obj["BootupState"]); }
            catch (Exception) { machine.BootupState = ""; }

            try { machine.Caption = WMIUtil.ToString(obj["Caption"]); }
            catch (Exception) { machine.Caption = ""; }

            try
            {
                // The value is treated as a minute offset and the sign is written out by hand, so
                // -300 becomes "GMT -300 minutes" and 60 becomes "GMT +60 minutes".
                int val = WMIUtil.ToInteger(obj["CurrentTimeZone"]);
                if (val < 0)
                {
                    machine.CurrentTimeZone = "GMT -" + (-val).ToString() + " minutes";
                }
                else
                {
                    machine.CurrentTimeZone = "GMT +" + val.ToString() + " minutes";
                }
            }
            catch (Exception) { machine.CurrentTimeZone = ""; }

            // Unboxing a null property value to bool throws NullReferenceException, which lands in
            // the catch and gives false.
            try { machine.DaylightInEffect = (bool)obj["DaylightInEffect"]; }
            catch (Exception) { machine.DaylightInEffect = false; }

            try { machine.Description = WMIUtil.ToString(obj["Description"]); }
            catch (Exception) { machine.Description = ""; }

            try { machine.DNSHostName = WMIUtil.ToString(obj["DNSHostName"]); }
            catch (Exception) { machine.DNSHostName = "N/A"; }

            try { machine.Domain = WMIUtil.ToString(obj["Domain"]); }
            catch (Exception) { machine.Domain = ""; }

            try
            {
                // Casting an int to an enum does not throw for undefined codes; a code such as 9
                // stays numeric, and ToString then yields "9" instead of a role name.
                DomainRoleValues role = (DomainRoleValues)WMIUtil.ToInteger(obj["DomainRole"]);
                machine.DomainRole = WMIUtil.SplitCamelCase(role.ToString());
            }
            catch (Exception) { machine.DomainRole = ""; }

            try { machine.EnableDaylightSavingsTime = (bool)obj["EnableDaylightSavingsTime"]; }
            catch (Exception) { machine.EnableDaylightSavingsTime = false; }

            try { machine.Manufacturer = WMIUtil.ToString(obj["Manufacturer"]); }
            catch (Exception) { machine.Manufacturer = ""; }

            try { machine.Model = WMIUtil.ToString(obj["Model"]); }
            catch (Exception) { machine.Model = ""; }

            try { machine.Name = WMIUtil.ToString(obj["Name"]); }
            catch (Exception) { machine.Name = ""; }

            try { machine.NetworkServerModeEnabled = (bool)obj["NetworkServerModeEnabled"]; }
            catch (Exception) { machine.NetworkServerModeEnabled = false; }

            try { machine.PartOfDomain = (bool)obj["PartOfDomain"]; }
            catch (Exception) { machine.PartOfDomain = false; }

            try
            {
                PCSystemTypeValues type = (PCSystemTypeValues)WMIUtil.ToInteger(obj["PCSystemType"]);
                machine.PCSystemType = WMIUtil.SplitCamelCase(type.ToString());
            }
            catch (Exception) { machine.PCSystemType = "Unknown"; }

            try
            {
                PowerStateValues pwr = (PowerStateValues)WMIUtil.ToInteger(obj["PowerState"]);
                machine.PowerState = WMIUtil.SplitCamelCase(pwr.ToString());
            }
            catch (Exception) { machine.PowerState = ""; }

            try
            {
                // A code of 0 is not a StateValues member, so ToString produces "0" instead of a
                // name.
                StateValues pws = (StateValues)WMIUtil.ToInteger(obj["PowerSupplyState"]);
                machine.PowerSupplyState = WMIUtil.SplitCamelCase(pws.ToString());
            }
            catch (Exception) { machine.PowerSupplyState = ""; }

            try { machine.PrimaryOwnerContact = WMIUtil.ToString(obj["PrimaryOwnerContact"]); }
            catch (Exception) { machine.PrimaryOwnerContact = ""; }

            try { machine.PrimaryOwnerName = WMIUtil.ToString(obj["PrimaryOwnerName"]); }
            catch (Exception) { machine.PrimaryOwnerName = ""; }

            // Roles is an array property, so it goes through StringArrayToString rather than
            // ToString.
            try { machine.Roles = WMIUtil.StringArrayToString(obj["Roles"]); }
            catch (Exception) { machine.Roles = ""; }

            try { machine.Status = WMIUtil.ToString(obj["Status"]); }
            catch (Exception) { machine.Status = ""; }

            try { machine.SupportContactDescription = WMIUtil.ToString(obj["SupportContactDescription"]); }
            catch (Exception) { machine.SupportContactDescription = ""; }

            try { machine.SystemStartupDelay = WMIUtil.ToInteger(obj["SystemStartupDelay"]); }
            catch (Exception) { machine.SystemStartupDelay = -1; }

            try { machine.SystemStartupOptions = WMIUtil.StringArrayToString(obj["SystemStartupOptions"]); }
            catch (Exception) { machine.SystemStartupOptions = ""; }

            try { machine.SystemType = WMIUtil.ToString(obj["SystemType"]); }
            catch (Exception) { machine.SystemType = ""; }

            try
            {
                StateValues ts = (StateValues)WMIUtil.ToInteger(obj["ThermalState"]);
                machine.ThermalState = WMIUtil.SplitCamelCase(ts.ToString());
            }
            catch (Exception) { machine.ThermalState = ""; }

            try { machine.UserName = WMIUtil.ToString(obj["UserName"]); }
            catch (Exception) { machine.UserName = ""; }

            try
            {
                // The property is read under the name "WakeUpType", while the enum type is spelled
                // WakeupTypeValues.
                WakeupTypeValues wut = (WakeupTypeValues)WMIUtil.ToInteger(obj["WakeUpType"]);
                machine.WakeUpType = WMIUtil.SplitCamelCase(wut.ToString());
            }
            catch (Exception) { machine.WakeUpType = ""; }

            try { machine.Workgroup = WMIUtil.ToString(obj["Workgroup"]); }
            catch (Exception) { machine.Workgroup = ""; }

            return machine;
        }


        /// <summary>
        /// One static logger serves all calls, which are all static.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Computer));


        /// <summary>
        /// Returns one entry per Win32_ComputerSystem instance found through the scope; on any
        /// exception it logs the message and returns what was gathered up to that point, possibly
        /// an empty list.
        /// </summary>
        public static List<NetworkAssetManager.Entity.EntComputer> GetComputerDetails(ManagementScope scope)
        {
             _logger.Info("Collecting Computer details for machine " + scope.Path.Server);
             ObjectQuery query = null;
             ManagementObjectSearcher searcher = null;
             ManagementObjectCollection col = null;
             List<NetworkAssetManager.Entity.EntComputer> computers = new List<NetworkAssetManager.Entity.EntComputer>(); 
            
            try
            {
                query = new ObjectQuery("Select * from Win32_ComputerSystem");
                searcher = new ManagementObjectSearcher(scope, query);
                col = searcher.Get();

                // Sizes the list to the result count before adding entries.
                computers.Capacity = col.Count;

                foreach (ManagementBaseObject obj in col)
                {
                    computers.Add(FillDetails(obj));
                    // Each result object is disposed as soon as FillDetails has copied its values
                    // into the entity.
                    obj.Dispose();
                }

            }
            catch (Exception exp)
            {
                _logger.Error("Exception is Computer information collection " + exp.Message);
               
            }
            finally
            {
                // col is null when the query failed before Get returned, hence the check.
                if (col != null) col.Dispose();
                searcher.Dispose();
            }

            return computers;
        }

    }
}
