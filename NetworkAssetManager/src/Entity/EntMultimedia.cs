/*
 * Holds one sound device with only a manufacturer and a name. NodeName returns the name, ClassName
 * is fixed to "Multimedia" and Icon to its own code.
 */
using System;
using NetworkAssetManager.General;

namespace NetworkAssetManager.Entity
{
	/// <summary>
	/// One sound device of a scanned machine (Win32_SoundDevice).
	/// </summary>
	public class EntMultimedia : IEntity
	{
		string _Manufacturer = string.Empty;
		string _Name = string.Empty;
		private int _ScanID;
		string _ClassName = "Multimedia";

		#region IEntity Members

		public string NodeName
		{
			// Manufacturer is left out of the label, so the label stays empty until Name is set.
			get { return _Name; }
		}

		public int ScanID
		{
			get { return _ScanID; }
			set { _ScanID = value; }
		}

		public string Manufacturer
		{
			get { return _Manufacturer; }
			set { _Manufacturer = value; }
		}

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string ClassName
		{
			get { return _ClassName; }
		}

		public ImageCode Icon
		{
			get { return ImageCode.Multimedia; }
		}
		#endregion
	}
}
