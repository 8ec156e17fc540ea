/*
 * Sends a message between health workers through the conversation service, and turns error-type
 * backend warnings into exceptions. NovoSporociloZdravstvenegaDelavca builds the request from the
 * sender and from the session's institution, BPI and display name. Its precondition delegate
 * checks rights by sender type and then validates the sender. CheckBackendFaults is called by
 * ExecuteOperationCDA after every CDA operation.
 */
using System;
using System.Linq;
using TALRITIX.eHealth.IK.conversationService;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.IKServer;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.External;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Recepti;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using TALRITIX.eHealth.IK.Validation;
using TALRITIX.eHealth.IK.VarnostnaShema;

namespace TALRITIX.eHealth.IK
{
    /// <summary>
    /// eRecepti IK client DLL interface
    /// </summary>
    public partial class Recepti
    {
        #region Privatne komponente dispatchera
        private Odgovor NovoSporociloZdravstvenegaDelavca(string idPredpisa, string sporocilo, ZdravstveniDelavec posiljatelj)
        {
            return Execution.ExecuteAndHandleErrors<Odgovor>(
                    delegate
                    {
                        // The request goes straight to the conversation adapter, not through the
                        // operations proxy.
                        return conversationServiceAdapter.newConversation(new ConversationRequestType()
                        {
                            bpiOrganizacija = varnostnaShema.VrniInstitucijo().IdBPI,
                            organizacijaIme = varnostnaShema.VrniInstitucijo().Naziv,
                            bpiOseba = varnostnaShema.VrniIdBPI(),
                            osebaIme = posiljatelj.GetNaziv() ?? varnostnaShema.VrniNaziv(),
                            datum = DateTime.Now,
                            idPredpisa = idPredpisa,
                            sporocilo = sporocilo,
                            tipPosiljatelja = posiljatelj is Zdravnik ? ConversationRequestTypeTipPosiljatelja.ODJEMNO_MESTO : ConversationRequestTypeTipPosiljatelja.LEKARNA
                        });
                    },
                    delegate(object returnObj, Odgovor odg)
                    {
                    },
                    delegate
                    {
                        // A sender that is neither Zdravnik nor Farmacevt gets no
                        // SecurityPrecondition call and goes straight to MessagingValidator.
                        if (posiljatelj is Zdravnik)
                        {
                            this.SecurityPrecondition(60, VSPraviceEnum.ODDAJA_RECEPTA.ToString());
                        }
                        else if (posiljatelj is Farmacevt)
                        {
                            this.SecurityPrecondition(60, VSPraviceEnum.IZDAJANJE_ZDRAVILA.ToString());
                        }
                        MessagingValidator.Validate(posiljatelj, varnostnaShema.VrniIdBPI());
                    });
        }

        private void CheckBackendFaults(CDAWrapper cdaWrapper)
        {
            if (cdaWrapper != null && cdaWrapper.warning != null && cdaWrapper.warning.Length > 0)
            {
                // Only warnings of fault type E raise EReceptiIzjema; other warnings stay in the
                // wrapper for the caller.
                if (cdaWrapper.warning.Any(w => w.faulttype == WarningTypeFaulttype.E))
                {
                    //throw exception
                    throw new EReceptiIzjema(cdaWrapper);
                }
            }
        }
        #endregion Privatne komponente dispatchera
    }
}
