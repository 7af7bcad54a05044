using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using Win32API;

namespace DebugHelper.Example
{
    /// <summary>
    /// Captures debug output with CDebugHelper while playing the part of the writing process
    /// itself: it waits for DBWIN_BUFFER_READY, writes its process id and the text into
    /// DBWIN_BUFFER and sets DBWIN_DATA_READY for each message.
    /// </summary>
    public class Program
    {
        static int Main(string[] args)
        {
            string[] aszMessages = args.Length > 0 ? args : new string[] { "First debug message", "Second debug message\rcut at the CR" };
            int nReceived = 0;
            CDebugHelper.DbgHandler += delegate (DebugDataEventArgs e)
            {
                Console.WriteLine("[{0}] {1}", e.ApplicationID, e.Data);
                nReceived++;
            };

            CDebugHelper oHelper = new CDebugHelper();
            string szError;
            if (!oHelper.Initialize(out szError))
            {
                Console.WriteLine(szError);
                return 1;
            }
            oHelper.StartReading();

            foreach (string szMessage in aszMessages)
            {
                WriteDebugString(szMessage);
            }
            // The last message is taken once the reader frees the buffer again.
            WaitForBuffer();

            oHelper.StopReading();
            oHelper.DeInitialize();
            return nReceived == aszMessages.Length ? 0 : 1;
        }

        /// <summary>
        /// The writer's side of the protocol, as OutputDebugString does it.
        /// </summary>
        public static void WriteDebugString(string szMessage)
        {
            CWin32 oNative = new CWin32();
            nint hData = oNative.win32CreateEvent(IntPtr.Zero, false, false, "DBWIN_DATA_READY");
            nint hMapping = oNative.win32CreateFileMapping(CWin32.InvalidHandleValue, IntPtr.Zero, 4u, 0u, 1024u, "DBWIN_BUFFER");
            nint pView = oNative.win32MapViewOfFile(hMapping, 2u, 0u, 0u, 512u);

            WaitForBuffer();
            byte[] aData = Encoding.ASCII.GetBytes(szMessage + "\0");
            Marshal.WriteInt32(pView, Process.GetCurrentProcess().Id);
            Marshal.Copy(aData, 0, pView + 4, Math.Min(aData.Length, 508));
            oNative.win32SetEvent(hData);

            oNative.win32UnmapViewOfFile(pView);
            oNative.win32CloseHandle(hMapping);
            oNative.win32CloseHandle(hData);
        }

        static void WaitForBuffer()
        {
            CWin32 oNative = new CWin32();
            nint hReady = oNative.win32CreateEvent(IntPtr.Zero, false, false, "DBWIN_BUFFER_READY");
            oNative.win32WaitForSingleObject(hReady, -1);
            oNative.win32CloseHandle(hReady);
        }
    }
}
