/*
 * Holds one printer as plain properties: text for the status and location fields, ints for
 * resolution, and flags for local, network and shared. NodeName is the caption, ClassName is fixed
 * to "Printer" and Icon to its own code.
 */
using System;
using NetworkAssetManager.General;

namespace NetworkAssetManager.Entity
{
	/// <summary>
	/// One printer of a scanned machine (Win32_Printer).
	/// </summary>
	public class EntPrinter : IEntity
	{
		/// <summary>
		/// Attributes, Availability and AveragePagesPerMinute are text, so no numeric or flag
		/// decoding happens here.
		/// </summary>
		string _Attributes = string.Empty;
		string _Availability = string.Empty;
		string _AveragePagesPerMinute = string.Empty;
		string _Caption = string.Empty;
		/// <summary>
		/// The resolutions start at 0 until set, and nothing ties them together or checks their
		/// range.
		/// </summary>
		int _HorizontalResolution;
		int _VerticalResolution;
		/// <summary>
		/// Local, Network and Shared are independent flags. Nothing here keeps them consistent, so
		/// Local and Network may both be true.
		/// </summary>
		bool _Local;
		bool _Network;
		bool _Shared;
		string _Location = string.Empty;
		string _PortName = string.Empty;
		string _PrinterState = string.Empty;
		string _PrinterStatus = string.Empty;
		/// <summary>
		/// ServerName and ShareName are separate strings, and nothing here joins them into a path.
		/// </summary>
		string _ServerName = string.Empty;
		string _ShareName = string.Empty;
		private int _ScanID;
		string _ClassName = "Printer";

		#region IEntity Members

		public string NodeName
		{
			// Caption, not the share or server name, labels the node, so an unset caption gives an
			// empty name.
			get { return _Caption; }
		}

		public int ScanID
		{
			get { return _ScanID; }
			set { _ScanID = value; }
		}

		public string Attributes
		{
			get { return _Attributes; }
			set { _Attributes = value; }
		}

		public string Availability
		{
			get { return _Availability; }
			set { _Availability = value; }
		}

		public string AveragePagesPerMinute
		{
			get { return _AveragePagesPerMinute; }
			set { _AveragePagesPerMinute = value; }
		}

		public string Caption
		{
			get { return _Caption; }
			set { _Caption = value; }
		}

		public int HorizontalResolution
		{
			get { return _HorizontalResolution; }
			set { _HorizontalResolution = value; }
		}

		public int VerticalResolution
		{
			get { return _VerticalResolution; }
			set { _VerticalResolution = value; }
		}

		public bool Local
		{
			get { return _Local; }
			set { _Local = value; }
		}

		public bool Network
		{
			get { return _Network; }
			set { _Network = value; }
		}

		public bool Shared
		{
			get { return _Shared; }
			set { _Shared = value; }
		}

		public string Location
		{
			get { return _Location; }
			set { _Location = value; }
		}

		public string PortName
		{
			get { return _PortName; }
			set { _PortName = value; }
		}

		public string PrinterState
		{
			get { return _PrinterState; }
			set { _PrinterState = value; }
		}

		public string PrinterStatus
		{
			get { return _PrinterStatus; }
			set { _PrinterStatus = value; }
		}

		public string ServerName
		{
			get { return _ServerName; }
			set { _ServerName = value; }
		}

		public string ShareName
		{
			get { return _ShareName; }
			set { _ShareName = value; }
		}

		public string ClassName
		{
			get { return _ClassName; }
		}

		public ImageCode Icon
		{
			get { return ImageCode.Printer; }
		}
		#endregion
	}
}
