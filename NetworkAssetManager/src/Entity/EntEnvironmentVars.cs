/*
 * Holds one environment variable found in a scan, as plain get/set properties tied to a scan
 * through the IEntity ScanID. The read-only NodeName, ClassName and Icon give a fixed type label
 * and image and reuse the variable's name as the node label.
 */
#region Using Directives

using NetworkAssetManager.General;

#endregion

namespace NetworkAssetManager.Entity
{
    public class EntEnvironmentVars : IEntity
    {
        #region Private Variables

        private string _Name = string.Empty;
        private int _ScanID;
        private string _Status = string.Empty;
        private bool _SystemVariable;
        private string _UserName = string.Empty;
        private string _VariableValue = string.Empty;
        /// <summary>
        /// Fixed type tag returned by ClassName; with no setter, every instance reports the same
        /// value.
        /// </summary>
        private string _ClassName = "EnvironmentVars";

        #endregion

        #region Public Properties
        
        /// <summary>
        /// Reads the same field as Name, so setting Name also changes the node label.
        /// </summary>
        public string NodeName { 
            get { return _Name; }
        }

        #region IEntity Members
        public int ScanID
        {
            get { return _ScanID; }
            set { _ScanID = value; }
        }
        #endregion


        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public bool SystemVariable
        {
            get { return _SystemVariable; }
            set { _SystemVariable = value; }
        }

        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        public string VariableValue
        {
            get { return _VariableValue; }
            set { _VariableValue = value; }
        }

        public string ClassName
        {
            get { return _ClassName; }
        }

        public ImageCode Icon { 
            get
            {
                return ImageCode.EnvironmentVar;
            }
        }

        #endregion
    }
}
