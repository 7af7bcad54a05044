using System;

namespace NetworkAssetManager.Network
{
    /// <summary>
    /// Search type
    /// </summary>
    public enum SearchType
    {
        Domain,
        Machines
    }
}

namespace NetworkAssetManager.General
{
    /// <summary>
    /// Queued work receives its state along with the time it was enqueued.
    /// </summary>
    public delegate void WorkRequestDelegate(Object state, DateTime requestEnqueueTime);
    public delegate void ThreadPoolDelegate();

    /// <summary>
    /// All possible values of unit with respect to disk space
    /// </summary>
    public enum Units
    {
        B,
        KB,
        MB,
        GB,
        /// <summary>
        /// Auto sits beside the fixed sizes B, KB, MB and GB as a separate choice.
        /// </summary>
        Auto
    }


    /// <summary>
    /// Integrated report types
    /// </summary>
    public enum ReportsType
    {
        OSInstall,
        LowDiskPercent,
        DiskUtilization,
        HardwareComponents
    }

    /// <summary>
    /// Waitable timer interface
    /// </summary>
    public interface IWorkRequest
    {
        bool Cancel();
    }
    /// <summary>
    /// Kinds of inventory item a scan stores, one table each
    /// </summary>
    public enum EntityType
    {
        Processor,
        OS,
        Bios,
        MotherBoard,
        Disk,
        Memory,
        LogicalDrive,
        CDRom,
        Video,
        Multimedia,
        Monitor,
        Share,
        StartUp,
        Hotfix,
        Processes,
        Softwares,
        Services,
        IPRoutes,
        EnvironmentVar,
        Computer,
        Printer,
        UserGroup,
        NetworkAdapter
    }

    /// <summary>
    /// Image shown beside an inventory item in the tree
    /// </summary>
    public enum ImageCode
    {
        Processor,
        OS,
        Bios,
        MotherBoard,
        Disk,
        Memory,
        LogicalDrive,
        CDRom,
        Video,
        Multimedia,
        Monitor,
        Share,
        StartUp,
        Hotfix,
        Processes,
        Services,
        IPRoutes,
        EnvironmentVar,
        Computer,
        Printer,
        UserGroup,
        NetworkAdapter
    }

    /// <summary>
    /// Result code of database operation
    /// </summary>
    public enum DBCode
    {
        /// <summary>
        /// Error is 0, so an unassigned DBCode reads as Error, not Ok.
        /// </summary>
        Error=0,
        Ok
    }
    /// <summary>
    /// Database operations
    /// </summary>
    public  enum DBOperations
    {
        Insert,
        Delete,
        Update,
    }
}
