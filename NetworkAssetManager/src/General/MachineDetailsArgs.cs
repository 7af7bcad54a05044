/*
 * Event argument classes carrying machine, domain and discovery-message details as public fields;
 * each has an empty constructor, so every field stays at its default until the sender sets it.
 */
using System;

namespace NetworkAssetManager.General
{

	//Event declaration
	public class MachineDetailsArgs: System.EventArgs
	{
		public MachineDetailsArgs()
		{
		}

		public string MachineName;
		public string IPAddress;
		public string DomainName;
		public int CredentialID;
		public string StatusMessage;
		public DateTime LastChecked;
		public bool Discovered;
	}

	public class DomainDetailsArgs: System.EventArgs
	{
		public DomainDetailsArgs()
		{
		}

		public string DomainName;
	}

	public class DiscoveryDetailsArgs: System.EventArgs
	{
		public DiscoveryDetailsArgs()
		{
		}

		public string Message;
	}
}
