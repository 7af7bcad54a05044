/*
 * Carries one debug message to event subscribers: a numeric ID and its text, both set once in the
 * constructor and read-only afterwards.
 */
using System;

namespace DebugHelper
{
    #region DebugDataEventArgs
    public class DebugDataEventArgs : EventArgs
    {
        #region Attributes
        readonly UInt32 m_nApplicationID;
        readonly String m_szData;
        #endregion

        #region Constructors
        /// <summary>
        /// Stores szData as given, without a null check; the reader passes text cut at the first
        /// zero or carriage-return byte, then trimmed.
        /// </summary>
        public DebugDataEventArgs(UInt32 nApplicationID, String szData)
        {
            m_nApplicationID = nApplicationID;
            m_szData = szData;
        }
        #endregion

        #region Properties
        public UInt32 ApplicationID
        {
            get
            {
                return m_nApplicationID;
            }
        }
        public String Data
        {
            get
            {
                return m_szData;
            }
        }
        #endregion
    }
    #endregion
}
