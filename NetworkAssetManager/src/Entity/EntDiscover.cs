/*
 * Holds one machine entry as plain settable properties with no checks or logic, so every value is
 * stored exactly as given.
 */
using System;

namespace NetworkAssetManager.Entity
{
	/// <summary>
	/// One machine of the machine list (table Discover) with the credential mapped onto it and the
	/// result of its last scan.
	/// </summary>
	public class EntDiscover
	{
		private int _MachineID;
		/// <summary>
		/// Text fields start as empty strings, so readers see null only if a caller sets it.
		/// </summary>
		string _IPAddr = string.Empty;
		/// <summary>
		/// DateTime cannot hold null, so an entry whose LastChecked is never assigned keeps
		/// DateTime.MinValue.
		/// </summary>
		DateTime _LastChecked = DateTime.MinValue;
		bool _Discovered;
		string _StatusMessage = string.Empty;
		string _DomainName = string.Empty;
		string _MachineName = string.Empty;
		private int _CredentialID;

		public int MachineID
		{
			get { return _MachineID; }
			set { _MachineID = value; }
		}

		public string IPAddr
		{
			get { return _IPAddr; }
			set { _IPAddr = value; }
		}

		public DateTime LastChecked
		{
			get { return _LastChecked; }
			set { _LastChecked = value; }
		}

		public bool Discovered
		{
			get { return _Discovered; }
			set { _Discovered = value; }
		}

		public string StatusMessage
		{
			get { return _StatusMessage; }
			set { _StatusMessage = value; }
		}

		public string DomainName
		{
			get { return _DomainName; }
			set { _DomainName = value; }
		}

		public string MachineName
		{
			get { return _MachineName; }
			set { _MachineName = value; }
		}

		public int CredentialID
		{
			get { return _CredentialID; }
			set { _CredentialID = value; }
		}
	}
}
