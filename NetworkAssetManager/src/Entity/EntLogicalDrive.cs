/*
 * Holds one logical drive as plain properties. Sizes are doubles, and free space also appears as a
 * whole-number percentage that the caller sets. NodeName is the drive name, ClassName is fixed to
 * "LogicalDrive" and Icon to its own code.
 */
using System;
using NetworkAssetManager.General;

namespace NetworkAssetManager.Entity
{
	/// <summary>
	/// One logical drive of a scanned machine (Win32_LogicalDisk); sizes are in bytes.
	/// </summary>
	public class EntLogicalDrive : IEntity
	{
		string _Description = string.Empty;
		string _FileSystem = string.Empty;
		/// <summary>
		/// A double holds byte counts beyond the int range without overflow.
		/// </summary>
		double _FreeSpace_s;
		string _Name = string.Empty;
		string _SerialNumber = string.Empty;
		double _Size_s;
		string _VolumeLabel = string.Empty;
		/// <summary>
		/// This is set on its own, apart from FreeSpace_s and Size_s. Nothing here computes it or
		/// keeps it in step with them, and no 0 to 100 range is enforced.
		/// </summary>
		int _PercentageFreeSpace;
		private int _ScanID;
		string _ClassName = "LogicalDrive";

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

		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}

		public string FileSystem
		{
			get { return _FileSystem; }
			set { _FileSystem = value; }
		}

		public double FreeSpace_s
		{
			get { return _FreeSpace_s; }
			set { _FreeSpace_s = value; }
		}

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string SerialNumber
		{
			get { return _SerialNumber; }
			set { _SerialNumber = value; }
		}

		public double Size_s
		{
			get { return _Size_s; }
			set { _Size_s = value; }
		}

		public string VolumeLabel
		{
			get { return _VolumeLabel; }
			set { _VolumeLabel = value; }
		}

		public int PercentageFreeSpace
		{
			get { return _PercentageFreeSpace; }
			set { _PercentageFreeSpace = value; }
		}

		public string ClassName
		{
			get { return _ClassName; }
		}

		public ImageCode Icon
		{
			get { return ImageCode.LogicalDrive; }
		}
		#endregion
	}
}
