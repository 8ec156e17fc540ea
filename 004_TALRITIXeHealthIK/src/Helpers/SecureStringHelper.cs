using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace TALRITIX.eHealth.IK.Helpers
{
    /// <summary>
    /// Converts between plain strings, ASCII bytes and SecureString. Each returned SecureString is
    /// a new instance that the caller owns and should dispose.
    /// </summary>
    public static class SecureStringHelper
    {
        // Extension method must be defined in a non-generic static class
        public static SecureString ToSecureString(this string str)
        {
            var secureString = new SecureString();
            // An empty string yields an empty SecureString of length 0. A null string throws at
            // the Length check.
            if (str.Length > 0)
            {
                foreach (var c in str.ToCharArray()) secureString.AppendChar(c);
            }
            return secureString;
        }

        public static SecureString AnsiToSecureString(this byte[] ansiBytes)
        {
            // Encoding.ASCII maps one byte to one char and decodes every byte above 0x7F as '?'.
            return Encoding.ASCII.GetString(ansiBytes).ToSecureString();
        }

        public static string ConvertFromSecureString(this SecureString secureString)
        {
            IntPtr valuePtr = IntPtr.Zero;
            try
            {
                // The unmanaged Unicode copy is zeroed and freed in the finally block, even if
                // PtrToStringUni throws. The managed string returned to the caller is never
                // cleared.
                valuePtr = Marshal.SecureStringToGlobalAllocUnicode(secureString);
                return Marshal.PtrToStringUni(valuePtr);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(valuePtr);
            }
        }
    }

    // A helper class to handle SecureString to unmanaged string translation.
    // Use it in a 'using() {}' block to have the unmanaged string cleaned away properly when done.
    public class SecureStringToStringMarshaler : IDisposable
    {
        /// <summary>
        /// String stays null until a SecureString is assigned.
        /// </summary>
        public SecureStringToStringMarshaler() { }

        public SecureStringToStringMarshaler(SecureString ss)
        {
            SecureString = ss;
        }

        // When this instance is updated, also translate the value to the public String instance
        public SecureString SecureString
        {
            get
            {
                return _SecureString;
            }

            set
            {
                this._SecureString = value;
                // Every assignment, null included, first wipes and unpins the previous cleartext.
                // After a null assignment, String still refers to the old instance, now all '\0'.
                UpdateStringValue(); // update internal string!
            }
        }
        private string _String;
        public string String
        {
            get { return _String; }
            protected set
            {
                _String = value;
            }
        }
        private SecureString _SecureString;

        // Non-public:Create a string out of SecureString and put it in our public property
        private void UpdateStringValue()
        {
            var secureString = this.SecureString;
            // Must run before String is replaced, because Deallocate reads String.Length to know
            // how many chars of the old buffer to zero.
            Deallocate();

            if (secureString != null)
            {
                // populate the public String property with a placeholder of the right length
                var l = secureString.Length;
                // The cleartext is written into this pinned placeholder in place, so the GC never
                // moves or copies a managed string holding it. A SecureString of length 8 gives 8
                // '\0' chars, which the loop below overwrites one by one.
                this.String = new String('\0', l);

                _GCH = new GCHandle();

                // Allocating inside a constrained finally block means a thread abort cannot leave
                // the string pinned without _GCH recording the handle.
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                try { }
                finally
                {
                    _GCH = GCHandle.Alloc(this.String, GCHandleType.Pinned);
                }

                // stringPtr will point to an unmanaged BSTR holding the cleartext value
                IntPtr stringPtr = IntPtr.Zero;

                // try/finally rather than RuntimeHelpers.ExecuteCodeWithGuaranteedCleanup, which Mono
                // implements as a no-op (neither delegate runs, the string stays all '\0').
                try
                {
                    System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                    try { }
                    finally
                    {
                        // By using BSTR, we can make use of the Marshal.ZeroFreeBSTR method (instead of ZeroFreeGlobalAllocUnicode).
                        // The end result is the same between the two unmanaged pointer types.
                        stringPtr = Marshal.SecureStringToBSTR(this.SecureString);
                    }
                    unsafe
                    {
                        char* stringRawPtr = (char*)stringPtr.ToPointer();
                        char* pinnedRawPtr = (char*)_GCH.AddrOfPinnedObject().ToPointer();

                        // The BSTR holds exactly l UTF-16 chars, the same length as the
                        // placeholder, so no terminator is copied or needed.
                        for (int i = 0; i < l; ++i)
                        {
                            *(pinnedRawPtr + i) = *(stringRawPtr + i);
                        }
                    }
                }
                finally // Cleanup code: zeroes and frees the BSTR even if the copy above throws
                {
                    if (stringPtr != IntPtr.Zero) { Marshal.ZeroFreeBSTR(stringPtr); }
                }
            }
        } // end UpdateStringValue()

        GCHandle _GCH; // Handle to the pinned string that holds the cleartext value

        // Non-public:
        // Access the pinned string, clear it out, and free the handle..
        private void Deallocate()
        {
            // Only a held pin is wiped: String.Length chars are set to '\0', then the handle is
            // freed, so a second call does nothing.
            if (_GCH.IsAllocated)
            {
                unsafe
                {
                    var l = this.String.Length;
                    var pinnedRawPtr = (char*)_GCH.AddrOfPinnedObject().ToPointer();
                    for (int i = 0; i < l; ++i)
                    {
                        *(pinnedRawPtr + i) = '\0';
                    }
                    _GCH.Free();
                }
            }
        }

        // IDisposable interface impl.
        public void Dispose()
        {
            // There is no finalizer. Without Dispose the string stays pinned and keeps the
            // cleartext.
            Deallocate();
        }
    }
}
