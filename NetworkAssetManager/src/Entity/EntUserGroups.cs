using System;
using NetworkAssetManager.General;

namespace NetworkAssetManager.Entity
{
	/// <summary>
	/// User group of a scanned machine; no collector fills it yet.
	/// </summary>
	public class EntUserGroups : IEntity
	{
		private int _ScanID;
		string _ClassName = "UserGroups";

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
			get { return ImageCode.UserGroup; }
		}
		#endregion
	}
}
