/*
 * Holds one BIOS record as plain properties. The IEntity members add a NodeName joined from
 * manufacturer and version, a ClassName fixed to "Bios" and a fixed icon code.
 */
using System;
using NetworkAssetManager.General;

namespace NetworkAssetManager.Entity
{
	/// <summary>
	/// One BIOS record of a scanned machine (Win32_BIOS).
	/// </summary>
	public class EntBios : IEntity
	{
		DateTime _ReleaseDate = DateTime.MinValue;
		string _Manufacturer = string.Empty;
		string _Version = string.Empty;
		private int _ScanID;
		string _ClassName = "Bios";

		#region IEntity Members

		public string NodeName
		{
			// The two values are joined with one space, so "Acme" and "1.02" give "Acme 1.02".
			// With neither set, the name is a single space.
			get { return _Manufacturer + " " + _Version; }
		}

		public int ScanID
		{
			get { return _ScanID; }
			set { _ScanID = value; }
		}

		public DateTime ReleaseDate
		{
			get { return _ReleaseDate; }
			set { _ReleaseDate = value; }
		}

		public string Manufacturer
		{
			get { return _Manufacturer; }
			set { _Manufacturer = value; }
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
			get { return ImageCode.Bios; }
		}
		#endregion
	}
}
