/*
 * Holds one processor's scanned details as plain properties, stored as given with no validation.
 * EntityBaseDb treats each read-write property as a column of the table named by ClassName, so
 * adding a property here needs a same-named column, while the get-only NodeName, Icon and
 * ClassName are skipped when saving and loading.
 */
using System;
using NetworkAssetManager.General;

namespace NetworkAssetManager.Entity
{
	public class EntProcessor : IEntity
	{
		string _DeviceID = string.Empty;
		string _Name = string.Empty;
		string _Manufacturer = string.Empty;
		string _ClockSpeed = string.Empty;
		string _Architecture = string.Empty;
		private int _ScanID;
		private int _L2CacheSize;
		private int _L2CacheSpeed;
		string _SocketType = string.Empty;
		string _Version = string.Empty;
		string _ClassName = "Processor";

		#region IEntity Members

		public string NodeName
		{
			// Display label joining device ID and clock speed with a space, e.g. "CPU0" and "2400"
			// give "CPU0 2400"; empty fields still leave the space.
			get { return _DeviceID + " " + _ClockSpeed; }
		}

		public int ScanID
		{
			get { return _ScanID; }
			set { _ScanID = value; }
		}

		public string DeviceID
		{
			get { return _DeviceID; }
			set { _DeviceID = value; }
		}

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string Manufacturer
		{
			get { return _Manufacturer; }
			set { _Manufacturer = value; }
		}

		public string ClockSpeed
		{
			get { return _ClockSpeed; }
			set { _ClockSpeed = value; }
		}

		public string Architecture
		{
			get { return _Architecture; }
			set { _Architecture = value; }
		}

		public int L2CacheSize
		{
			get { return _L2CacheSize; }
			set { _L2CacheSize = value; }
		}

		public int L2CacheSpeed
		{
			get { return _L2CacheSpeed; }
			set { _L2CacheSpeed = value; }
		}

		public string SocketType
		{
			get { return _SocketType; }
			set { _SocketType = value; }
		}

		public string Version
		{
			get { return _Version; }
			set { _Version = value; }
		}

		public string ClassName
		{
			get { return _ClassName; }
		}

		public ImageCode Icon
		{
			get { return ImageCode.Processor; }
		}
		#endregion
	}
}
