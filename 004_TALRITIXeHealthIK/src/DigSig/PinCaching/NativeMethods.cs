/*
 * Declares the Win32 functions the PIN caching calls through P/Invoke, from advapi32, crypt32 and
 * kernel32, with SetLastError so callers can read the failure code through
 * Marshal.GetLastWin32Error.
 */
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.DigSig.PinCaching
{
    /// <summary>The Windows calls of the PIN caching (CryptoAPI key context, named pipes).</summary>
    internal static class NativeMethods
    {
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern bool CryptAcquireContext(ref IntPtr hProv, string pszContainer, string pszProvider, UInt32 dwProvType, UInt32 dwFlags);

        [DllImport("advapi32.dll", SetLastError = true)]
        internal static extern bool CryptSetProvParam(IntPtr hProv, UInt32 dwParam, IntPtr pbData, UInt32 dwFlags);

        [DllImport("crypt32.dll", SetLastError = true)]
        internal static extern bool CertSetCertificateContextProperty(IntPtr pCertContext, UInt32 dwPropId, UInt32 dwFlags, IntPtr pvData);

        /// <summary>
        /// Waits up to timeout milliseconds for an instance of the named pipe to become free, and
        /// returns false when the pipe is absent or the wait runs out.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern bool WaitNamedPipe(string name, int timeout);
    }
}
