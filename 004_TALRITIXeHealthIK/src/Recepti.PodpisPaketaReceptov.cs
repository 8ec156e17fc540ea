/*
 * Performs the signing step after the user has approved a visualisation. Each method requires a
 * document Id and builds the HL7 text, in cancellation mode with the reason for cancel and reject.
 * It passes that text to the matching signing operation on the operations proxy. The document,
 * signature, status and messages of the resulting PodpisOdgovor are copied onto the response built
 * by ExecuteAndHandleErrors. Only package signing accepts an explicit certificate and certificate
 * source.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.IKServer;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;

namespace TALRITIX.eHealth.IK
{
    /// <summary>
    /// eRecepti IK client DLL interface
    /// </summary>
    public partial class Recepti
    {
        #region Public methods
        internal PodpisOdgovor PodpisPaketaReceptov(PaketReceptov paketReceptov)
        {
            return PodpisPaketaReceptov(paketReceptov, null, null);
        }

        /// <summary>
        /// The certificate loaded from the base64 key and source is disposed after signing, whether
        /// signing returns or throws.
        /// </summary>
        internal PodpisOdgovor PodpisPaketaReceptov(PaketReceptov paketReceptov, string b64JavniKljucCertifikata, S35VirCertifikata virCertifikata)
        {
            X509Certificate2 digitalnoPotrdilo = Helpers.DigSigHelper.LoadCertificate(b64JavniKljucCertifikata, virCertifikata);
            try
            {
                return PodpisPaketaReceptov(paketReceptov, digitalnoPotrdilo, virCertifikata);
            }
            finally
            {
                Helpers.DigSigHelper.DisposeCertificate(digitalnoPotrdilo);
            }
        }

        /// <summary>
        /// virCertifikata is nullable here, so a caller that already holds a certificate can pass
        /// no source.
        /// </summary>
        internal PodpisOdgovor PodpisPaketaReceptov(PaketReceptov paketReceptov, X509Certificate2 digitalnoPotrdilo, S35VirCertifikata? virCertifikata)
        {
            return Execution.ExecuteAndHandleErrors(
                delegate
                {
                    // An empty Id is refused before any XML is built, so only a document that
                    // already has its identifier is signed.
                    if (string.IsNullOrEmpty(paketReceptov.Id))
                    {
                        throw new SplosnaIzjema("Paket ni pripravljen za podpis.");
                    }

                    IOperations operationsImplInstance = OperationsFactory.GetOperationsProxy(this.varnostnaShema, this.prescribeServiceAdapter, this.dispenseServiceAdapter, this.queryServiceAdapter, this.conversationServiceAdapter, this.auditLogQueryServiceAdapter);
                    String documentXML = ToHL7String(paketReceptov);
                    return operationsImplInstance.PodpisPaketaReceptov(documentXML, digitalnoPotrdilo, virCertifikata);
                },
                delegate(object result, PodpisOdgovor odg)
                {
                    // The proxy's own status and messages replace the response's, so a warning or
                    // error from the signing operation is returned as is.
                    odg.Dokument = (result as PodpisOdgovor).Dokument;
                    odg.Podpis = (result as PodpisOdgovor).Podpis;
                    odg.Status = (result as PodpisOdgovor).Status;
                    odg.SeznamSporocil = (result as PodpisOdgovor).SeznamSporocil;
                }, null);
        }

        internal PodpisOdgovor PodpisIzdajeZdravila(IzdajaZdravila izdajaZdravila)
        {
            return Execution.ExecuteAndHandleErrors(
                delegate
                {
                    if (string.IsNullOrEmpty(izdajaZdravila.Id))
                    {
                        throw new SplosnaIzjema("Paket ni pripravljen za podpis.");
                    }

                    IOperations operationsImplInstance = OperationsFactory.GetOperationsProxy(this.varnostnaShema, this.prescribeServiceAdapter, this.dispenseServiceAdapter, this.queryServiceAdapter, this.conversationServiceAdapter, this.auditLogQueryServiceAdapter);
                    String documentXML = ToHL7String(izdajaZdravila);
                    // Dispensing signing passes only the XML; no certificate is handed over.
                    return operationsImplInstance.PodpisIzdajeZdravila(documentXML);
                },
                delegate(object result, PodpisOdgovor odg)
                {
                    odg.Dokument = (result as PodpisOdgovor).Dokument;
                    odg.Podpis = (result as PodpisOdgovor).Podpis;
                    odg.Status = (result as PodpisOdgovor).Status;
                    odg.SeznamSporocil = (result as PodpisOdgovor).SeznamSporocil;
                }, null);
        }

        internal PodpisOdgovor PodpisRazveljavitvePaketaReceptov(PaketReceptov paketReceptov, string razlog)
        {
            return Execution.ExecuteAndHandleErrors(
                delegate
                {
                    if (string.IsNullOrEmpty(paketReceptov.Id))
                    {
                        throw new SplosnaIzjema("Paket z razveljavitvijo ni pripravljen za podpis.");
                    }

                    IOperations operationsImplInstance = OperationsFactory.GetOperationsProxy(this.varnostnaShema, this.prescribeServiceAdapter, this.dispenseServiceAdapter, this.queryServiceAdapter, this.conversationServiceAdapter, this.auditLogQueryServiceAdapter);
                    // true switches to cancellation XML with the reason, which must be the same
                    // text the user saw in the cancellation visualisation.
                    String documentXML = ToHL7String(paketReceptov, true, razlog);
                    return operationsImplInstance.PodpisRazveljavitvePaketaReceptov(documentXML);
                },
                delegate(object result, PodpisOdgovor odg)
                {
                    // A null result leaves the response as ExecuteAndHandleErrors built it.
                    if (!ReferenceEquals(null, result))
                    {
                        odg.Dokument = (result as PodpisOdgovor).Dokument;
                        odg.Podpis = (result as PodpisOdgovor).Podpis;
                        odg.Status = (result as PodpisOdgovor).Status;
                        odg.SeznamSporocil = (result as PodpisOdgovor).SeznamSporocil;
                    }
                }, null);
        }

        internal PodpisOdgovor PodpisZavrnitvePaketaReceptov(PaketReceptov paketReceptov, string razlog)
        {
            return Execution.ExecuteAndHandleErrors(
                delegate
                {
                    if (string.IsNullOrEmpty(paketReceptov.Id))
                    {
                        throw new SplosnaIzjema("Paket s zavrnitvijo ni pripravljen za podpis.");
                    }

                    IOperations operationsImplInstance = OperationsFactory.GetOperationsProxy(this.varnostnaShema, this.prescribeServiceAdapter, this.dispenseServiceAdapter, this.queryServiceAdapter, this.conversationServiceAdapter, this.auditLogQueryServiceAdapter);
                    // Rejection signs the same cancellation-mode XML; only the proxy operation
                    // differs.
                    String documentXML = ToHL7String(paketReceptov, true, razlog);
                    return operationsImplInstance.PodpisZavrnitvePaketaReceptov(documentXML);
                },
                delegate(object result, PodpisOdgovor odg)
                {
                    if (!ReferenceEquals(null, result))
                    {
                        odg.Dokument = (result as PodpisOdgovor).Dokument;
                        odg.Podpis = (result as PodpisOdgovor).Podpis;
                        odg.Status = (result as PodpisOdgovor).Status;
                        odg.SeznamSporocil = (result as PodpisOdgovor).SeznamSporocil;
                    }
                }, null);
        }

        internal PodpisOdgovor PodpisRazveljavitveIzdajeZdravila(IzdajaZdravila izdajaZdravila, string razlog)
        {
            return Execution.ExecuteAndHandleErrors(
                delegate
                {
                    if (string.IsNullOrEmpty(izdajaZdravila.Id))
                    {
                        throw new SplosnaIzjema("Paket z razveljavitvijo ni pripravljen za podpis.");
                    }

                    IOperations operationsImplInstance = OperationsFactory.GetOperationsProxy(this.varnostnaShema, this.prescribeServiceAdapter, this.dispenseServiceAdapter, this.queryServiceAdapter, this.conversationServiceAdapter, this.auditLogQueryServiceAdapter);
                    // Dispensing cancellation is signed over cancellation-mode XML carrying the
                    // reason, as with packages.
                    String documentXML = ToHL7String(izdajaZdravila, true, razlog);
                    return operationsImplInstance.PodpisRazveljavitveIzdajeZdravila(documentXML);
                },
                delegate(object result, PodpisOdgovor odg)
                {
                    if (!ReferenceEquals(null, result))
                    {
                        odg.Dokument = (result as PodpisOdgovor).Dokument;
                        odg.Podpis = (result as PodpisOdgovor).Podpis;
                        odg.Status = (result as PodpisOdgovor).Status;
                        odg.SeznamSporocil = (result as PodpisOdgovor).SeznamSporocil;
                    }
                }, null);
        }
        #endregion
    }
}
