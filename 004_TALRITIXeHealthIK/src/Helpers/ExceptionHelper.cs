namespace TALRITIX.eHealth.IK.Helpers
{
    using System.Collections.Generic;
    using System.Linq;
    using Model.External.Messages.V3;
    using static Model.Izjeme.ENarocanjeV3Izjema;

    /// <summary>
    /// Definira pomozne funkcije za delo z izjemami.
    /// </summary>
    internal static class ExceptionHelper
    {
        /// <summary>
        /// Pretvori napake COS V3 v napake tipa ENarocanjeV3Error
        /// </summary>
        /// <param name="cosV3ErrorList">Seznam z napakami COS V3</param>
        /// <returns>Seznam s pretvorjenimi napakami tipa ENarocanjeV3Error</returns>
        internal static ENarocanjeV3Error[] ParseCosV3Errors(this Error[] cosV3ErrorList)
        {
            var eNarocanjeV3ErrorList = new List<ENarocanjeV3Error>();
            // A null input list is handled the same as an empty one.
            if (cosV3ErrorList != null)
            {
                foreach (var cosV3Error in cosV3ErrorList)
                {
                    var eNarocanjeV3Error = new ENarocanjeV3Error()
                    {
                        Code = cosV3Error.Code,
                        Desc = cosV3Error.Description,
                        IdTermina = cosV3Error.AppointmentUniqueIdentifier
                    };

                    eNarocanjeV3ErrorList.Add(eNarocanjeV3Error);
                }
            }

            // Returns null rather than an empty array when there is nothing to convert, so callers
            // must check the result for null.
            return eNarocanjeV3ErrorList.Any() ? eNarocanjeV3ErrorList.ToArray() : null;
        }
    }
}
