/*
 * Exception for zVEM Connect API failures that holds a list of typed, coded errors. A blank
 * message and an empty or null error list are replaced by defaults, and IsWarning is derived from
 * the error types. AllMessages renders the code, the message and each error as one text.
 */
using System;
using System.Linq;

namespace TALRITIX.eHealth.IK.Model.Izjeme
{
    public class ZVemConnectIzjema : Exception
    {
        public static readonly string UNKNOWN_ERROR = "UNKNOWN_ERROR";
        public static readonly string TYPE_ERROR = "error";
        public static readonly string TYPE_WARNING = "warning";
        private static readonly string TYPE_WARN_START = "warn";

        public string ErrorCode { get; private set; }
        public ZVemConnectError[] Errors { get; private set; }
        public bool IsWarning { get; private set; }
        /// <summary>
        /// Prefixes the message with ErrorCode when it is set, then appends one "Type: Code -
        /// Message" line per error. The two-argument constructor therefore yields text like "E1 -
        /// Failed\nerror: E1 - Failed".
        /// </summary>
        public string AllMessages
        {
            get
            {
                string merrors = Message;

                if (!String.IsNullOrWhiteSpace(ErrorCode))
                {
                    merrors = ErrorCode + " - " + merrors;
                }

                string errors = null;
                if (Errors != null && Errors.Length > 0)
                {
                    errors = String.Join("\n", Errors.Select(e => e.Type + ": " + e.Code + " - " + e.Message));
                }

                if (!String.IsNullOrWhiteSpace(errors))
                {
                    merrors = merrors + "\n" + errors;
                }

                return merrors;
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="errorArray"></param>
        public ZVemConnectIzjema(string message, ZVemConnectError[] errorArray)
            : base(GetDefaultException(message))
        {
            // IsWarning is true only when no entry has Type exactly "error", compared
            // case-sensitively. Types {"warning","info"} give true and {"warning","error"} give
            // false, and the default entry makes it false. Since Errors is never empty here, the
            // length check always passes.
            this.HResult = -2147467261;
            this.ErrorCode = null;

            // Adjust errors
            this.Errors = GetDefaultErrors(errorArray);

            // See if have errors or just a warning
            this.IsWarning = (this.Errors.Length != 0 && this.Errors.All(e => e.Type != ZVemConnectIzjema.TYPE_ERROR));
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="errorCode"></param>
        public ZVemConnectIzjema(string message, string errorCode)
            : this(message, new ZVemConnectError[] {new ZVemConnectError(){Type = TYPE_ERROR, Code = errorCode, Message = message}})
        {
            // ErrorCode is set after the chained constructor has run. That constructor gets one
            // entry of type error with this code and the raw message, which may be null even when
            // Message got the default, so IsWarning ends up false.
            this.ErrorCode = errorCode;
        }

        private static string GetDefaultException(string exception)
        {
            if (string.IsNullOrWhiteSpace(exception))
            {
                return "Neznana zVEM Connect API napaka!";
            }
            return exception;
        }

        private static ZVemConnectError[] GetDefaultErrors(ZVemConnectError[] errorArray)
        {
            if (errorArray == null || errorArray.Length < 1)
            {
                // The default entry is an error with code UNKNOWN_ERROR, so a missing list never
                // counts as a warning.
                return new ZVemConnectError[] { new ZVemConnectError() { 
                    Type = TYPE_ERROR, 
                    Code = UNKNOWN_ERROR, 
                    Message = GetDefaultException(null)
                }};
            }
            return errorArray;
        }

        public class ZVemConnectError
        {
            public string Type { get; set; }
            public string Code { get; set; }
            public string Message { get; set; }
        }
    }
}
