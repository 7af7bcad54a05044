using System;
using System.Collections.Generic;
using System.IO.MemoryMappedFiles;
using System.Threading;

namespace Win32API
{
    #region CWin32
    /// <summary>
    /// Wraps the kernel objects that the debug-output protocol needs: named auto-reset events and
    /// a named shared section. The work is done by .NET's EventWaitHandle and MemoryMappedFile, so
    /// it runs under Mono as well as on Windows; each object is handed out as an nint handle.
    /// </summary>
    public class CWin32
    {
        #region Attributes
        public static readonly nint InvalidHandleValue = new IntPtr(-1);
        static readonly Dictionary<nint, IDisposable> m_oHandles = new Dictionary<nint, IDisposable>();
        static long m_nNextHandle = 0;
        #endregion

        #region Methods
        /// <summary>
        /// Creates the named event, or opens it when it exists already; bManualReset false gives
        /// an event that resets when one waiter is released.
        /// </summary>
        public nint win32CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, string lpName)
        {
            try
            {
                return AddHandle(new EventWaitHandle(bInitialState, bManualReset ? EventResetMode.ManualReset : EventResetMode.AutoReset, lpName));
            }
            catch (Exception)
            {
                return IntPtr.Zero;
            }
        }

        public bool win32SetEvent(nint hEvent)
        {
            EventWaitHandle oEvent = GetHandle(hEvent) as EventWaitHandle;
            return oEvent != null && oEvent.Set();
        }

        /// <summary>
        /// Waits for the event; a negative timeout waits without end. Returns 0 when signalled and
        /// 0x102 on time-out, as the kernel call does.
        /// </summary>
        public uint win32WaitForSingleObject(nint hHandle, int dwMilliseconds)
        {
            EventWaitHandle oEvent = GetHandle(hHandle) as EventWaitHandle;
            if (oEvent == null) return 0xFFFFFFFF;
            return oEvent.WaitOne(dwMilliseconds < 0 ? Timeout.Infinite : dwMilliseconds) ? 0u : 0x102u;
        }

        /// <summary>
        /// Creates or opens the named section of dwMaximumSizeLow bytes; only a section backed by
        /// the paging file (InvalidHandleValue) is supported.
        /// </summary>
        public nint win32CreateFileMapping(nint hFile, IntPtr lpAttributes, uint flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, string lpName)
        {
            if (hFile != InvalidHandleValue) return IntPtr.Zero;
            try
            {
                long nSize = ((long)dwMaximumSizeHigh << 32) | dwMaximumSizeLow;
                return AddHandle(MemoryMappedFile.CreateOrOpen(lpName, nSize));
            }
            catch (Exception)
            {
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Maps a view of the section and returns its address, which stays valid until
        /// win32UnmapViewOfFile.
        /// </summary>
        public nint win32MapViewOfFile(nint hFileMappingObject, uint dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, uint dwNumberOfBytesToMap)
        {
            MemoryMappedFile oFile = GetHandle(hFileMappingObject) as MemoryMappedFile;
            if (oFile == null) return IntPtr.Zero;
            try
            {
                long nOffset = ((long)dwFileOffsetHigh << 32) | dwFileOffsetLow;
                MemoryMappedViewAccessor oView = oFile.CreateViewAccessor(nOffset, dwNumberOfBytesToMap);
                nint pAddress = oView.SafeMemoryMappedViewHandle.DangerousGetHandle() + (nint)oView.PointerOffset;
                lock (m_oHandles) m_oHandles[pAddress] = oView;
                return pAddress;
            }
            catch (Exception)
            {
                return IntPtr.Zero;
            }
        }

        public bool win32UnmapViewOfFile(nint lpBaseAddress)
        {
            return Release(lpBaseAddress);
        }

        public bool win32CloseHandle(nint hObject)
        {
            return Release(hObject);
        }

        static nint AddHandle(IDisposable oObject)
        {
            nint hHandle = new IntPtr(Interlocked.Increment(ref m_nNextHandle));
            lock (m_oHandles) m_oHandles[hHandle] = oObject;
            return hHandle;
        }

        static IDisposable GetHandle(nint hHandle)
        {
            IDisposable oObject;
            lock (m_oHandles) m_oHandles.TryGetValue(hHandle, out oObject);
            return oObject;
        }

        static bool Release(nint hHandle)
        {
            IDisposable oObject;
            lock (m_oHandles)
            {
                if (!m_oHandles.TryGetValue(hHandle, out oObject)) return false;
                m_oHandles.Remove(hHandle);
            }
            oObject.Dispose();
            return true;
        }
        #endregion
    }
    #endregion
}
