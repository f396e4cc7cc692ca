/*
 * Checks a file's signature by marshaling an action GUID and a WinTrust data block into unmanaged
 * memory and passing them to WinVerifyTrust. WINTRUST_FILE_INFO holds the file path and an
 * optional known-subject GUID that it allocates itself and frees in Dispose.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.InteropServices;

namespace MiraViaCommon
{
    struct WINTRUST_FILE_INFO : IDisposable
    {
        public UInt32 cbStruct;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pcwszFilePath;
        public IntPtr hFile;
        public IntPtr pgKnownSubject;

        public WINTRUST_FILE_INFO(string fileName, Guid subject)
        {
            // The marshaled size of the struct goes in the first field, since the native side
            // reads it through a raw pointer.
            cbStruct = (UInt32)Marshal.SizeOf(typeof(WINTRUST_FILE_INFO));
            pcwszFilePath = fileName;

            // Guid.Empty means no known subject, so the pointer stays zero and Dispose frees
            // nothing.
            if (subject != Guid.Empty)
            {
                pgKnownSubject = Marshal.AllocHGlobal(
                    Marshal.SizeOf(typeof(Guid)));
                Marshal.StructureToPtr(subject, pgKnownSubject, true);
            }
            else
            {
                pgKnownSubject = IntPtr.Zero;
            }

            hFile = IntPtr.Zero;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            // Frees the subject buffer only when the constructor allocated one.
            if (pgKnownSubject != IntPtr.Zero)
            {
                Marshal.DestroyStructure(this.pgKnownSubject, typeof(Guid));
                Marshal.FreeHGlobal(this.pgKnownSubject);
            }
        }
    }

    public class DigitialSignature
    {
        [DllImport("Wintrust.dll", PreserveSig = true, SetLastError = false)]
        private static extern uint WinVerifyTrust(
            IntPtr hWnd, IntPtr pgActionID, IntPtr pWinTrustData);

        public static Boolean Verify(String fileName)
        {
            Guid action = new Guid("{00AAC56B-CD44-11d0-8CC2-00C04FC295EE}");

            WINTRUST_FILE_INFO fileInfo = new WINTRUST_FILE_INFO(
                fileName, Guid.Empty);
            WINTRUST_DATA data = new WINTRUST_DATA(fileInfo);

            UInt32 result = 0;

            using (UnmanagedPointer guidPtr = new UnmanagedPointer(
                Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Guid))), AllocMethod.HGlobal))
            using (UnmanagedPointer wvtDataPtr = new UnmanagedPointer(
                Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WINTRUST_DATA))), AllocMethod.HGlobal))
            {
                IntPtr pGuid = (IntPtr)guidPtr;
                IntPtr pWVTData = (IntPtr)wvtDataPtr;

                // The native function takes raw pointers, so the GUID and data block are copied
                // into unmanaged buffers first.
                Marshal.StructureToPtr(action, pGuid, true);
                Marshal.StructureToPtr(data, pWVTData, true);
                result = WinVerifyTrust(IntPtr.Zero, pGuid, pWVTData);
                // Verify passes Guid.Empty, so no subject buffer was allocated and this call frees
                // nothing.
                fileInfo.Dispose();
            }
            // Only a status of zero counts as verified; any other status returns false.
            return result == 0;
        }

    }
}
