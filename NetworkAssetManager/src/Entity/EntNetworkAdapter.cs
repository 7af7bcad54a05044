/*
 * Holds one network adapter as plain string properties that start empty. NodeName is the adapter
 * name, ClassName is fixed to "NetworkAdapter" and Icon to its own code.
 */
using System;
using NetworkAssetManager.General;

namespace NetworkAssetManager.Entity
{
	/// <summary>
	/// One network adapter of a scanned machine (Win32_NetworkAdapter).
	/// </summary>
	public class EntNetworkAdapter : IEntity
	{
		/// <summary>
		/// The MAC address is stored as given, with no format check or normalisation.
		/// </summary>
		string _AdapterMACAddress = string.Empty;
		string _AdapterType = string.Empty;
		string _Description = string.Empty;
		string _Manufacturer = string.Empty;
		string _Name = string.Empty;
		string _Availability = string.Empty;
		private int _ScanID;
		string _ClassName = "NetworkAdapter";

		#region IEntity Members

		public string NodeName
		{
			// Only Name labels the node, so adapters that share a name show the same label even
			// when their MAC addresses differ.
			get { return _Name; }
		}

		public int ScanID
		{
			get { return _ScanID; }
			set { _ScanID = value; }
		}

		public string AdapterMACAddress
		{
			get { return _AdapterMACAddress; }
			set { _AdapterMACAddress = value; }
		}

		public string AdapterType
		{
			get { return _AdapterType; }
			set { _AdapterType = value; }
		}

		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}

		public string Manufacturer
		{
			get { return _Manufacturer; }
			set { _Manufacturer = value; }
		}

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string Availability
		{
			get { return _Availability; }
			set { _Availability = value; }
		}

		public string ClassName
		{
			get { return _ClassName; }
		}

		public ImageCode Icon
		{
			get { return ImageCode.NetworkAdapter; }
		}
		#endregion
	}
}
