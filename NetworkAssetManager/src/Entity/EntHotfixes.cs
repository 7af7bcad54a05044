/*
 * Holds one hotfix record as plain string properties that start empty. NodeName is the hotfix id,
 * ClassName is fixed to "Hotfixes" and Icon to ImageCode.Hotfix.
 */
using System;
using NetworkAssetManager.General;

namespace NetworkAssetManager.Entity
{
	/// <summary>
	/// One installed hotfix of a scanned machine (Win32_QuickFixEngineering).
	/// </summary>
	public class EntHotfixes : IEntity
	{
		string _Description = string.Empty;
		string _FixComments = string.Empty;
		string _HotfixID = string.Empty;
		string _InstallBy = string.Empty;
		string _SPEffect = string.Empty;
		private int _ScanID;
		string _ClassName = "Hotfixes";

		#region IEntity Members

		public string NodeName
		{
			// Only HotfixID feeds the label, so two records with the same id show the same node
			// name. An unset id gives an empty name.
			get { return _HotfixID; }
		}

		public int ScanID
		{
			get { return _ScanID; }
			set { _ScanID = value; }
		}

		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}

		public string FixComments
		{
			get { return _FixComments; }
			set { _FixComments = value; }
		}

		public string HotfixID
		{
			get { return _HotfixID; }
			set { _HotfixID = value; }
		}

		public string InstallBy
		{
			get { return _InstallBy; }
			set { _InstallBy = value; }
		}

		public string SPEffect
		{
			get { return _SPEffect; }
			set { _SPEffect = value; }
		}

		public string ClassName
		{
			get { return _ClassName; }
		}

		public ImageCode Icon
		{
			get { return ImageCode.Hotfix; }
		}
		#endregion
	}
}
