/*
 * Checks whether a file on disk passes Windows Authenticode trust verification by calling
 * WinVerifyTrust from wintrust.dll through P/Invoke. Verify builds a WINTRUST_FILE_INFO that names
 * the path. It wraps that in a WINTRUST_DATA whose pFile points to an unmanaged copy of the file
 * info, then passes both with the generic-verify action GUID. Each private enum declares only the
 * one constant its field is set to, so the request is always built the same way: no UI, file
 * choice, no revocation checking and state action ignore. A zero status becomes true; any other
 * status, a blank path or a missing file gives false.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;


namespace Revit.SDK.Samples.DALVAVAN.CS
{
    public static class AuthenticodeVerifier
    {
        /// <summary>
        /// Action identifier handed to WinVerifyTrust to select the trust action; the value is
        /// passed through unchanged on every call.
        /// </summary>
        private static readonly Guid WinTrustActionGenericVerifyV2 = new Guid("00AAC56B-CD44-11D0-8CC2-00C04FC295EE");

        // 引入 Windows API 函數
        [DllImport("wintrust.dll", SetLastError = true)]
        private static extern uint WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID, ref WINTRUST_DATA pWVTData);

        /// <summary>
        /// Returns false early for null, empty, whitespace-only or nonexistent paths, so the native
        /// call only sees a path that existed when it was checked. The zero window handle and the
        /// no-UI choice keep the check silent.
        /// </summary>
        public static bool Verify(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
                return false;

            WINTRUST_FILE_INFO fileInfo = new WINTRUST_FILE_INFO(filePath);
            WINTRUST_DATA wd = new WINTRUST_DATA(fileInfo);

            // The GUID is marshaled as a pointer to a GUID because of LPStruct, and wd goes by
            // reference so the native side reads the struct in place.
            uint result = WinVerifyTrust(IntPtr.Zero, WinTrustActionGenericVerifyV2, ref wd);

            // Every nonzero status collapses to the same false, so the specific failure code is
            // not available to callers.
            return result == 0; // 0 表示成功
        }

        /// <summary>
        /// Unicode sequential layout makes pcwszFilePath marshal as a wide-character string
        /// pointer, with the fields in the declared order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WINTRUST_FILE_INFO
        {
            public uint cbStruct;
            public string pcwszFilePath;
            public IntPtr hFile;
            public IntPtr pgKnownSubject;

            public WINTRUST_FILE_INFO(string filePath)
            {
                // cbStruct carries the struct's marshaled size, which the native API reads to know
                // how large the block it was given is.
                cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_FILE_INFO));
                pcwszFilePath = filePath;
                hFile = IntPtr.Zero;
                pgKnownSubject = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Struct layout defaults to sequential, so the declared field order is the order the
        /// native API reads; reordering fields would misplace every value after the change.
        /// </summary>
        private struct WINTRUST_DATA
        {
            public uint cbStruct;
            public IntPtr pPolicyCallbackData;
            public IntPtr pSIPClientData;
            public WTD_UI dwUIChoice;
            public WTD_REVOKE_FLAGS fdwRevocationChecks;
            public WTD_CHOICE dwUnionChoice;
            public IntPtr pFile;
            public WTD_STATE_ACTION dwStateAction;
            public IntPtr hWVTStateData;
            public IntPtr pwszURLReference;
            public WTD_FLAGS dwProvFlags;
            public WTD_UI_CONTEXT dwUIContext;

            public WINTRUST_DATA(WINTRUST_FILE_INFO fileInfo)
            {
                cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_DATA));
                pPolicyCallbackData = IntPtr.Zero;
                pSIPClientData = IntPtr.Zero;
                dwUIChoice = WTD_UI.WTD_UI_NONE;
                fdwRevocationChecks = WTD_REVOKE_FLAGS.WTD_REVOKE_NONE;
                dwUnionChoice = WTD_CHOICE.WTD_CHOICE_FILE;
                // The file choice is a pointer, so the file info is copied into memory from
                // AllocHGlobal and that address is stored; false is passed because the new block
                // holds no earlier structure to release.
                pFile = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WINTRUST_FILE_INFO)));
                Marshal.StructureToPtr(fileInfo, pFile, false);
                dwStateAction = WTD_STATE_ACTION.WTD_STATEACTION_IGNORE;
                hWVTStateData = IntPtr.Zero;
                pwszURLReference = IntPtr.Zero;
                dwProvFlags = WTD_FLAGS.WTD_REVOCATION_CHECK_NONE;
                this.dwUIContext = WTD_UI_CONTEXT.WTD_UI_CONTEXT_EXECUTE;
            }
        }

        /// <summary>
        /// The underlying uint matches the width of the native DWORD fields these values are
        /// written into.
        /// </summary>
        private enum WTD_UI : uint
        {
            WTD_UI_NONE = 2
        }

        private enum WTD_CHOICE : uint
        {
            WTD_CHOICE_FILE = 1
        }

        private enum WTD_FLAGS : uint
        {
            WTD_REVOCATION_CHECK_NONE = 16
        }

        private enum WTD_REVOKE_FLAGS : uint
        {
            WTD_REVOKE_NONE = 0
        }

        private enum WTD_STATE_ACTION : uint
        {
            WTD_STATEACTION_IGNORE = 0
        }

        private enum WTD_UI_CONTEXT : uint
        {
            WTD_UI_CONTEXT_EXECUTE = 0
        }
    }
}
