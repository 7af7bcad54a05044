using System;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using Win32API;

namespace DebugHelper
{
    #region Delegate
    public delegate void DebugDataEventHandler(DebugDataEventArgs e);
    #endregion

    #region CDebugHelper
    public class CDebugHelper
    {
        #region Attributes
        static nint m_hReady = IntPtr.Zero;
        static nint m_hAck = IntPtr.Zero;
        static nint m_hSharedFile = IntPtr.Zero;
        static nint m_hShareAddress = IntPtr.Zero;
        static CWin32 m_oNative = new CWin32();
        static bool fRunning = false;
        Thread m_oThread = null;
        private const uint c_nViewSize = 512u;
        #endregion

        #region Events
        public static event DebugDataEventHandler DbgHandler;
        #endregion

        #region Methods
        public CDebugHelper()
        {

        }

        public static void Run()
        {
            // Signal the buffer as free before the first wait so a writing process can place its
            // first message in the shared view.
            m_oNative.win32SetEvent(m_hAck);

            while (CDebugHelper.fRunning)
            {
                // Blocks without a timeout; StopReading sets this same event so the loop can wake
                // and see fRunning cleared.
                m_oNative.win32WaitForSingleObject(CDebugHelper.m_hReady, -1);
                if (!CDebugHelper.fRunning) break;
                // The first 4 bytes of the view hold the sender's process id; the text starts at
                // offset 4.
                UInt32 dwProcessID = (UInt32)Marshal.ReadInt32(CDebugHelper.m_hShareAddress);

                byte[] szBuffer = new byte[2000];
                // Caps the copy to the mapped view: 512 - 4 = 508 bytes of text at most, well
                // under the 2000-byte buffer.
                int nMaxData = Math.Min(szBuffer.Length, (int)c_nViewSize - 4);
                int nData;
                for (nData = 0; nData < nMaxData; nData++)
                {
                    byte cData = Marshal.ReadByte(CDebugHelper.m_hShareAddress, nData + 4);

                    // Stops at the first NUL or carriage return, so anything after a CR in one
                    // message is dropped.
                    if (cData == 13 || cData == 0)
                    {
                        break;
                    }
                    else szBuffer[nData] = cData;
                }

                Encoding oEncoding = Encoding.ASCII;
                string szText = oEncoding.GetString(szBuffer);
                // Unfilled buffer bytes stay zero, so the decoded string is cut at the first NUL
                // to drop the padding.
                int nIndex = szText.IndexOf("\0");
                if (nIndex != -1) szText = szText.Substring(0, nIndex);
                szText = szText.Trim();

                DebugDataEventArgs oDebugData = new DebugDataEventArgs(dwProcessID, szText);
                // A message that arrives while no subscriber is attached is dropped, and the buffer
                // is still released below.
                DebugDataEventHandler oHandler = DbgHandler;
                if (oHandler != null) oHandler(oDebugData);

                // Releases the buffer only after subscribers return, so a slow handler holds up
                // every writing process.
                m_oNative.win32SetEvent(CDebugHelper.m_hAck);
            }
        }

        /// <summary>
        /// Opens the named events and shared section in order; on failure szError names the first
        /// step that failed and false is returned.
        /// </summary>
        public bool Initialize(out string szError)
        {
            bool fRetVal = false;

            szError = "";

            //Create the event object that is signaled when debug output is ready to be read.
            CDebugHelper.m_hReady = CDebugHelper.m_oNative.win32CreateEvent(IntPtr.Zero, false, false, "DBWIN_DATA_READY");
            if (CDebugHelper.m_hReady != IntPtr.Zero)
            {
                //Create the event object used to signal that the buffer can receive output.
                CDebugHelper.m_hAck = CDebugHelper.m_oNative.win32CreateEvent(IntPtr.Zero, false, false, "DBWIN_BUFFER_READY");
                if (CDebugHelper.m_hAck != IntPtr.Zero)
                {
                    //Creates a file-mapping object by specifying INVALID_HANDLE_VALUE as
                    //the hFile parameter. The system paging file is used for buffering its contents.
                    CDebugHelper.m_hSharedFile = CDebugHelper.m_oNative.win32CreateFileMapping(CWin32.InvalidHandleValue, IntPtr.Zero, 4u, 0u, 1024u, "DBWIN_BUFFER");
                    if (CDebugHelper.m_hSharedFile != IntPtr.Zero)
                    {
                        // Maps only the first 512 bytes of the 1024-byte section.
                        CDebugHelper.m_hShareAddress = CDebugHelper.m_oNative.win32MapViewOfFile(CDebugHelper.m_hSharedFile, 4u, 0u, 0u, c_nViewSize);
                        if (CDebugHelper.m_hShareAddress != IntPtr.Zero) fRetVal = true;
                        else szError = "Error to map file";
                    }
                    else szError = "Error to create memory map file DBWIN_BUFFER";
                }
                else szError = "Error to create event DBWIN_BUFFER_READY";
            }
            else szError = "Error to create event DBWIN_DATA_READY";
            // Releases whatever the steps before the failing one opened.
            if (!fRetVal) DeInitialize();
            return fRetVal;
        }

        public bool DeInitialize()
        {
            bool ret = false;
            // Every handle is closed even when an earlier close fails; the view is unmapped before
            // the file-mapping handle is closed.
            if (m_oNative.win32CloseHandle(CDebugHelper.m_hReady) &
                m_oNative.win32CloseHandle(CDebugHelper.m_hAck) &
                m_oNative.win32UnmapViewOfFile(CDebugHelper.m_hShareAddress) &
                m_oNative.win32CloseHandle(CDebugHelper.m_hSharedFile)) ret = true;
            return ret;
        }

        public bool StartReading()
        {
            bool fRetVal = true;
            CDebugHelper.fRunning = true;
            m_oThread = new Thread(new ThreadStart(Run));
            m_oThread.Start();
            return fRetVal;
        }
        public bool StopReading()
        {
            bool fRetVal = false;
            // Clearing the flag and then setting the ready event lets Run leave its wait and end
            // the loop; true is returned once the reading thread has ended.
            CDebugHelper.fRunning = false;
            CDebugHelper.m_oNative.win32SetEvent(CDebugHelper.m_hReady);

            fRetVal = m_oThread.Join(Timeout.Infinite);
            return fRetVal;
        }
        #endregion
    }
    #endregion
}
