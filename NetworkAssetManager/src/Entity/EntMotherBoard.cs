using System;
using NetworkAssetManager.General;

namespace NetworkAssetManager.Entity
{
	/// <summary>
	/// Motherboard of a scanned machine; no collector fills it yet.
	/// </summary>
	public class EntMotherBoard : IEntity
	{
		private int _ScanID;
		string _ClassName = "MotherBoard";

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
			get { return ImageCode.MotherBoard; }
		}
		#endregion
	}
}
