/*
 * Holds the computer system record of one scanned machine as plain get/set properties. Most are
 * strings that start empty, plus a few flags and a startup delay. NodeName is the Name property,
 * so the node label is empty until Name is set. ClassName returns "Computer" and Icon a fixed
 * code. Setters store what they are given without checks, null included.
 */
using System;
using NetworkAssetManager.General;

namespace NetworkAssetManager.Entity
{
	/// <summary>
	/// The computer system record of a scanned machine (Win32_ComputerSystem).
	/// </summary>
	public class EntComputer : IEntity
	{
		/// <summary>
		/// String fields start as string.Empty rather than null, so readers such as NodeName get
		/// empty text for any value that was never set.
		/// </summary>
		string _BootupState = string.Empty;
		string _Caption = string.Empty;
		string _CurrentTimeZone = string.Empty;
		/// <summary>
		/// The bool fields and the int startup delay take the language defaults, false and 0, until
		/// they are assigned.
		/// </summary>
		bool _DaylightInEffect;
		string _Description = string.Empty;
		string _DNSHostName = string.Empty;
		string _Domain = string.Empty;
		/// <summary>
		/// This is held as a string, so no range or enum check applies to the stored value.
		/// </summary>
		string _DomainRole = string.Empty;
		bool _EnableDaylightSavingsTime;
		string _Manufacturer = string.Empty;
		string _Model = string.Empty;
		string _Name = string.Empty;
		bool _NetworkServerModeEnabled;
		bool _PartOfDomain;
		string _PCSystemType = string.Empty;
		string _PowerState = string.Empty;
		string _PowerSupplyState = string.Empty;
		string _PrimaryOwnerContact = string.Empty;
		string _PrimaryOwnerName = string.Empty;
		string _Roles = string.Empty;
		string _Status = string.Empty;
		string _SupportContactDescription = string.Empty;
		int _SystemStartupDelay;
		string _SystemStartupOptions = string.Empty;
		string _SystemType = string.Empty;
		string _ThermalState = string.Empty;
		string _UserName = string.Empty;
		string _WakeUpType = string.Empty;
		string _Workgroup = string.Empty;
		/// <summary>
		/// This starts at 0 and is only read and written through ScanID.
		/// </summary>
		private int _ScanID;
		/// <summary>
		/// This is only read, through ClassName, and has no setter, so every instance reports
		/// "Computer".
		/// </summary>
		string _ClassName = "Computer";

		#region IEntity Members

		public string NodeName
		{
			// Returns the Name field itself rather than a join, so setting Name also changes the
			// node label. DNSHostName and Caption play no part in it.
			get { return _Name; }
		}

		public int ScanID
		{
			get { return _ScanID; }
			set { _ScanID = value; }
		}

		public string BootupState
		{
			get { return _BootupState; }
			set { _BootupState = value; }
		}

		public string Caption
		{
			get { return _Caption; }
			set { _Caption = value; }
		}

		public string CurrentTimeZone
		{
			get { return _CurrentTimeZone; }
			set { _CurrentTimeZone = value; }
		}

		public bool DaylightInEffect
		{
			get { return _DaylightInEffect; }
			set { _DaylightInEffect = value; }
		}

		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}

		public string DNSHostName
		{
			get { return _DNSHostName; }
			set { _DNSHostName = value; }
		}

		public string Domain
		{
			get { return _Domain; }
			set { _Domain = value; }
		}

		public string DomainRole
		{
			get { return _DomainRole; }
			set { _DomainRole = value; }
		}

		public bool EnableDaylightSavingsTime
		{
			get { return _EnableDaylightSavingsTime; }
			set { _EnableDaylightSavingsTime = value; }
		}

		public string Manufacturer
		{
			get { return _Manufacturer; }
			set { _Manufacturer = value; }
		}

		public string Model
		{
			get { return _Model; }
			set { _Model = value; }
		}

		/// <summary>
		/// Name also backs NodeName, so it is the one property that decides how the record is
		/// labelled.
		/// </summary>
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public bool NetworkServerModeEnabled
		{
			get { return _NetworkServerModeEnabled; }
			set { _NetworkServerModeEnabled = value; }
		}

		public bool PartOfDomain
		{
			get { return _PartOfDomain; }
			set { _PartOfDomain = value; }
		}

		public string PCSystemType
		{
			get { return _PCSystemType; }
			set { _PCSystemType = value; }
		}

		public string PowerState
		{
			get { return _PowerState; }
			set { _PowerState = value; }
		}

		public string PowerSupplyState
		{
			get { return _PowerSupplyState; }
			set { _PowerSupplyState = value; }
		}

		public string PrimaryOwnerContact
		{
			get { return _PrimaryOwnerContact; }
			set { _PrimaryOwnerContact = value; }
		}

		public string PrimaryOwnerName
		{
			get { return _PrimaryOwnerName; }
			set { _PrimaryOwnerName = value; }
		}

		public string Roles
		{
			get { return _Roles; }
			set { _Roles = value; }
		}

		public string Status
		{
			get { return _Status; }
			set { _Status = value; }
		}

		public string SupportContactDescription
		{
			get { return _SupportContactDescription; }
			set { _SupportContactDescription = value; }
		}

		/// <summary>
		/// A plain int with no unit or range check, so negative values are stored as well.
		/// </summary>
		public int SystemStartupDelay
		{
			get { return _SystemStartupDelay; }
			set { _SystemStartupDelay = value; }
		}

		public string SystemStartupOptions
		{
			get { return _SystemStartupOptions; }
			set { _SystemStartupOptions = value; }
		}

		public string SystemType
		{
			get { return _SystemType; }
			set { _SystemType = value; }
		}

		public string ThermalState
		{
			get { return _ThermalState; }
			set { _ThermalState = value; }
		}

		public string UserName
		{
			get { return _UserName; }
			set { _UserName = value; }
		}

		public string WakeUpType
		{
			get { return _WakeUpType; }
			set { _WakeUpType = value; }
		}

		public string Workgroup
		{
			get { return _Workgroup; }
			set { _Workgroup = value; }
		}

		public string ClassName
		{
			get { return _ClassName; }
		}

		/// <summary>
		/// Returns the same ImageCode.Computer for every instance, whatever the field values are.
		/// </summary>
		public ImageCode Icon
		{
			get { return ImageCode.Computer; }
		}
		#endregion
	}
}
