using System;
using NetworkAssetManager.General;

namespace NetworkAssetManager.Entity
{
	/// <summary>
	/// Disk drive of a scanned machine; no collector fills it yet.
	/// </summary>
	public class EntDisk : IEntity
	{
		private int _ScanID;
		string _ClassName = "Disk";

		#region IEntity Members

		public string NodeName
		{
			get { return _ClassName; }
		}

		public int ScanID
		{
			get { return _ScanID; }
			set { _ScanID = value; }
		}

		public string ClassName
		{
			get { return _ClassName; }
		}

		public ImageCode Icon
		{
			get { return ImageCode.Disk; }
		}
		#endregion
	}
}
