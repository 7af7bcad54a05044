/*
 * Holds the operating system record as plain properties: two dates, plus strings for name, build,
 * version, service pack and keys. NodeName is the OS name, ClassName is fixed to "OS" and Icon to
 * its own code.
 */
using System;
using NetworkAssetManager.General;

namespace NetworkAssetManager.Entity
{
	/// <summary>
	/// The operating system of a scanned machine (Win32_OperatingSystem).
	/// </summary>
	public class EntOS : IEntity
	{
		/// <summary>
		/// Both dates stay DateTime.MinValue until they are assigned, and no member here checks or
		/// converts them.
		/// </summary>
		DateTime _InstallDate = DateTime.MinValue;
		DateTime _LastBootupTime = DateTime.MinValue;
		string _Name = string.Empty;
		/// <summary>
		/// BuildNo and Version are strings, so they compare as text rather than as numbers.
		/// </summary>
		string _BuildNo = string.Empty;
		string _Version = string.Empty;
		string _ServicePack = string.Empty;
		string _WindowsID = string.Empty;
		string _SerialKey = string.Empty;
		private int _ScanID;
		string _ClassName = "OS";

		#region IEntity Members

		public string NodeName
		{
			get { return _Name; }
		}

		public int ScanID
		{
			get { return _ScanID; }
			set { _ScanID = value; }
		}

		public DateTime InstallDate
		{
			get { return _InstallDate; }
			set { _InstallDate = value; }
		}

		public DateTime LastBootupTime
		{
			get { return _LastBootupTime; }
			set { _LastBootupTime = value; }
		}

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string BuildNo
		{
			get { return _BuildNo; }
			set { _BuildNo = value; }
		}

		public string Version
		{
			get { return _Version; }
			set { _Version = value; }
		}

		public string ServicePack
		{
			get { return _ServicePack; }
			set { _ServicePack = value; }
		}

		public string WindowsID
		{
			get { return _WindowsID; }
			set { _WindowsID = value; }
		}

		public string SerialKey
		{
			get { return _SerialKey; }
			set { _SerialKey = value; }
		}

		public string ClassName
		{
			get { return _ClassName; }
		}

		public ImageCode Icon
		{
			get { return ImageCode.OS; }
		}
		#endregion
	}
}
