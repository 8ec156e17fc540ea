/*
 * Sends a free-text message for an existing task to the remote ordering service and turns any
 * reply that is not a success into an exception. The public method passes three delegates to
 * Execution.ExecuteAndHandleErrors. The executor checks the input, then builds, serializes and
 * sends the request. The processor checks the serialized reply the executor returned, and the
 * finishing action runs the security precondition. The enum below holds the status values that the
 * reply is compared against.
 */
using log4net;
using TALRITIX.eHealth.IK.Helpers;
using IKConfig = TALRITIX.eHealth.IK.Konfiguracija.IKConfig;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.External.Messages.V3;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.VarnostnaShema;
using System;
using System.ServiceModel;

namespace TALRITIX.eHealth.IK.IKServer
{
    /// <summary>
    /// Operacije za delo z e-naročanjem in plačevanjem.
    /// </summary>
    public partial class OperationsENARV3 : IOperationsENARv3
    {
        /// <summary>
        /// Šifrant odzivnih izrazov.
        /// </summary>
        public enum SuccessStatusCode
        {
            /// <summary>
            /// Ostalo
            /// </summary>
            Unknown = 0,
            /// <summary>
            /// Uspešno
            /// </summary>
            Success = 1,
            /// <summary>
            /// Neuspešno
            /// </summary>
            Fail = 2,
            /// <summary>
            /// Delno uspešno
            /// </summary>
            Partial = 3
        }

        /// <summary>
        /// Metoda za vnos novega sporočila.
        /// </summary>
        /// <param name="opraviloId">Identifikator opravila.</param>
        /// <param name="sporocilo">Tekst sporočila.</param>
        /// <returns>Odgovor.</returns>
        public Odgovor NovoOpraviloSporocilo(string opraviloId, string sporocilo)
        {
            Log.Info("Entering method...");
            Log.Info(new object[] { opraviloId, sporocilo });

            return Execution.ExecuteAndHandleErrors(

                executor:
                () =>
                {
                    // Blank or whitespace-only text is rejected before any request is built, so
                    // nothing is sent for it.
                    if (String.IsNullOrWhiteSpace(sporocilo))
                        throw new ENarocanjeIzjema("Tekst sporočila ni podan.");

                    // The provider index comes from the institution of the current security
                    // scheme, while the API key and the specific index come from the referral
                    // configuration; the task identifier is passed on without any check.
                    SendMessageRequest sendMessageRequest =
                    new SendMessageRequest
                    {
                        ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                        HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                        HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                        TaskUniqueIdentifier = opraviloId,
                        Message = sporocilo

                    };

                    return
                        cosServiceAdapterV3.SendMessage(
                            Helpers.RequestCreator.Version, Helpers.SerializationHelper.Serialize<SendMessageRequest>(sendMessageRequest));

                },
                processor:
                (result, odg) =>
                {
                    // A null result skips the status check entirely, so the call finishes without
                    // an error.
                    if (result != null)
                    {
                        SendMessageResponse response = Helpers.SerializationHelper.Deserialize<SendMessageResponse>(result.ToString());
                        // The reply status is mapped through its XML enum attribute to
                        // SuccessStatusCode, with Unknown as the fallback; every value other than
                        // Success throws, so Fail (2), Partial (3) and an unmapped value (Unknown,
                        // 0) all fail the call.
                        if (SuccessStatusCode.Success != Helpers.ExtensionMethods.GetXmlEnumAttribute(response.SuccessStatus).EnumTryParseByIntegerStringValue(SuccessStatusCode.Unknown))
                        {
                            // The error list from the reply is converted into the error details
                            // carried by the exception.
                            throw new ENarocanjeV3Izjema("NovoOpraviloSporocilo NAPAKA!", ExceptionHelper.ParseCosV3Errors(response.ErrorList));
                        }
                    }
                },
                finishingAction:
                () =>
                {
                    SecurityPrecondition(60, new string[0]);
                }

            );

        }

    }
}
