/*
 * Holds the command, location, name and user of one startup entry as string properties. The
 * IEntity members report the entry name as the node label, "StartUp" as the class label and
 * ImageCode.StartUp as the icon.
 */
using System;
using NetworkAssetManager.General;

namespace NetworkAssetManager.Entity
{
	/// <summary>
	/// One startup command of a scanned machine (Win32_StartupCommand).
	/// </summary>
	public class EntStartUp : IEntity
	{
		string _Command = string.Empty;
		string _Location = string.Empty;
		string _Name = string.Empty;
		/// <summary>
		/// All four strings start empty rather than null, so readers need no null check unless a
		/// setter passes null.
		/// </summary>
		string _StartUpUser = string.Empty;
		private int _ScanID;
		string _ClassName = "StartUp";

		#region IEntity Members

		/// <summary>
		/// Shares _Name with Name, so renaming the entry renames its node.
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

		public string Command
		{
			get { return _Command; }
			set { _Command = value; }
		}

		public string Location
		{
			get { return _Location; }
			set { _Location = value; }
		}

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string StartUpUser
		{
			get { return _StartUpUser; }
			set { _StartUpUser = value; }
		}

		public string ClassName
		{
			get { return _ClassName; }
		}

		public ImageCode Icon
		{
			get { return ImageCode.StartUp; }
		}
		#endregion
	}
}
