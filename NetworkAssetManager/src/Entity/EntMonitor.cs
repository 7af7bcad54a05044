/*
 * Holds one desktop monitor as plain properties. NodeName is the monitor name, ClassName is fixed
 * to "Monitor" and Icon to its own code.
 */
using System;
using NetworkAssetManager.General;

namespace NetworkAssetManager.Entity
{
	/// <summary>
	/// One desktop monitor of a scanned machine (Win32_DesktopMonitor).
	/// </summary>
	public class EntMonitor : IEntity
	{
		string _Name = string.Empty;
		/// <summary>
		/// Height and width are ints that start at 0, so an unset resolution reads as 0 by 0.
		/// Availability is kept as text.
		/// </summary>
		int _ScreenHeight;
		int _ScreenWidth;
		string _Availability = string.Empty;
		private int _ScanID;
		string _ClassName = "Monitor";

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

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public int ScreenHeight
		{
			get { return _ScreenHeight; }
			set { _ScreenHeight = value; }
		}

		public int ScreenWidth
		{
			get { return _ScreenWidth; }
			set { _ScreenWidth = value; }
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
			get { return ImageCode.Monitor; }
		}
		#endregion
	}
}
