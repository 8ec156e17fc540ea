using System;
using TALRITIX.eHealth.IK.Helpers;

namespace TALRITIX.eHealth.IK.Model.Izjeme
{
    /// <summary>
    /// Izjema, ki se vrne iz proxyja za e-naročanje.
    /// </summary>
    public class ENarocanjeIzjema : Exception
    {
		/// <summary>
		/// ID vzorca
		/// </summary>
		public string EntityId { get; private set; }

		/// <summary>
		/// Ali izhaja opozorilo ali izjema
		/// </summary>
		public bool IsWarning { get; private set; }

		/// <summary>
		/// Koda
		/// </summary>
		public string Code { get; private set; }

        /// <summary>
        /// Konstruktor razširitve.
        /// </summary>
        /// <param name="exception">Izjema in opis</param>
        public ENarocanjeIzjema(string exception): base(ExtractFaultMessage(exception))
        {
            // COM callers see HResult as the error code.
            this.HResult = -2147467261;

			// ExtractFaultCode returns its input unchanged, so Code starts as the full exception
			// text, the same as Message.
			this.Code = ExtractFaultCode(exception);
			this.IsWarning = false;

        }

        /// <summary>
        /// Konstruktor razširitve.
        /// </summary>
        /// <param name="exception">Izjema in opis</param>
        /// <param name="entityId">ID vzorca</param>
        public ENarocanjeIzjema(string exception, string entityId): this(exception)
        {
            // EntityId stays null unless this or the three-argument overload is used.
            this.EntityId = entityId;
        }
        
        /// <summary>
        /// Konstruktor razširitve.
        /// </summary>
        /// <param name="exception">Izjema in opis</param>
        /// <param name="entityId">ID vzorca</param>
        /// <param name="errorCode">Koda izjeme</param>
        public ENarocanjeIzjema(string exception, string entityId, string errorCode): this(exception, entityId)
        {
			// Runs after the chained constructors, so it replaces the Code taken from the
			// exception text.
			this.Code = Execution.ConvertCOSExceptionCodeToIKCode(errorCode);
        }

		/// <summary>
		/// Returns its input unchanged; a null input stays null.
		/// </summary>
		private static string ExtractFaultMessage(string exception)
		{
			return exception;
		}

		private static string ExtractFaultCode(string exception)
		{
			return exception;
		}
    }
}
