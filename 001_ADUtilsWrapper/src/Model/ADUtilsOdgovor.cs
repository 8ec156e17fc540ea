/*
 * Carries an operation's outcome as a success flag, an error text and optional LDAP error codes,
 * with constructors chained so that each sets its own fields on top of the shorter one.
 */
using System;
using System.Runtime.InteropServices;

namespace ADUtilsWrapper.Model
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("52C47A23-F372-4817-AE13-7C7CB2C36DF0")]
    public class ADUtilsOdgovor : IADUtilsOdgovor
    {
        public ADUtilsOdgovor(bool operationStatus)
        {
            this.OperationStatus = operationStatus;
        }

        public ADUtilsOdgovor(bool operationStatus, String errorMessage)
            : this(operationStatus)
        {
            this.ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Only this constructor sets the two code properties; ExecuteAndHandleErrors uses the
        /// single-bool one, which leaves them at 0 and null.
        /// </summary>
        public ADUtilsOdgovor(bool operationStatus, Int32 ldapErrorCode, String ldapDataErrorCode, String errorMessage)
            : this(operationStatus, errorMessage)
        {
            this.LdapErrorCode = ldapErrorCode;
            this.LdapDataErrorCode = ldapDataErrorCode;
        }

        public bool OperationStatus { get; set; }
        public int LdapErrorCode { get; set; }
        public String LdapDataErrorCode { get; set; }
        public String ErrorMessage { get; set; }
    }
}
