using TALRITIX.eHealth.IK.IKServer;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Properties;
using TALRITIX.eHealth.IK.Vmesniki;

namespace TALRITIX.eHealth.IK
{
    /// <summary>
    /// eRecepti IK client DLL interface
    /// </summary>
    public partial class Recepti
    {
        #region Public methods
        /// <summary>
        /// Metoda za pridobitev revizijske sledi po ZZZS ID-ju pacienta
        /// </summary>
        /// <param name="pacientZzzsId">ZZZS id pacienta</param>
        /// <returns>PregledRevizijskeSlediOdgovor</returns>
        public PregledRevizijskeSlediOdgovor PregledRevizijskeSlediZaPacienta(string pacientZzzsId)
        {
            // Passed straight to the operations proxy; no SecurityPrecondition runs in this class
            // for audit trail queries.
            return OperationsFactory.GetOperationsProxy(varnostnaShema, prescribeServiceAdapter,
                dispenseServiceAdapter, queryServiceAdapter, conversationServiceAdapter,
                auditLogQueryServiceAdapter).PregledRevizijskeSlediZaPacienta(pacientZzzsId);
        }

        /// <summary>
        /// Metoda za pridobitev revizijske sledi po različnih parametrih
        /// </summary>
        /// <param name="pacientZzzsId">ZZZS id pacienta</param>
        /// <param name="institucijaBpi">BPI (Bussiness profile id) institucije, ki vključuje tudi oznako instalacije</param>
        /// <param name="izvajalecBpi">BPI (Bussiness profile id) izvajalca, ki vključuje tudi oznako instalacije</param>
        /// <param name="datumOd">Datum pričetka iskanja</param>
        /// <param name="datumDo">Datum konca iskanja</param>
        /// <returns>PregledRevizijskeSlediOdgovor</returns>
        public PregledRevizijskeSlediOdgovor PregledRevizijskeSlediZaBpi(string pacientZzzsId, string institucijaBpi, string izvajalecBpi, NullableDateTime datumOd, NullableDateTime datumDo)
        {
            // All filter values go to the proxy unchanged; this class does no checks of its own.
            return OperationsFactory.GetOperationsProxy(varnostnaShema, prescribeServiceAdapter,
                dispenseServiceAdapter, queryServiceAdapter, conversationServiceAdapter,
                auditLogQueryServiceAdapter).PregledRevizijskeSlediZaBpi(pacientZzzsId, institucijaBpi, izvajalecBpi, datumOd, datumDo);
        }
        #endregion
    }
}
