using System;
using System.Runtime.InteropServices;

namespace MiraViaCommon
{
    /// <summary>
    /// WINTRUST_DATA of WinVerifyTrust, verifying one file with no UI and no revocation check. The
    /// file info is copied into unmanaged memory that the structure points at.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct WINTRUST_DATA
    {
        public UInt32 cbStruct;
        public IntPtr pPolicyCallbackData;
        public IntPtr pSIPClientData;
        public UInt32 dwUIChoice;
        public UInt32 fdwRevocationChecks;
        public UInt32 dwUnionChoice;
        public IntPtr pFile;
        public UInt32 dwStateAction;
        public IntPtr hWVTStateData;
        public IntPtr pwszURLReference;
        public UInt32 dwProvFlags;
        public UInt32 dwUIContext;

        public WINTRUST_DATA(WINTRUST_FILE_INFO fileInfo)
        {
            cbStruct = (UInt32)Marshal.SizeOf(typeof(WINTRUST_DATA));
            pPolicyCallbackData = IntPtr.Zero;
            pSIPClientData = IntPtr.Zero;
            dwUIChoice = 2;             // WTD_UI_NONE
            fdwRevocationChecks = 0;    // WTD_REVOKE_NONE
            dwUnionChoice = 1;          // WTD_CHOICE_FILE
            pFile = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WINTRUST_FILE_INFO)));
            Marshal.StructureToPtr(fileInfo, pFile, false);
            dwStateAction = 0;
            hWVTStateData = IntPtr.Zero;
            pwszURLReference = IntPtr.Zero;
            dwProvFlags = 0;
            dwUIContext = 0;
        }
    }

    enum AllocMethod
    {
        HGlobal,
        CoTaskMem
    }

    /// <summary>
    /// Owns a block of unmanaged memory and frees it, the way it was allocated, on Dispose.
    /// </summary>
    sealed class UnmanagedPointer : IDisposable
    {
        private IntPtr _ptr;
        private AllocMethod _method;

        public UnmanagedPointer(IntPtr ptr, AllocMethod method)
        {
            _ptr = ptr;
            _method = method;
        }

        public static explicit operator IntPtr(UnmanagedPointer ptr)
        {
            return ptr._ptr;
        }

        public void Dispose()
        {
            if (_ptr == IntPtr.Zero)
                return;
            if (_method == AllocMethod.HGlobal)
                Marshal.FreeHGlobal(_ptr);
            else
                Marshal.FreeCoTaskMem(_ptr);
            _ptr = IntPtr.Zero;
        }
    }
}
