using System;
using NetworkAssetManager.General;

namespace NetworkAssetManager.Entity
{
	/// <summary>
	/// One stored credential; Password holds the text encrypted with CryptHelper, and Operation
	/// tells CredentialDB.UpdateCredentials what to do with the entry.
	/// </summary>
	public class EntCredential
	{
		private int _CredentialID;
		string _Username = string.Empty;
		string _Password = string.Empty;
		string _CredentialName = string.Empty;
		DBOperations _Operation = DBOperations.Insert;

		public int CredentialID
		{
			get { return _CredentialID; }
			set { _CredentialID = value; }
		}

		public string Username
		{
			get { return _Username; }
			set { _Username = value; }
		}

		public string Password
		{
			get { return _Password; }
			set { _Password = value; }
		}

		public string CredentialName
		{
			get { return _CredentialName; }
			set { _CredentialName = value; }
		}

		public DBOperations Operation
		{
			get { return _Operation; }
			set { _Operation = value; }
		}
	}
}
