/*
 * Holds one memory module as plain string properties that start empty. NodeName joins device
 * locator and capacity, ClassName is fixed to "Memory" and Icon to its own code.
 */
using System;
using NetworkAssetManager.General;

namespace NetworkAssetManager.Entity
{
	/// <summary>
	/// One memory module of a scanned machine (Win32_PhysicalMemory).
	/// </summary>
	public class EntMemory : IEntity
	{
		string _BankLabel = string.Empty;
		/// <summary>
		/// Capacity and Speed are text rather than numbers, so they must be parsed before any sum
		/// or comparison.
		/// </summary>
		string _Capacity = string.Empty;
		string _DeviceLocator = string.Empty;
		string _FormFactor = string.Empty;
		string _Manufacturer = string.Empty;
		string _MemoryType = string.Empty;
		string _Speed = string.Empty;
		private int _ScanID;
		string _ClassName = "Memory";

		#region IEntity Members

		public string NodeName
		{
			// The two values are joined with one space, so locator "DIMM0" and capacity "4096"
			// give "DIMM0 4096". If both are unset, the label is a single space.
			get { return _DeviceLocator + " " + _Capacity; }
		}

		public int ScanID
		{
			get { return _ScanID; }
			set { _ScanID = value; }
		}

		public string BankLabel
		{
			get { return _BankLabel; }
			set { _BankLabel = value; }
		}

		public string Capacity
		{
			get { return _Capacity; }
			set { _Capacity = value; }
		}

		public string DeviceLocator
		{
			get { return _DeviceLocator; }
			set { _DeviceLocator = value; }
		}

		public string FormFactor
		{
			get { return _FormFactor; }
			set { _FormFactor = value; }
		}

		public string Manufacturer
		{
			get { return _Manufacturer; }
			set { _Manufacturer = value; }
		}

		public string MemoryType
		{
			get { return _MemoryType; }
			set { _MemoryType = value; }
		}

		public string Speed
		{
			get { return _Speed; }
			set { _Speed = value; }
		}

		public string ClassName
		{
			get { return _ClassName; }
		}

		public ImageCode Icon
		{
			get { return ImageCode.Memory; }
		}
		#endregion
	}
}
