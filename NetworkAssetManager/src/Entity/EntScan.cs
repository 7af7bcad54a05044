using System;

namespace NetworkAssetManager.Entity
{
	/// <summary>
	/// One scan of a machine; the items it found carry its ScanID.
	/// </summary>
	public class EntScan
	{
		private int _MachineID;
		private int _ScanID;
		DateTime _Date = DateTime.MinValue;

		public int MachineID
		{
			get { return _MachineID; }
			set { _MachineID = value; }
		}

		public int ScanID
		{
			get { return _ScanID; }
			set { _ScanID = value; }
		}

		public DateTime Date
		{
			get { return _Date; }
			set { _Date = value; }
		}
	}
}
