/*
 * Exception for Sloado failures that can carry a status code string and a detail string besides
 * the message. Each constructor sets HResult, and StatusCode and Detail stay null unless they are
 * passed in.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Izjeme
{
    public class SloadoIzjema : Exception
    {
        public string StatusCode { get; private set; }

        public string Detail { get; private set; }

        public SloadoIzjema()
        {
            this.HResult = -2147467261;
        }

        /// <summary>
        /// Konstruktor razširitve.
        /// </summary>
        /// <param name="message">Napakno sporočilo.</param>
        public SloadoIzjema(string message): base(message)
        {
            this.HResult = -2147467261;
        }

        /// <summary>
        /// Konstruktor razširitve s kodo napake
        /// </summary>
        /// <param name="message">Napakno sporočilo.</param>
        /// <param name="statusCode">Koda napake</param>
        public SloadoIzjema(string message, string statusCode): base(message)
        {
            // Unlike the other three constructors, this two-argument form sets a different HResult
            // value, so the HResult a caller sees depends on the constructor used.
            this.HResult = -2147467264;
            this.StatusCode = statusCode;
        }

        public SloadoIzjema(string message, string statusCode, string detail): base(message)
        {
            this.HResult = -2147467261;
            this.StatusCode = statusCode;
            this.Detail = detail;
        }
    }
}
