/*
 * Holds the caption, name, path and type of one share as string properties. The IEntity members
 * report the share name as the node label, "Share" as the class label and ImageCode.Share as the
 * icon.
 */
using System;
using NetworkAssetManager.General;

namespace NetworkAssetManager.Entity
{
	/// <summary>
	/// One share of a scanned machine (Win32_Share).
	/// </summary>
	public class EntShare : IEntity
	{
		string _Caption = string.Empty;
		string _Name = string.Empty;
		string _Path = string.Empty;
		/// <summary>
		/// The share type is kept as text, not a number, and starts empty like the other strings.
		/// </summary>
		string _Type = string.Empty;
		private int _ScanID;
		string _ClassName = "Share";

		#region IEntity Members

		/// <summary>
		/// Reads _Name, so setting Name also changes the node label.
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

		public string Caption
		{
			get { return _Caption; }
			set { _Caption = value; }
		}

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string Path
		{
			get { return _Path; }
			set { _Path = value; }
		}

		public string Type
		{
			get { return _Type; }
			set { _Type = value; }
		}

		public string ClassName
		{
			get { return _ClassName; }
		}

		public ImageCode Icon
		{
			get { return ImageCode.Share; }
		}
		#endregion
	}
}
