/*
 * Lists the bind methods a caller can choose for AD authentication, with explicit values 0 to 4 so
 * the numbers stay stable for callers that pass them as integers.
 */
using System;
using System.Runtime.InteropServices;

namespace ADUtilsWrapper.Model
{
    /// <summary>
    /// AD autentikacija = Bind
    /// </summary>
    [Guid("A5B73F9C-2937-4454-BFE0-0D01F7CE9EBC")]
    public enum ADUtilsAuthType
    {
        Anonymous = 0,
        Basic = 1,
        Negotiate = 2,
        Ntlm = 3,
        Digest = 4
    }
}
