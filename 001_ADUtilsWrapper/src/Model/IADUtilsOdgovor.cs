using System;
using System.Runtime.InteropServices;

namespace ADUtilsWrapper.Model
{
    /// <summary>
    /// Sucelje ADUtilsOdgovor.
    /// </summary>
    [Guid("C3CAC296-6E45-440F-A558-0209D94BDEC9")]
    public interface IADUtilsOdgovor
    {
        /// <summary>
        /// Status neke operacije.
        /// </summary>
        Boolean OperationStatus { get; set; }

        /// <summary>
        /// Popratni LDAP error code.
        /// </summary>
        Int32 LdapErrorCode { get; set; }

        /// <summary>
        /// Popratni data error code u suuprotnom vraca null.
        /// </summary>
        String LdapDataErrorCode { get; set; }

        /// <summary>
        /// Opis greske.
        /// </summary>
        String ErrorMessage { get; set; }
    }
}
