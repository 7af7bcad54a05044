/*
 * Holds the values of one process as plain get/set properties, plus the IEntity members NodeName,
 * ClassName and Icon. The node label is the process name, the class label is the fixed text
 * "Processes", and the icon is ImageCode.Processes.
 */
using System;
using NetworkAssetManager.General;

namespace NetworkAssetManager.Entity
{
	/// <summary>
	/// One running process of a scanned machine (Win32_Process).
	/// </summary>
	public class EntProcesses : IEntity
	{
		/// <summary>
		/// Backs both Name and NodeName, so setting Name also changes the node label; it starts
		/// empty rather than null.
		/// </summary>
		string _Name = string.Empty;
		/// <summary>
		/// The ID, thread count and priority fields are plain ints that read 0 until set.
		/// </summary>
		int _ParentProcessID;
		int _ProcessID;
		int _ThreadCount;
		int _Priority;
		string _CommandLine = string.Empty;
		string _ExecutablePath = string.Empty;
		/// <summary>
		/// VirtualSize and PrivateBytes are kept as text, not numbers, so any arithmetic on them
		/// needs a parse first; both start empty.
		/// </summary>
		string _VirtualSize = string.Empty;
		string _PrivateBytes = string.Empty;
		/// <summary>
		/// Reads DateTime.MinValue until a creation date is assigned.
		/// </summary>
		DateTime _CreationDate = DateTime.MinValue;
		private int _ScanID;
		/// <summary>
		/// Has no setter, so every instance reports "Processes".
		/// </summary>
		string _ClassName = "Processes";

		#region IEntity Members

		/// <summary>
		/// An unnamed process gives an empty node name.
		/// </summary>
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

		public int ParentProcessID
		{
			get { return _ParentProcessID; }
			set { _ParentProcessID = value; }
		}

		public int ProcessID
		{
			get { return _ProcessID; }
			set { _ProcessID = value; }
		}

		public int ThreadCount
		{
			get { return _ThreadCount; }
			set { _ThreadCount = value; }
		}

		public int Priority
		{
			get { return _Priority; }
			set { _Priority = value; }
		}

		public string CommandLine
		{
			get { return _CommandLine; }
			set { _CommandLine = value; }
		}

		public string ExecutablePath
		{
			get { return _ExecutablePath; }
			set { _ExecutablePath = value; }
		}

		public string VirtualSize
		{
			get { return _VirtualSize; }
			set { _VirtualSize = value; }
		}

		public string PrivateBytes
		{
			get { return _PrivateBytes; }
			set { _PrivateBytes = value; }
		}

		public DateTime CreationDate
		{
			get { return _CreationDate; }
			set { _CreationDate = value; }
		}

		public string ClassName
		{
			get { return _ClassName; }
		}

		public ImageCode Icon
		{
			get { return ImageCode.Processes; }
		}
		#endregion
	}
}
