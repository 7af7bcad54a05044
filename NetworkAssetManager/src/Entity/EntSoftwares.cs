/*
 * Holds one record with a name, version, install date and location, tagged with the scan that
 * produced it, plus the IEntity members a custom tree view reads: a node label, a fixed class name
 * and an icon code.
 */
using System;

namespace NetworkAssetManager.Entity
{
    public class EntSoftwares : IEntity
    {
        #region IEntity Members
        private string _Name = string.Empty;
        private string _Version = string.Empty;
        /// <summary>
        /// DateTime.MinValue stands for an install date that was never assigned.
        /// </summary>
        private DateTime _InstallDate = DateTime.MinValue;
        private string _Location = string.Empty;
        private Int32 _ScanID;
        /// <summary>
        /// Read-only through ClassName and never changed, so every instance reports "Softwares".
        /// </summary>
        private string _ClassName = "Softwares";

        public string NodeName
        {
            // Joins name and version with one space, e.g. Name "Editor" and Version "2.1" give
            // "Editor 2.1". If neither was set, the label is a single space. If Version alone is
            // empty, the label ends in a trailing space.
            get { return string.Format(@"{0} {1}", _Name, _Version); }
        }

        public Int32 ScanID
        {
            get
            {
                return _ScanID;
            }
            set
            {
                _ScanID = value;
            }
        }

        #endregion

        #region Global :get/set
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        public DateTime InstallDate
        {
            get { return _InstallDate; }
            set { _InstallDate = value; }
        }

        public string Location
        {
            get { return _Location; }
            set { _Location = value; }
        }
        #endregion

        #region IEntity Members - for custom Treeview
        public string ClassName
        {
            get { return _ClassName; }
        }

        public NetworkAssetManager.General.ImageCode Icon
        {
            get { return General.ImageCode.Bios; }

        }
        #endregion

    }
}
