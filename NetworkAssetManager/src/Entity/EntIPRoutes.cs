/*
 * Holds one IPv4 route as plain properties: text for the address, mask and type fields, and ints
 * for the age and the five metrics. NodeName joins destination and next hop, ClassName is fixed to
 * "IPRoutes" and Icon to ImageCode.IPRoutes.
 */
using System;
using NetworkAssetManager.General;

namespace NetworkAssetManager.Entity
{
	/// <summary>
	/// One IPv4 route of a scanned machine (Win32_IP4RouteTable).
	/// </summary>
	public class EntIPRoutes : IEntity
	{
		/// <summary>
		/// Age is an int with no unit given here, and it defaults to 0.
		/// </summary>
		int _Age;
		string _Description = string.Empty;
		/// <summary>
		/// Destination, Mask and NextHop are stored as text, so no address parsing or validation
		/// happens here.
		/// </summary>
		string _Destination = string.Empty;
		string _Mask = string.Empty;
		/// <summary>
		/// The five metrics are separate ints that start at 0, and nothing here orders or compares
		/// them.
		/// </summary>
		int _Metric1;
		int _Metric2;
		int _Metric3;
		int _Metric4;
		int _Metric5;
		string _Name = string.Empty;
		string _NextHop = string.Empty;
		string _Protocol = string.Empty;
		string _RouteType = string.Empty;
		string _Status = string.Empty;
		private int _ScanID;
		string _ClassName = "IPRoutes";

		#region IEntity Members

		public string NodeName
		{
			// The two values are joined with one space, so destination "D" and next hop "H" give
			// "D H". If both are empty, the label is a single space.
			get { return _Destination + " " + _NextHop; }
		}

		public int ScanID
		{
			get { return _ScanID; }
			set { _ScanID = value; }
		}

		public int Age
		{
			get { return _Age; }
			set { _Age = value; }
		}

		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}

		public string Destination
		{
			get { return _Destination; }
			set { _Destination = value; }
		}

		public string Mask
		{
			get { return _Mask; }
			set { _Mask = value; }
		}

		public int Metric1
		{
			get { return _Metric1; }
			set { _Metric1 = value; }
		}

		public int Metric2
		{
			get { return _Metric2; }
			set { _Metric2 = value; }
		}

		public int Metric3
		{
			get { return _Metric3; }
			set { _Metric3 = value; }
		}

		public int Metric4
		{
			get { return _Metric4; }
			set { _Metric4 = value; }
		}

		public int Metric5
		{
			get { return _Metric5; }
			set { _Metric5 = value; }
		}

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string NextHop
		{
			get { return _NextHop; }
			set { _NextHop = value; }
		}

		public string Protocol
		{
			get { return _Protocol; }
			set { _Protocol = value; }
		}

		public string RouteType
		{
			get { return _RouteType; }
			set { _RouteType = value; }
		}

		public string Status
		{
			get { return _Status; }
			set { _Status = value; }
		}

		public string ClassName
		{
			get { return _ClassName; }
		}

		public ImageCode Icon
		{
			get { return ImageCode.IPRoutes; }
		}
		#endregion
	}
}
