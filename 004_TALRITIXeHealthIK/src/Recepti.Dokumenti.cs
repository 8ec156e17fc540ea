/*
 * Prepares, validates, submits, cancels and rejects the two document kinds this client handles:
 * prescription packages (PaketReceptov) and medicine dispensings (IzdajaZdravila). It also renews
 * the security session before protected operations. The public entry points call PrepareDocument
 * and ValidateDocument before PripraviDokument asks the server to prepare a document.
 * OddajDokument, RazveljaviDokument and ZavrniDokument each build the HL7 CDA text with
 * ToHL7String, get a signature from the user or verify the one supplied over exactly that text,
 * and send text and signature through the operations proxy. The cancel and reject paths first
 * replace every item with the version the server returns, so the outgoing document is built from
 * stored data. After a successful call the static caches are cleared when an affected item is
 * cached. SecurityPrecondition logs in again when the SAML token is close to expiry, then requires
 * at least one of the named grants.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.IKServer;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.Dokumenti;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using TALRITIX.eHealth.IK.QueryService;
using TALRITIX.eHealth.IK.Validation;
using TALRITIX.eHealth.IK.VarnostnaShema;

namespace TALRITIX.eHealth.IK
{
    /// <summary>
    /// eRecepti IK client DLL interface
    /// </summary>
    public partial class Recepti
    {
        #region Priprava in validacija dokumenta
        /// <summary>
        /// Fills in the BPI id of the responsible health worker from the logged-in user when the
        /// document leaves it empty: the doctor of a package, or the pharmacist of a dispensing. A
        /// null document returns with no change. A BPI that is already set is never overwritten,
        /// and an empty uporabnikIdBPI leaves the field empty.
        /// </summary>
        private static void PrepareDocument(EHealthDocumentBase dokument, Institucija institucija, string uporabnikIdBPI)
        {
            if (dokument == null)
            {
                return;
            }

            // The declared TipDokumenta and the runtime class must agree. A document tagged
            // PaketReceptov that is not a PaketReceptov instance falls through both branches
            // unchanged.
            if (dokument.TipDokumenta == S01TipDokumenta.PaketReceptov && dokument is PaketReceptov)
            {
                PaketReceptov paketReceptov = dokument as PaketReceptov;
                if (paketReceptov.Zdravnik != null && string.IsNullOrEmpty(paketReceptov.Zdravnik.IdBPI) && !string.IsNullOrEmpty(uporabnikIdBPI))
                {
                    paketReceptov.Zdravnik.IdBPI = uporabnikIdBPI;
                }
            }
            else if (dokument.TipDokumenta == S01TipDokumenta.IzdajaZdravila && dokument is IzdajaZdravila)
            {
                IzdajaZdravila izdajaZdravila = dokument as IzdajaZdravila;
                if (izdajaZdravila.Farmacevt != null && string.IsNullOrEmpty(izdajaZdravila.Farmacevt.IdBPI) && !string.IsNullOrEmpty(uporabnikIdBPI))
                {
                    izdajaZdravila.Farmacevt.IdBPI = uporabnikIdBPI;
                }
            }
        }

        /// <summary>
        /// Overload used by every path except rejection; it passes zavrnitev as false.
        /// </summary>
        private static void ValidateDocument(EHealthDocumentBase dokument, Institucija institucija, string uporabnikIdBPI, bool razveljavitev)
        {
            ValidateDocument(dokument, institucija, uporabnikIdBPI, razveljavitev, false);
        }

        /// <summary>
        /// Hands the document to the validator for its kind. razveljavitev selects the cancellation
        /// checks, and zavrnitev, marking rejection, reaches only the package validator. A document
        /// whose tag and class do not match one of the two supported kinds gets a generic
        /// Exception. Unlike PrepareDocument, a null document throws a NullReferenceException at
        /// the first TipDokumenta read.
        /// </summary>
        private static void ValidateDocument(EHealthDocumentBase dokument, Institucija institucija, string uporabnikIdBPI, bool razveljavitev, bool zavrnitev)
        {
            if (dokument.TipDokumenta == S01TipDokumenta.PaketReceptov && dokument is PaketReceptov)
            {
                PaketReceptovValidator.Validate(dokument as PaketReceptov, institucija, uporabnikIdBPI, razveljavitev, zavrnitev);
                return;
            }

            if (dokument.TipDokumenta == S01TipDokumenta.IzdajaZdravila && dokument is IzdajaZdravila)
            {
                IzdajaZdravilaValidator.Validate(dokument as IzdajaZdravila, institucija, uporabnikIdBPI, razveljavitev);
                return;
            }

            throw new Exception("Document validation failed: invalid document type.");
        }

        /// <summary>
        /// Asks the server to prepare a document and returns the CDA wrapper it answers with.
        /// ExecuteOperationCDA logs the call and raises EReceptiIzjema when the wrapper carries an
        /// error-type warning. An unsupported type throws before anything is sent.
        /// </summary>
        private CDAWrapper PripraviDokument(S01TipDokumenta tipDokumenta, EHealthDocumentBase dokument)
        {
            if (testMode)
            {
                new POCD_MT000040ClinicalDocument().typeId =
                    new POCD_MT000040InfrastructureRoottypeId()
                    {
                        root = "2.16.840.1.113883.1.3",
                        extension = "POCD_HD000040"
                    };
                CDAWrapper result;
                switch (tipDokumenta)
                {
                    case S01TipDokumenta.PaketReceptov:
                        {
                            // In test mode only the document Id goes to the adapter's prepare
                            // operation. The call bypasses the proxy and HL7 serialisation.
                            result = ExecuteOperationCDA(prescribeServiceAdapter.preparePrescriptionOperation, dokument.Id);
                        }
                        break;
                    case S01TipDokumenta.IzdajaZdravila:
                        {
                            result = ExecuteOperationCDA(dispenseServiceAdapter.prepareDispenseOperation, dokument.Id);
                        }
                        break;
                    default:
                        throw new Exception("Neznan tip dokumenta.");
                }
                return result;
            }
            else
            {
                var proxy = OperationsFactory.GetOperationsProxy(varnostnaShema, prescribeServiceAdapter,
                    dispenseServiceAdapter, queryServiceAdapter, conversationServiceAdapter,
                    auditLogQueryServiceAdapter);
                CDAWrapper result;
                switch (tipDokumenta)
                {
                    case S01TipDokumenta.PaketReceptov:
                        {
                            // Outside test mode the full HL7 text is sent through the proxy. For a
                            // dispensing with no Id, ToHL7String assigns a new GUID here.
                            result = ExecuteOperationCDA(proxy.preparePrescriptionOperation, ToHL7String(dokument));
                        }
                        break;
                    case S01TipDokumenta.IzdajaZdravila:
                        {
                            result = ExecuteOperationCDA(proxy.prepareDispenseOperation, ToHL7String(dokument));
                        }
                        break;
                    default:
                        throw new Exception("Neznan tip dokumenta.");
                }
                return result;
            }
        }

        /// <summary>
        /// Submits a prepared document with its signature. For a package, the whole flow, signing
        /// included, runs inside one ExecuteAndHandleErrors call, so a signing failure is thrown as
        /// SplosnaIzjema and turned into the response there. For a dispensing, validation and
        /// signature handling are separate steps: each returns early with the failing step's Status
        /// and SeznamSporocil, and only the final server call is wrapped. A successful response
        /// carries the signature and the exact XML that was sent.
        /// </summary>
        private OddajaDokumentaOdgovor OddajDokument(S01TipDokumenta tipDokumenta,
            EHealthDocumentBase dokument, string podpis, bool podpisZahtevan)
        {
            // Captured by the closures so that the result delegate can return the same XML string
            // that was signed and sent.
            string dokumentXML = null;

            IOperations operationsImplInstance = OperationsFactory.GetOperationsProxy(varnostnaShema,
                prescribeServiceAdapter,
                dispenseServiceAdapter, queryServiceAdapter, conversationServiceAdapter,
                auditLogQueryServiceAdapter);

            switch (tipDokumenta)
            {
                case S01TipDokumenta.PaketReceptov:

                    return Execution.ExecuteAndHandleErrors<OddajaDokumentaOdgovor>(
                        delegate
                        {
                            // The same string is signed or verified and then sent as cdaDocument,
                            // so the signature covers exactly what the server receives.
                            dokumentXML = ToHL7String(dokument);
                            
                            // With no signature from the caller, the package is shown to the user
                            // for interactive signing. A cancelled dialog comes back as status
                            // Opozorilo with code SignatureCanceled. It is rethrown here as
                            // SplosnaIzjema with that code and the document Id.
                            if (string.IsNullOrEmpty(podpis))
                            {
                                PodpisOdgovor podpisDokumenta =
                                    VizualizacijaInPodpisPaketaReceptov(dokument as PaketReceptov);
                                if (podpisDokumenta.Status != S11StatusOperacije.OK)
                                {
                                    throw new SplosnaIzjema(podpisDokumenta.GetSporocilo(),
                                        podpisDokumenta.GetSporociloCode(), dokument.Id);
                                }
                                podpis = podpisDokumenta.Podpis;
                                Log.Debug("Document signature: " + podpis);
                            }
                            else
                            {
                                Log.Debug("Received digital signature document: " + podpis);
                                // A signature supplied by the caller is checked against the
                                // freshly generated XML with the session's client certificate. A
                                // mismatch aborts before anything reaches the server.
                                if (!Helpers.DigSigHelper.VerifyUserSignature(dokumentXML, podpis,
                                        varnostnaShema.GetClientCertificate()))
                                {
                                    throw new SplosnaIzjema("Posredovani podpis ni veljaven.");
                                }
                            }
                            // The signature string is sent as its UTF-8 bytes.
                            return
                                operationsImplInstance.prescribeWithSignatureOperation(
                                    new DocWithSignatureParamsType()
                                    {
                                        cdaDocument = dokumentXML,
                                        signature = System.Text.Encoding.UTF8.GetBytes(podpis)
                                    });
                        },
                        delegate(object result, OddajaDokumentaOdgovor odgovor)
                        {
                            // A non-empty result from the server call is treated as an error text
                            // and thrown with the document Id. Only a null or empty result counts
                            // as success.
                            if (!ReferenceEquals(null, result) && result.ToString() != string.Empty)
                            {
                                throw new SplosnaIzjema(result.ToString(), dokument.Id);
                            }
                            odgovor.Podpis = podpis;
                            odgovor.Dokument = dokumentXML;
                        },
                        delegate
                        {
                            // Precondition delegate: renews the session if the token expires
                            // within 60 seconds, requires the ODDAJA_RECEPTA grant, validates the
                            // package outside cancellation mode, and fills a missing doctor name
                            // from the security scheme.
                            this.SecurityPrecondition(60, VSPraviceEnum.ODDAJA_RECEPTA.ToString());
                            ValidateDocument(dokument, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI(), false);
                            this.FillEmptyDataFromVS(dokument);
                        });

                case S01TipDokumenta.IzdajaZdravila:

                    // Dispensing validation is wrapped on its own, so its outcome arrives as a
                    // response whose Status is checked next. The result delegate has nothing to
                    // map.
                    var validationResp = Execution.ExecuteAndHandleErrors(delegate
                    {
                        ValidateDocument(dokument, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI(), false);
                        return null;
                    }, delegate(object obj, Odgovor odg)
                    {
                        return;
                    }, null);
                    
                    if (validationResp.Status != S11StatusOperacije.OK)
                    {
                        return new OddajaDokumentaOdgovor
                        {
                            Status = validationResp.Status, 
                            SeznamSporocil = validationResp.SeznamSporocil
                        };
                    }

                    // The name is filled and the XML built here, outside the final wrapped call,
                    // because the signing step below needs the finished XML.
                    this.FillEmptyDataFromVS(dokument);
                    dokumentXML = this.ToHL7String(dokument);
                    // A signature is needed when the caller asks for one, or when at least one
                    // dispensed item is not flagged as dispensed without an electronic
                    // prescription.
                    bool isSignatureRequired = IsSignatureRequired(dokument as IzdajaZdravila);
                    if (podpisZahtevan || isSignatureRequired)
                    {
                        if (string.IsNullOrEmpty(podpis))
                        {
                            // Interactive signing. Any non-OK outcome is returned with that
                            // PodpisOdgovor's Status and messages, so a cancelled dialog reaches
                            // the caller as Opozorilo with code SignatureCanceled.
                            PodpisOdgovor podpisDokumenta = VizualizacijaInPodpisIzdajeZdravila(dokument as IzdajaZdravila);
                            if (podpisDokumenta.Status != S11StatusOperacije.OK)
                            {
                                return new OddajaDokumentaOdgovor
                                {
                                    Status = podpisDokumenta.Status,
                                    SeznamSporocil = podpisDokumenta.SeznamSporocil
                                };
                            }
                            podpis = podpisDokumenta.Podpis;
                            Log.Debug("Document signature: " + podpis);
                        }
                        else
                        {
                            Log.Debug("Received digital signature document: " + podpis);
                            // Verification is wrapped so that the SplosnaIzjema for an invalid
                            // signature becomes a response, which is returned below.
                            var podpisResp = Execution.ExecuteAndHandleErrors(delegate
                            {
                                if (!DigSigHelper.VerifyUserSignature(dokumentXML, podpis,
                                        varnostnaShema.GetClientCertificate()))
                                {
                                    throw new SplosnaIzjema("Posredovani podpis ni veljaven.");
                                }
                                return null;
                            }, delegate(object obj, Odgovor odg)
                            {
                                return;
                            }, null);

                            if (podpisResp.Status != S11StatusOperacije.OK)
                            {
                                return new OddajaDokumentaOdgovor
                                {
                                    Status = podpisResp.Status,
                                    SeznamSporocil = podpisResp.SeznamSporocil
                                };
                            }
                        }
                    }
                    else
                    {
                        Log.Debug("Document signature is not required.");
                    }

                    return Execution.ExecuteAndHandleErrors<OddajaDokumentaOdgovor>(
                        delegate
                        {
                            // When no signature applies, the field is null rather than empty
                            // bytes, and podpis may itself be null here.
                            return
                                operationsImplInstance.dispenseWithSignatureOperation(new DocWithSignatureParamsType()
                                {
                                    cdaDocument = dokumentXML,
                                    signature = podpisZahtevan || isSignatureRequired ? System.Text.Encoding.UTF8.GetBytes(podpis) : null
                                });
                        },
                        delegate(object result, OddajaDokumentaOdgovor odgovor)
                        {
                            if (!ReferenceEquals(null, result) && result.ToString() != string.Empty)
                            {
                                throw new SplosnaIzjema(result.ToString(), dokument.Id);
                            }

                            // If any dispensed item's source prescription (IdPredpisaZdravila) is
                            // in PrescriptionInfoCache, the whole cache is cleared, not just that
                            // entry. The package cache is then cleared on every successful
                            // dispensing.
                            if ((dokument as IzdajaZdravila).IzdanaZdravila.Any(izdanoZdravilo => PrescriptionInfoCache.Get(izdanoZdravilo.IdPredpisaZdravila) != null))
                            {
                                PrescriptionInfoCache.Clear();
                            }
                            
                            if (PaketiReceptovCache != null)
                            {
                                PaketiReceptovCache.Clear();
                            }
                            
                            odgovor.Podpis = podpis;
                            odgovor.Dokument = dokumentXML;
                        },
                        delegate
                        {
                            // The dispensing precondition checks the IZDAJANJE_ZDRAVILA grant and
                            // fills the pharmacist name. Validation already ran in the separate
                            // step above.
                            this.SecurityPrecondition(60, VSPraviceEnum.IZDAJANJE_ZDRAVILA.ToString());
                            this.FillEmptyDataFromVS(dokument);
                        });

                // An unsupported type is returned as a Napaka response with code "Unknown doc
                // type" instead of being thrown.
                default:
                    OddajaDokumentaOdgovor returnObject = new OddajaDokumentaOdgovor();
                    returnObject.Status = S11StatusOperacije.Napaka;
                    returnObject.SeznamSporocil = new Sporocilo[]{new Sporocilo()
                    {
                        Id = dokument.Id,
                        Sifra = "Unknown doc type",
                        Opis = "Neznan tip dokumenta."
                    }};
                    return returnObject;
            }
        }

        /// <summary>
        /// Returns true as soon as one dispensed item is not flagged
        /// IzdajaBrezElektronskegaPredpisa. It returns false for a null dispensing, a null or empty
        /// item list, or when every item is flagged. Example: flags [true, false] give true at the
        /// second item; [true, true] give false.
        /// </summary>
        private static bool IsSignatureRequired(IzdajaZdravila izdajaZdravila)
        {
            if (izdajaZdravila == null || izdajaZdravila.IzdanaZdravila == null || izdajaZdravila.IzdanaZdravila.Length == 0)
                return false;

            foreach(var zdravilo in izdajaZdravila.IzdanaZdravila)
            {
                if (!zdravilo.IzdajaBrezElektronskegaPredpisa)
                    return true;
            }
            
            return false;
        }

        /// <summary>
        /// Picks the package's doctor or the dispensing's pharmacist. Only when that worker exists
        /// and GetNaziv returns empty does it fill the names from the security scheme's display
        /// name. Other document kinds are left alone.
        /// </summary>
        private void FillEmptyDataFromVS(EHealthDocumentBase dokument)
        {
            ZdravstveniDelavec delavec = null;

            if (dokument is PaketReceptov)
            {
                delavec = (dokument as PaketReceptov).Zdravnik;
            }
            
            if (dokument is IzdajaZdravila)
            {
                delavec = (dokument as IzdajaZdravila).Farmacevt;
            }
            
            if (delavec != null && string.IsNullOrEmpty(delavec.GetNaziv()))
            {
                ParseUserNameIntoDelavec(delavec, varnostnaShema.VrniNaziv());
            }
        }

        /// <summary>
        /// Splits the display name on single spaces: the first part becomes Priimek, the second
        /// Ime, and later parts are dropped. Example: "X Y Z" gives Priimek "X" and Ime "Y". A
        /// leading space gives an empty Priimek: " X" gives Priimek "" and Ime "X". A null or empty
        /// name changes nothing.
        /// </summary>
        private void ParseUserNameIntoDelavec(ZdravstveniDelavec delavec, string naziv)
        {
            if (string.IsNullOrEmpty(naziv))
                return;
            
            var nazivComponents = naziv.Split(' ');
            if (nazivComponents.Length==0)
                return;

            delavec.Priimek = nazivComponents[0];
            if (nazivComponents.Length>1)
            {
                delavec.Ime = nazivComponents[1];
            }
        }
        
        /// <summary>
        /// Cancels a submitted package or dispensing. The document gets a fresh GUID as its Id, and
        /// PrepareDocument fills the worker BPI. Inside the wrapped call every item is reloaded
        /// from the server, the XML is built in cancellation mode with the reason, and the
        /// signature is obtained or verified before the cancel operation is called.
        /// </summary>
        private OddajaDokumentaOdgovor RazveljaviDokument(S01TipDokumenta tipDokumenta, EHealthDocumentBase dokument,
                    string podpis, string razlog)
        {
      
            // Overwrites any Id the caller set. The reloaded items keep their own ids, which the
            // cache check after success relies on.
            dokument.Id = Guid.NewGuid().ToString();
            string documentXML = null;

            PrepareDocument(dokument, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI());

            IOperations proxy = OperationsFactory.GetOperationsProxy(varnostnaShema, prescribeServiceAdapter,
                    dispenseServiceAdapter, queryServiceAdapter, conversationServiceAdapter,
                    auditLogQueryServiceAdapter);

            switch (tipDokumenta)
            {
                case S01TipDokumenta.PaketReceptov:

                    return Execution.ExecuteAndHandleErrors<OddajaDokumentaOdgovor>(
                        delegate
                        {
                            // Replaces each item in place with the server's version, so the XML,
                            // the signature and the cache check all use stored data rather than
                            // what the caller passed. A failed lookup throws and aborts the
                            // cancellation before anything is sent.
                            PridobiPodatkeZaRazveljavitev(dokument as PaketReceptov);
                            // true selects cancellation XML with razlog embedded. The same reason
                            // is passed to the visualisation the user signs.
                            documentXML = ToHL7String(dokument, true, razlog);

                            if (string.IsNullOrEmpty(podpis))
                            {
                                PodpisOdgovor podpisDokumenta = VizualizacijaInPodpisRazveljavitvePaketaReceptov(dokument as PaketReceptov, razlog);
                                if (podpisDokumenta.Status != S11StatusOperacije.OK)
                                {
                                    throw new SplosnaIzjema(podpisDokumenta.GetSporocilo(), podpisDokumenta.GetSporociloCode(), dokument.Id);
                                }
                                podpis = podpisDokumenta.Podpis;
                                Log.Debug("Document signature: " + podpis);
                            }
                            else
                            {
                                Log.Debug("Received digital signature document: " + podpis);
                                if (!Helpers.DigSigHelper.VerifyUserSignature(documentXML, podpis, varnostnaShema.GetClientCertificate()))
                                {
                                    throw new SplosnaIzjema("Posredovani podpis ni veljaven.");
                                }
                            }
                            return
                                proxy.cancelPrescriptionOperation(new DocWithSignatureParamsType()
                                {
                                    cdaDocument = documentXML,
                                    signature = System.Text.Encoding.UTF8.GetBytes(podpis)
                                });
                        },
                        delegate(object result, OddajaDokumentaOdgovor odgovor)
                        {
                            if (!ReferenceEquals(null, result) && result.ToString() != string.Empty)
                            {
                                throw new SplosnaIzjema(result.ToString(), dokument.Id);
                            }
                            odgovor.Podpis = podpis;
                            odgovor.Dokument = documentXML;
                            // Collects the cancelled items. If any has a cached entry under its
                            // own Id, the whole prescription cache is cleared.
                            var items = new List<PredpisanoZdravilo>();
                            foreach (var item in (dokument as PaketReceptov).PredpisanaZdravila)
                            {
                                items.Add(item);
                            }

                            if (items.Any(predpisanoZdravilo => PrescriptionInfoCache.Get(predpisanoZdravilo.Id) != null))
                            {
                                PrescriptionInfoCache.Clear();
                            }
                            
                            return;
                        },
                        delegate
                        {
                            // Precondition: the RAZVELJAVITEV_RECEPTA grant, then validation in
                            // cancellation mode (razveljavitev true).
                            this.SecurityPrecondition(60, VSPraviceEnum.RAZVELJAVITEV_RECEPTA.ToString());
                            ValidateDocument(dokument, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI(), true);
                            this.FillEmptyDataFromVS(dokument);
                        });

                case S01TipDokumenta.IzdajaZdravila:

                    return Execution.ExecuteAndHandleErrors<OddajaDokumentaOdgovor>(
                        delegate
                        {
                            // Dispensed items are reloaded through VrniIzdanoZdravilo. A missing
                            // item throws, so a cancellation never goes out with partial data.
                            PridobiPodatkeZaRazveljavitev(dokument as IzdajaZdravila);
                            documentXML = ToHL7String(dokument, true, razlog);

                            if (string.IsNullOrEmpty(podpis))
                            {
                                PodpisOdgovor podpisDokumenta = VizualizacijaInPodpisRazveljavitveIzdajeZdravila(dokument as IzdajaZdravila, razlog);
                                if (podpisDokumenta.Status != S11StatusOperacije.OK)
                                {
                                    throw new SplosnaIzjema(podpisDokumenta.GetSporocilo(), podpisDokumenta.GetSporociloCode(), dokument.Id);
                                }
                                podpis = podpisDokumenta.Podpis;
                                Log.Debug("Document signature: " + podpis);
                            }
                            else
                            {
                                Log.Debug("Received digital signature document: " + podpis);
                                if (!Helpers.DigSigHelper.VerifyUserSignature(documentXML, podpis, varnostnaShema.GetClientCertificate()))
                                {
                                    throw new SplosnaIzjema("Posredovani podpis ni veljaven.");
                                }
                            }
                            return
                                proxy.cancelDispenseOperation(new DocWithSignatureParamsType()
                                {
                                    cdaDocument = documentXML,
                                    signature = System.Text.Encoding.UTF8.GetBytes(podpis)
                                });
                        },
                        delegate(object result, OddajaDokumentaOdgovor odgovor)
                        {
                            if (!ReferenceEquals(null, result) && result.ToString() != string.Empty)
                            {
                                throw new SplosnaIzjema(result.ToString(), dokument.Id);
                            }
                            odgovor.Dokument = documentXML;
                            odgovor.Podpis = podpis;
                            var items = new List<IzdanoZdravilo>();
                            foreach (var item in (dokument as IzdajaZdravila).IzdanaZdravila)
                            {
                                items.Add(item);
                            }

                            // Dispensing cancellation checks the cache by each item's
                            // IdPredpisaZdravila. The package branch uses the item's own Id.
                            if (items.Any(izdanoZdravilo => PrescriptionInfoCache.Get(izdanoZdravilo.IdPredpisaZdravila) != null))
                            {
                                PrescriptionInfoCache.Clear();
                            }
                            return;
                        },
                        delegate
                        {
                            // Precondition: the RAZVELJAVITEV_IZDAJE grant and validation in
                            // cancellation mode.
                            this.SecurityPrecondition(60, VSPraviceEnum.RAZVELJAVITEV_IZDAJE.ToString());
                            ValidateDocument(dokument, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI(), true);
                            this.FillEmptyDataFromVS(dokument);
                        });

                default:
                    OddajaDokumentaOdgovor returnObject = new OddajaDokumentaOdgovor();
                    returnObject.Status = S11StatusOperacije.Napaka;
                    returnObject.SeznamSporocil = new Sporocilo[]{new Sporocilo()
                    {
                        Id = dokument.Id,
                        Sifra = "Unknown doc type",
                        Opis = "Neznan tip dokumenta."
                    }};
                    return returnObject;
            }
        }

        /// <summary>
        /// Rejects a prescription package. The flow matches cancellation (new Id, items reloaded,
        /// cancellation-mode XML with the reason), but signing goes through the rejection
        /// visualisation and the server call is rejectPrescriptionOperation. Any other document
        /// type returns a Napaka response with code "Unknown doc type".
        /// </summary>
        private OddajaDokumentaOdgovor ZavrniDokument(S01TipDokumenta tipDokumenta,
            EHealthDocumentBase dokument, string podpis, string razlog)
        {
            dokument.Id = Guid.NewGuid().ToString();
            string documentXML = null;

            PrepareDocument(dokument, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI());

            IOperations proxy = OperationsFactory.GetOperationsProxy(varnostnaShema, prescribeServiceAdapter,
                    dispenseServiceAdapter, queryServiceAdapter, conversationServiceAdapter,
                    auditLogQueryServiceAdapter);

            if (tipDokumenta == S01TipDokumenta.PaketReceptov)
            {
                return Execution.ExecuteAndHandleErrors<OddajaDokumentaOdgovor>(
                    delegate
                    {
                        // Reuses the cancellation loader and cancellation-mode XML. Rejection
                        // differs only in the visualisation, the grant and the server operation.
                        PridobiPodatkeZaRazveljavitev(dokument as PaketReceptov);
                        documentXML = ToHL7String(dokument, true, razlog);

                        if (string.IsNullOrEmpty(podpis))
                        {
                            PodpisOdgovor podpisDokumenta = VizualizacijaInPodpisZavrnitvePaketaReceptov(
                                dokument as PaketReceptov, razlog);
                            if (podpisDokumenta.Status != S11StatusOperacije.OK)
                            {
                                throw new SplosnaIzjema(podpisDokumenta.GetSporocilo(),
                                    podpisDokumenta.GetSporociloCode(), dokument.Id);
                            }
                            podpis = podpisDokumenta.Podpis;
                            Log.Debug("Document signature: " + podpis);
                        }
                        else
                        {
                            Log.Debug("Received digital signature document: " + podpis);
                            if (
                                !Helpers.DigSigHelper.VerifyUserSignature(documentXML, podpis,
                                    varnostnaShema.GetClientCertificate()))
                            {
                                throw new SplosnaIzjema("Posredovani podpis ni veljaven.");
                            }
                        }
                        return
                            proxy.rejectPrescriptionOperation(new DocWithSignatureParamsType()
                            {
                                cdaDocument = documentXML,
                                signature = System.Text.Encoding.UTF8.GetBytes(podpis)
                            });
                    },
                    delegate(object result, OddajaDokumentaOdgovor odgovor)
                    {
                        if (!ReferenceEquals(null, result) && result.ToString() != string.Empty)
                        {
                            throw new SplosnaIzjema(result.ToString(), dokument.Id);
                        }
                        odgovor.Podpis = podpis;
                        odgovor.Dokument = documentXML;
                        var items = new List<PredpisanoZdravilo>();
                        foreach (var item in (dokument as PaketReceptov).PredpisanaZdravila)
                        {
                            items.Add(item);
                        }

                        if (items.Any(predpisanoZdravilo => PrescriptionInfoCache.Get(predpisanoZdravilo.Id) != null))
                        {
                            PrescriptionInfoCache.Clear();
                        }
                        return;
                    },
                    delegate
                    {
                        this.SecurityPrecondition(60, VSPraviceEnum.ZAVRNITEV_RECEPTA.ToString());
                        // Validation runs with both razveljavitev and zavrnitev true, after the
                        // ZAVRNITEV_RECEPTA grant check.
                        ValidateDocument(dokument, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI(), true, true);
                        this.FillEmptyDataFromVS(dokument);
                    });
            }
            OddajaDokumentaOdgovor returnObject = new OddajaDokumentaOdgovor();
            returnObject.Status = S11StatusOperacije.Napaka;
            returnObject.SeznamSporocil = new Sporocilo[]{new Sporocilo()
            {
                Id = dokument.Id,
                Sifra = "Unknown doc type",
                Opis = "Neznan tip dokumenta."
            }};
            return returnObject;
        }

        /// <summary>
        /// Loads a package through the public VrniPaketReceptov without a signature, so a cached
        /// copy may be used. It returns the package on status OK and throws otherwise. Errors are
        /// logged and rethrown unchanged. ToHL7String passes this method to the HL7 creator as a
        /// lookup when it builds dispensing XML.
        /// </summary>
        private PaketReceptov GetPaketReceptov(string paketReceptovId)
        {
            try
            {
                VrniPaketReceptovOdgovor odgovor = VrniPaketReceptov(paketReceptovId, false);

                if (odgovor.Status == S11StatusOperacije.OK)
                {
                    return odgovor.PaketReceptov;
                }
                throw new SplosnaIzjema("Napaka pri pridobivanju podatkov o paketu receptov.");
            }
            catch (Exception ex)
            {
                Log.Error("Napaka", ex);
                throw;
            }
        }

        /// <summary>
        /// Reloads each prescription item by its Id through VrniRecept, which may answer from
        /// PrescriptionInfoCache, and writes the result back into the same array slot. A null
        /// package throws SplosnaIzjema. A null PredpisanaZdravila array fails at the Length read.
        /// </summary>
        private void PridobiPodatkeZaRazveljavitev(PaketReceptov paketReceptov)
        {
            if (paketReceptov == null)
            {
                throw new SplosnaIzjema("Nekonsistentni podatki za razveljavitev paketa receptov.");
            }

            for (int i = 0; i < paketReceptov.PredpisanaZdravila.Length; i++)
            {
                VrniReceptOdgovor odgovor = VrniRecept(paketReceptov.PredpisanaZdravila[i].Id);
                if (odgovor.Status != S11StatusOperacije.OK)
                {
                    throw new SplosnaIzjema("Napaka pri pridobivanju podatkov recepta: " + odgovor.GetSporocilo(),
                        paketReceptov.PredpisanaZdravila[i].Id);
                }
                paketReceptov.PredpisanaZdravila[i] = odgovor.PredpisanoZdravilo;
            }
        }

        /// <summary>
        /// Same as the package loader, but uses VrniIzdanoZdravilo, which has no cache. It also
        /// throws when the call reports OK without an item, because VrniIzdanoZdravilo leaves
        /// IzdanoZdravilo null when no dispensed item in the document has the requested id.
        /// </summary>
        private void PridobiPodatkeZaRazveljavitev(IzdajaZdravila izdajaZdravila)
        {
            if (izdajaZdravila == null)
            {
                throw new SplosnaIzjema("Nekonsistentni podatki za razveljavitev izdaje zdravil.");
            }

            for (int i = 0; i < izdajaZdravila.IzdanaZdravila.Length; i++)
            {
                VrniIzdanoZdraviloOdgovor odgovor = VrniIzdanoZdravilo(izdajaZdravila.IzdanaZdravila[i].Id);
                if (odgovor.Status != S11StatusOperacije.OK)
                {
                    throw new SplosnaIzjema("Napaka pri pridobivanju podatkov izdanega zdravila: " + odgovor.GetSporocilo(), izdajaZdravila.IzdanaZdravila[i].Id);
                }

                if (odgovor.IzdanoZdravilo == null)
                {
                    throw new SplosnaIzjema("Napaka pri pridobivanju podatkov izdanega zdravila: zdravilo ne obstaja! -  " + izdajaZdravila.IzdanaZdravila[i].Id);
                }

                izdajaZdravila.IzdanaZdravila[i] = odgovor.IzdanoZdravilo;
            }
        }
        #endregion

        #region Varnostna seja
        /// <summary>
        /// Ensures a live session and the needed rights before a protected operation. If the SAML
        /// token would expire within bufferSeconds, it logs out and logs in again with the current
        /// certificate, certificate source and institution, throwing if either step fails. The user
        /// must then hold at least one of requiredGrants. With no grants given, any session passes.
        /// </summary>
        private void SecurityPrecondition(int bufferSeconds = 60, params string[] requiredGrants)
        {
            X509Certificate2 cert = varnostnaShema.GetClientCertificate();
            bool isAuthorized = false;

            if (!varnostnaShema.IsSamlTokenValid(bufferSeconds))
            {
                Log.Info("Varnostna seja je pretekla. Izvajam ponovno prijavo.");
                // Login receives the base64 of the certificate's RawData.
                string b64EncodedCertPublicKey = Convert.ToBase64String(cert.RawData);

                // Source and institution are read before Logout, so the new login reuses the same
                // values.
                S35VirCertifikata virCert = varnostnaShema.VrniVirCertifikata();
                Institucija inst = varnostnaShema.VrniInstitucijo();

                Odgovor odgovor = Logout();
                if (odgovor.Status != S11StatusOperacije.OK)
                {
                    throw new SplosnaIzjema("Napaka ob odjavi pred ponovno prijavo (pretekla varnostna seja): " + odgovor.GetSporocilo(), odgovor.GetSporociloCode(), null);
                }

                odgovor = Login(b64EncodedCertPublicKey, virCert, inst);
                if (odgovor.Status != S11StatusOperacije.OK)
                {
                    throw new SplosnaIzjema("Napaka ob ponovni prijavi (pretekla varnostna seja): " + odgovor.GetSporocilo(), odgovor.GetSporociloCode(), null);
                }
            }
            
            if (requiredGrants != null && requiredGrants.Length > 0)
            {
                foreach (var requiredGrant in requiredGrants)
                {
                    // The grant check needs a proxy bound only to the security scheme. Example:
                    // with grants ["A", "B"] and only B held, the first check is false and the
                    // second true, which ends the loop.
                    isAuthorized = OperationsFactory.GetOperationsProxy(varnostnaShema, null, null, null, null, null).IsAuthorized(requiredGrant);
                    
                    if (isAuthorized) break;
                }
            }
            else
                isAuthorized = true;
            
            if (!isAuthorized)
            {
                throw new SplosnaIzjema("Nimate pravic za izvajanje želene operacije.");
            }
        }
        #endregion
    }
}
