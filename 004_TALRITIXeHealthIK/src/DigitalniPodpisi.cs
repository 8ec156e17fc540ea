/*
 * Exposes certificate selection, certificate lookup, certificate checking and PDF signing through
 * a COM-visible class. Every public operation has two forms. The typed form runs its work in one
 * delegate and copies the result into a response object in a second delegate via
 * Execution.ExecuteAndHandleErrors. The Xml form parses string arguments, calls the typed form and
 * serializes its response. Both PDF paths load the certificate, resolve the signing certificate,
 * prepare page, rectangle, field name, text and font, apply any cached PIN, and then write a
 * detached signature as an incremental update. The standard path signs as CMS and the PAdES path
 * as CAdES.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Pkcs;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.Certifikati;
using TALRITIX.eHealth.IK.Model.DigitalniPodpisi;
using TALRITIX.eHealth.IK.Model.Vmesniki.DigitalniPodpisi;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Izjeme;
using log4net;
using TALRITIX.eHealth.IK.IKServer;
using TALRITIX.eHealth.IK.DigSig.PinCaching;
using TALRITIX.eHealth.IK.DigSig;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.security;
using Org.BouncyCastle.X509;
using System.Text.RegularExpressions;
using Environment = System.Environment;

namespace TALRITIX.eHealth.IK
{
    /// <summary>
    /// COM registration uses a fixed class GUID and ClassInterfaceType.None, so COM clients reach
    /// members only through the implemented interface; COM activation relies on the public
    /// parameterless constructor.
    /// </summary>
    [Guid("1D711402-0F5D-45B9-8848-447D7EB77EE4")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class DigitalniPodpisi : Vmesniki.IDigitalniPodpisi
    {
        /// <summary>
        /// Set once by the internal constructor; the public constructor always passes false.
        /// </summary>
        private readonly bool testMode;

        /// <summary>
        /// Shared by all instances; each construction temporarily changes the level of the
        /// underlying log4net logger and then restores it.
        /// </summary>
        private static readonly ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Parameterless entry point for COM and other external callers; it always runs with
        /// testMode false.
        /// </summary>
        public DigitalniPodpisi() : this(false)
        {
        }

        /// <summary>
        /// Stores the flag, subscribes to configuration changes only when OperationsHelper reports
        /// a remote run, then logs startup details and initializes PIN caching.
        /// </summary>
        internal DigitalniPodpisi(bool testMode)
        {
            this.testMode = testMode;

            if (OperationsHelper.RunningRemote())
            {
                IKConfig.OnConfigurationChanged += new IKConfig.ConfigurationChanged(IKConfig_OnConfigurationChanged);
            }

            { //Logging all logs from below to ALL LEVEL. Execution only at initialization of the DigitalniPodpisi class.
                // The cast relies on log4net's hierarchy repository, whose Logger exposes a
                // settable Level. The original level is saved so the finally block can put it back
                // even if PinCachingUtils.Initialize throws.
                var logger = (log4net.Repository.Hierarchy.Logger)Log.Logger;
                var originalLevel = logger.Level;
                // Level.All lets the startup Info lines through whatever level is configured.
                logger.Level = log4net.Core.Level.All;
                try
                {
                    Log.Info("Digitalni podpisi");

                    // Failures while reading assembly metadata are logged and swallowed, so these
                    // diagnostics never stop construction. PinCaching initialization sits outside
                    // this inner try, so its exceptions do reach the caller.
                    try
                    {
                        if (Assembly.GetExecutingAssembly() != null && Assembly.GetExecutingAssembly().GetName() != null)
                        {
                            if (Assembly.GetExecutingAssembly().GetName().Version != null)
                            {
                                Log.Info(Assembly.GetExecutingAssembly().GetName().Name + ", " + Assembly.GetExecutingAssembly().GetName().Version.ToString());
                            }
                            // Logs the assembly file's last write time next to the version, which
                            // identifies the exact build on disk.
                            Log.Info(Assembly.GetExecutingAssembly().GetName().Name + ", " + new System.IO.FileInfo(Assembly.GetExecutingAssembly().Location).LastWriteTime.ToString());
                        }

                        // GetEntryAssembly returns null when the host process is unmanaged, as
                        // with many COM clients, so the entry-assembly block is guarded.
                        if (Assembly.GetEntryAssembly() != null && Assembly.GetEntryAssembly().GetName() != null)
                        {
                            if (Assembly.GetEntryAssembly().GetName().Version != null)
                            {
                                Log.Info(Assembly.GetEntryAssembly().GetName().Name + ", " + Assembly.GetEntryAssembly().GetName().Version.ToString());
                            }
                            Log.Info(Assembly.GetEntryAssembly().GetName().Name + ", " + new System.IO.FileInfo(Assembly.GetEntryAssembly().Location).LastWriteTime.ToString());
                        }

                        // Also requires a non-empty Location, because FileVersionInfo needs a real
                        // file path; assemblies loaded from bytes report an empty Location.
                        if (Assembly.GetExecutingAssembly() != null && Assembly.GetExecutingAssembly().GetName() != null && !String.IsNullOrEmpty(Assembly.GetExecutingAssembly().Location))
                        {
                            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                            Log.Info(Assembly.GetExecutingAssembly().GetName().Name + ", " + fileVersionInfo.ProductVersion);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Logiranje osnovnih IKLib informacij je bilo neuspešno: ", ex);
                    }


                    Log.Info("Initializing PinCaching.");
                    // Runs on every constructed instance, while logging is still at ALL.
                    PinCachingUtils.Initialize();
                }
                finally
                {
                    // Restores the saved level so the temporary ALL setting affects only
                    // construction.
                    logger.Level = originalLevel;
                }
            }//Logging all logs from below to ALL LEVEL. Execution only at initialization of the DigitalniPodpisi class.
        }

        private void IKConfig_OnConfigurationChanged(Konfiguracija.Konfiguracija konfiguracija)
        {
        }

        /// <summary>
        /// Delegates directly to ConfigCommon; the Xml variant below serializes the returned
        /// response.
        /// </summary>
        public Odgovor KonfigurirajOkolje(string okolje)
        {
            return ConfigCommon.KonfigurirajOkolje(okolje);
        }

        public string KonfigurirajOkoljeXml(string okolje)
        {
            try
            {
                // Any exception, including one that is already a SplosnaIzjema, is logged and
                // rethrown wrapped in a new SplosnaIzjema with the same message. Every Xml method
                // in this class follows this pattern.
                return SerializationHelper.Serialize(this.KonfigurirajOkolje(okolje));

            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message, ex);
            }
        }

        public Odgovor Konfiguriraj(string konfiguracija)
        {
            return ConfigCommon.Konfiguriraj(konfiguracija);
        }

        public string KonfigurirajXml(string konfiguracija)
        {
            try
            {
                return SerializationHelper.Serialize(this.Konfiguriraj(konfiguracija));

            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message, ex);
            }
        }


        /// <summary>
        /// Shows a certificate picker and returns the chosen certificate's data. A null result, or
        /// one that is not an X509Certificate2, is reported as CERT_NoSelection.
        /// </summary>
        public IzbiraCertifikataOdgovor IzbiraCertifikata()
        {
            Log.Info("Entering method...");

            // The first delegate returns the selected certificate as an object; the second
            // receives it together with the response object odg, so all certificate handling after
            // selection happens there.
            return Execution.ExecuteAndHandleErrors(
                () =>
                {
                    var result = DigSigHelper.SelectCertificateGUI(purpose: "Izberite digitalno potrdilo za podpis dokumenta.");

                    return result;
                },
                (resultCert, odg) =>
                {
                    // The certificate is disposed right after its data is copied out, because the
                    // response keeps only strings, dates and base64 raw data.
                    if (resultCert != null && resultCert is X509Certificate2)
                    {
                        X509Certificate2 cert = resultCert as X509Certificate2;
                        try
                        {
                            FillCertificateData(odg, cert);
                        }
                        finally
                        {
                            DigSigHelper.DisposeCertificate(cert);
                        }
                    }
                    else
                    {
                        throw new SplosnaIzjema("Digitalno potrdilo ni izbrano.", "CERT_NoSelection");
                    }
                }
                );
        }

        /// <summary>
        /// The Xml form has no arguments to parse; it only serializes the typed response.
        /// </summary>
        public string IzbiraCertifikataXml()
        {
            try
            {
                return SerializationHelper.Serialize(this.IzbiraCertifikata());
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message, ex);
            }
        }

        /// <summary>
        /// Loads the certificate identified by the base64 data from the given source. A missing
        /// result maps to CERT_NotFound; a found certificate is copied into the response and then
        /// disposed.
        /// </summary>
        public IskanjeCertifikataOdgovor PoisciCertifikat(string b64JavniKljucCertifikata, S35VirCertifikata virCertifikata)
        {
            Log.Info("Entering method...");
            // Writes the raw base64 argument and the source to the Debug log.
            Log.Debug(new object[] { b64JavniKljucCertifikata, virCertifikata.ToString() });

            return Execution.ExecuteAndHandleErrors(
                () =>
                {
                    var result = DigSigHelper.LoadCertificate(b64JavniKljucCertifikata, virCertifikata);

                    return result;
                },
                (resultCert, odg) =>
                {
                    if (resultCert != null && resultCert is X509Certificate2)
                    {
                        X509Certificate2 cert = resultCert as X509Certificate2;
                        try
                        {
                            FillCertificateData(odg, cert);
                        }
                        finally
                        {
                            DigSigHelper.DisposeCertificate(cert);
                        }
                    }
                    else
                    {
                        throw new SplosnaIzjema("Digitalno potrdilo ne obstaja.", "CERT_NotFound");
                    }
                }
                );
        }

        public string PoisciCertifikatXml(string b64JavniKljucCertifikata, string virCertifikataXml)
        {
            try
            {
                // S35VirCertifikata.WindowsStore is passed to EnumHelper.ToEnum as the fallback
                // value for the source string.
                var virCertifikata = EnumHelper.ToEnum<S35VirCertifikata>(virCertifikataXml, S35VirCertifikata.WindowsStore);

                return SerializationHelper.Serialize(this.PoisciCertifikat(b64JavniKljucCertifikata, virCertifikata));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same flow as PoisciCertifikat, but it searches through DigSigHelper.FindCertificate
        /// using only the base64 data, with no source argument.
        /// </summary>
        public IskanjeCertifikataOdgovor PoisciCertifikatPoB64JavnemKljucu(string b64JavniKljucCertifikata)
        {
            Log.Info("Entering method...");
            Log.Debug(new object[] { b64JavniKljucCertifikata });

            return Execution.ExecuteAndHandleErrors(
                () =>
                {
                    var result = DigSigHelper.FindCertificate(b64JavniKljucCertifikata);

                    return result;
                },
                (resultCert, odg) =>
                {
                    if (resultCert != null && resultCert is X509Certificate2)
                    {
                        X509Certificate2 cert = resultCert as X509Certificate2;
                        try
                        {
                            FillCertificateData(odg, cert);
                        }
                        finally
                        {
                            DigSigHelper.DisposeCertificate(cert);
                        }
                    }
                    else
                    {
                        throw new SplosnaIzjema("Digitalno potrdilo ne obstaja.", "CERT_NotFound");
                    }
                }
                );
        }

        public string PoisciCertifikatPoB64JavnemKljucuXml(string b64JavniKljucCertifikata)
        {
            try
            {
                return SerializationHelper.Serialize(this.PoisciCertifikatPoB64JavnemKljucu(b64JavniKljucCertifikata));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message, ex);
            }
        }

        /// <summary>
        /// Searches by thumbprint; the string goes to DigSigHelper exactly as given.
        /// </summary>
        public IskanjeCertifikataOdgovor PoisciCertifikatPoPrstnemOdtisu(string prstniOdpisCertifikata)
        {
            Log.Info("Entering method...");
            Log.Debug(new object[] { prstniOdpisCertifikata });

            return Execution.ExecuteAndHandleErrors(
                () =>
                {
                    var result = DigSigHelper.FindCertificateByThumbprint(prstniOdpisCertifikata);

                    return result;
                },
                (resultCert, odg) =>
                {
                    if (resultCert != null && resultCert is X509Certificate2)
                    {
                        X509Certificate2 cert = resultCert as X509Certificate2;
                        try
                        {
                            FillCertificateData(odg, cert);
                        }
                        finally
                        {
                            DigSigHelper.DisposeCertificate(cert);
                        }
                    }
                    else
                    {
                        throw new SplosnaIzjema("Digitalno potrdilo ne obstaja.", "CERT_NotFound");
                    }
                }
                );
        }

        public string PoisciCertifikatPoPrstnemOdtisuXml(string prstniOdpisCertifikata)
        {
            try
            {
                return SerializationHelper.Serialize(this.PoisciCertifikatPoPrstnemOdtisu(prstniOdpisCertifikata));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message, ex);
            }
        }

        /// <summary>
        /// Searches by serial number through DigSigHelper; response filling and not-found handling
        /// match the other lookup methods.
        /// </summary>
        public IskanjeCertifikataOdgovor PoisciCertifikatPoSerijskojStevilki(string serijskaStevilkaCertifikata)
        {
            Log.Info("Entering method...");
            Log.Debug(new object[] { serijskaStevilkaCertifikata });

            return Execution.ExecuteAndHandleErrors(
                () =>
                {
                    var result = DigSigHelper.FindCertificateBySerialNumber(serijskaStevilkaCertifikata);

                    return result;
                },
                (resultCert, odg) =>
                {
                    if (resultCert != null && resultCert is X509Certificate2)
                    {
                        X509Certificate2 cert = resultCert as X509Certificate2;
                        try
                        {
                            FillCertificateData(odg, cert);
                        }
                        finally
                        {
                            DigSigHelper.DisposeCertificate(cert);
                        }
                    }
                    else
                    {
                        throw new SplosnaIzjema("Digitalno potrdilo ne obstaja.", "CERT_NotFound");
                    }
                }
                );
        }

        public string PoisciCertifikatPoSerijskojStevilkiXml(string serijskaStevilkaCertifikata)
        {
            try
            {
                return SerializationHelper.Serialize(this.PoisciCertifikatPoSerijskojStevilki(serijskaStevilkaCertifikata));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message, ex);
            }
        }

        /// <summary>
        /// Always checks expiry, and checks the issuer only when preveriIzdajatelja is set. An
        /// expired certificate or a rejected issuer throws, while a certificate expiring within 30
        /// days yields a warning response instead of an error.
        /// </summary>
        public Odgovor PreveriCertifikat(
            string b64JavniKljucCertifikata,
            S35VirCertifikata virCertifikata,
            bool preveriIzdajatelja)
        {
            Log.Info("Entering method...");
            Log.Debug(new object[] { b64JavniKljucCertifikata, virCertifikata.ToString(), preveriIzdajatelja.ToString() });

            return Execution.ExecuteAndHandleErrors(
                () =>
                {
                    var cert = DigSigHelper.LoadCertificate(b64JavniKljucCertifikata, virCertifikata);
                    try
                    {
                        // A missing certificate throws before any check runs.
                        if (cert == null)
                        {
                            throw new SplosnaIzjema("Digitalno potrdilo ne obstaja.", "CERT_NotFound");
                        }

                        // The date check runs before the issuer check. An expired certificate is
                        // therefore reported as CERT_NotValid even when its issuer would also
                        // fail.
                        var certDataValidity = this.CertificateDateValidityCheck(cert);

                        if (preveriIzdajatelja)
                        {
                            this.CertificateIssuerCheck(cert);
                        }

                        // The near-expiry warning is returned only after the issuer check has
                        // passed. Otherwise the delegate returns null and the response keeps the
                        // status set outside this method.
                        if (!String.IsNullOrWhiteSpace(certDataValidity))
                        {
                            return certDataValidity;
                        }
                    }
                    finally
                    {
                        // Runs after both a normal return and an exception, once the checks no
                        // longer need the certificate.
                        DigSigHelper.DisposeCertificate(cert);
                    }

                    return null;
                },
                (checkResult, odg) =>
                {
                    // A non-empty message turns the response into a warning with exactly one
                    // message entry; null leaves the response untouched. Example: 12 days left
                    // gives status Opozorilo and the text "bo poteklo v 12 dneh".
                    string checkMsg = checkResult as string;
                    if (checkMsg != null && !String.IsNullOrWhiteSpace(checkMsg))
                    {
                        odg.Status = S11StatusOperacije.Opozorilo;
                        odg.SeznamSporocil = new Sporocilo[]
                        {
                            new Sporocilo() { Status = S11StatusOperacije.Opozorilo, Opis = checkMsg }
                        };
                    }
                }
                );
        }

        /// <summary>
        /// Xml form; preveriIzdajatelja stays a bool and only the source string is parsed.
        /// </summary>
        public string PreveriCertifikatXml(string b64JavniKljucCertifikata, string virCertifikataXml, bool preveriIzdajatelja)
        {
            try
            {
                var virCertifikata = EnumHelper.ToEnum<S35VirCertifikata>(virCertifikataXml, S35VirCertifikata.WindowsStore);

                return SerializationHelper.Serialize(this.PreveriCertifikat(b64JavniKljucCertifikata, virCertifikata, preveriIzdajatelja));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message, ex);
            }
        }

        /// <summary>
        /// Chooses the signing routine from pdfPodpisTip and stores the signed bytes in the
        /// response. A null or non-byte-array result from the delegate is reported as an internal
        /// signing error.
        /// </summary>
        public PodpisiPdfDokumentOdgovor PodpisiPdfDokument(
            string b64JavniKljucCertifikata,
            S35VirCertifikata virCertifikata,
            byte[] pdfDokument,
            IPdfPodpisLokacija pdfPodpisLokacija,
            IPdfPodpisIzgled pdfPodpisIzgled,
            S54DigitalniPodpisPdfTip pdfPodpisTip)
        {
            Log.Info("Entering method...");
            // The two layout objects are dereferenced here, before ExecuteAndHandleErrors, so a
            // null pdfPodpisLokacija or pdfPodpisIzgled throws directly to the caller.
            Log.Debug(new object[] { b64JavniKljucCertifikata, virCertifikata.ToString(), pdfPodpisLokacija.ToString(), pdfPodpisIzgled.ToString() });

            return Execution.ExecuteAndHandleErrors(
                () =>
                {
                    switch (pdfPodpisTip)
                    {
                        case S54DigitalniPodpisPdfTip.Standard:
                            return this.PodpisiPdfDokumentInt(b64JavniKljucCertifikata, virCertifikata, pdfDokument, pdfPodpisLokacija, pdfPodpisIzgled);

                        case S54DigitalniPodpisPdfTip.PAdES:
                            return this.PodpisiPdfDokumentPAdESInt(b64JavniKljucCertifikata, virCertifikata, pdfDokument, pdfPodpisLokacija, pdfPodpisIzgled);

                        default:
                            // Any value other than Standard or PAdES, such as an integer cast from
                            // outside the defined set, is rejected with ArgumentException.
                            throw new ArgumentException(string.Format("Podana je napačna vrednost za tip PDF podpisa: '{0}'", pdfPodpisTip), "pdfPodpisTip");
                    }
                },
                (podpisanPdfDokumentResult, odg) =>
                {
                    byte[] podpisanPdfDokument = podpisanPdfDokumentResult as byte[];
                    if (podpisanPdfDokument != null)
                    {
                        odg.PodpisanPdfDokument = podpisanPdfDokument;
                    }
                    else
                    {
                        throw new SplosnaIzjema("Interna napaka ob podpisovanju PDF dokumenta!");
                    }
                }
                );
        }

        /// <summary>
        /// Location and appearance arrive as XML and are deserialized into the concrete classes.
        /// The signature type falls back to Standard through the value passed to EnumHelper.
        /// </summary>
        public string PodpisiPdfDokumentXml(string b64JavniKljucCertifikata, string virCertifikataXml, byte[] pdfDokument, string pdfPodpisLokacijaXml, string pdfPodpisIzgledXml, string pdfPodpisTipXml)
        {
            try
            {
                var virCertifikata = EnumHelper.ToEnum<S35VirCertifikata>(virCertifikataXml, S35VirCertifikata.WindowsStore);

                var pdfPodpisLokacija = SerializationHelper.Deserialize<PdfPodpisLokacija>(pdfPodpisLokacijaXml);

                var pdfPodpisIzgled = SerializationHelper.Deserialize<PdfPodpisIzgled>(pdfPodpisIzgledXml);

                var podpisTip = EnumHelper.ToEnum<S54DigitalniPodpisPdfTip>(pdfPodpisTipXml, S54DigitalniPodpisPdfTip.Standard);

                return SerializationHelper.Serialize(this.PodpisiPdfDokument(b64JavniKljucCertifikata, virCertifikata, pdfDokument, pdfPodpisLokacija, pdfPodpisIzgled, podpisTip));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message, ex);
            }
        }

        /// <summary>
        /// The input is decoded from base64 inside the executed delegate, so malformed base64
        /// raises FormatException there. The signed bytes are re-encoded to base64 for the
        /// response.
        /// </summary>
        public PodpisiPdfDokumentB64Odgovor PodpisiPdfDokumentB64(
            string b64JavniKljucCertifikata,
            S35VirCertifikata virCertifikata,
            string b64PdfDokument,
            IPdfPodpisLokacija pdfPodpisLokacija,
            IPdfPodpisIzgled pdfPodpisIzgled,
            S54DigitalniPodpisPdfTip pdfPodpisTip)
        {
            Log.Info("Entering method...");
            Log.Debug(new object[] { b64JavniKljucCertifikata, virCertifikata.ToString(), pdfPodpisLokacija.ToString(), pdfPodpisIzgled.ToString() });

            return Execution.ExecuteAndHandleErrors(
                () =>
                {
                    switch (pdfPodpisTip)
                    {
                        case S54DigitalniPodpisPdfTip.Standard:
                            return Convert.ToBase64String(this.PodpisiPdfDokumentInt(
                                b64JavniKljucCertifikata,
                                virCertifikata,
                                Convert.FromBase64String(b64PdfDokument),
                                pdfPodpisLokacija,
                                pdfPodpisIzgled
                                ));

                        case S54DigitalniPodpisPdfTip.PAdES:
                            return Convert.ToBase64String(this.PodpisiPdfDokumentPAdESInt(
                                b64JavniKljucCertifikata,
                                virCertifikata,
                                Convert.FromBase64String(b64PdfDokument),
                                pdfPodpisLokacija,
                                pdfPodpisIzgled
                                ));

                        default:
                            throw new ArgumentException(string.Format("Podana je napačna vrednost za tip PDF podpisa: '{0}'", pdfPodpisTip), "pdfPodpisTip");
                    }
                },
                (podpisanPdfDokumentB64Result, odg) =>
                {
                    string podpisanB64Pdf = podpisanPdfDokumentB64Result as string;
                    if (podpisanB64Pdf != null)
                    {
                        odg.PodpisanPdfDokumentB64 = podpisanB64Pdf;
                    }
                    else
                    {
                        throw new SplosnaIzjema("Interna napaka ob podpisovanju PDF dokumenta!");
                    }
                }
                );
        }

        /// <summary>
        /// Xml counterpart of PodpisiPdfDokumentB64, with the same parsing and fallbacks as
        /// PodpisiPdfDokumentXml.
        /// </summary>
        public string PodpisiPdfDokumentB64Xml(string b64JavniKljucCertifikata, string virCertifikataXml, string b64PdfDokument, string pdfPodpisLokacijaXml, string pdfPodpisIzgledXml, string pdfPodpisTipXml)
        {
            try
            {
                var virCertifikata = EnumHelper.ToEnum<S35VirCertifikata>(virCertifikataXml, S35VirCertifikata.WindowsStore);

                var pdfPodpisLokacija = SerializationHelper.Deserialize<PdfPodpisLokacija>(pdfPodpisLokacijaXml);

                var pdfPodpisIzgled = SerializationHelper.Deserialize<PdfPodpisIzgled>(pdfPodpisIzgledXml);

                var podpisTip = EnumHelper.ToEnum<S54DigitalniPodpisPdfTip>(pdfPodpisTipXml, S54DigitalniPodpisPdfTip.Standard);

                return SerializationHelper.Serialize(this.PodpisiPdfDokumentB64(b64JavniKljucCertifikata, virCertifikata, b64PdfDokument, pdfPodpisLokacija, pdfPodpisIzgled, podpisTip));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message, ex);
            }
        }

        /// <summary>
        /// Produces a visible CMS detached signature. The steps run in a fixed order: resolve the
        /// certificate and key, resolve the page and rectangle, open the stamper in append mode,
        /// hide old fields, place the field, build text and font, apply any cached PIN, then sign.
        /// </summary>
        private byte[] PodpisiPdfDokumentInt(string b64JavniKljucCertifikata, S35VirCertifikata virCertifikata, byte[] pdfDokument, IPdfPodpisLokacija pdfPodpisLokacija, IPdfPodpisIzgled pdfPodpisIzgled)
        {
            X509Certificate2 cert = null;
            X509Certificate2 signatureCert = null;
            try
            {
                // The loaded certificate and the one that signs can be different instances:
                // GetSignatureCert resolves the signing certificate from the loaded one, and both
                // are disposed in the finally block.
                cert = DigSigHelper.LoadCertificate(b64JavniKljucCertifikata, virCertifikata);
                signatureCert = DigSigHelper.GetSignatureCert(cert);
                if (signatureCert == null)
                {
                    throw new SplosnaIzjema("Izbrano digitalno potrdilo za podpis dokumenta ne obstaja ali ni veljavno!", "CERT_NotFound");
                }
                // HasPrivateKey is asked to throw when no key exists; the explicit throw covers a
                // plain false return.
                if (!DigSigHelper.HasPrivateKey(signatureCert, exceptionIfNone: true))
                {
                    throw new SplosnaIzjema("Izbrano digitalno potrdilo za podpis dokumenta nima privatnega ključa!", "CERT_NoPrivateKey");
                }

                // The reader is created before the page is resolved because DeterminePageNumber
                // needs its page count.
                PdfReader reader = new PdfReader(pdfDokument);

                // Mutates the caller's appearance object: a blank layer name becomes "Podpis".
                this.EnsureDefaultSignatureLayerName(pdfPodpisIzgled, defaultPdfSignatureLayerName);

                int pageNumber = this.DeterminePageNumber(pdfPodpisLokacija, reader);

                // After this call the coordinates are in PDF points when the millimetre flag is
                // set, and negative values have been replaced by defaults.
                this.AdjustPdfPodpisLokacija(ref pdfPodpisLokacija);

                using (MemoryStream outputStream = new MemoryStream())
                {
                    // With append set to true, the signature is written as an incremental update
                    // after the original bytes, so earlier revisions and signatures stay
                    // byte-identical. The '\0' version keeps the document's own PDF version.
                    PdfStamper stamper = PdfStamper.CreateSignature(
                        reader: reader,
                        os: outputStream,
                        pdfVersion: '\0',
                        tempFile: null,
                        append: true
                        );

                    // Runs before the new field exists, so only fields already in the document
                    // receive the hidden flag.
                    this.HideExistingPdfSignatureFields(stamper);

                    // The layer name doubles as the field name; a name already taken gets a " (n)"
                    // suffix, for example "Podpis" becomes "Podpis (1)".
                    string fieldName = this.GetValidSignatureFieldName(stamper, pdfPodpisIzgled.ImePdfSlojaZaPodpis);

                    PdfSignatureAppearance pdfSignatureAppearance = stamper.SignatureAppearance;

                    var rect = new iTextSharp.text.Rectangle(
                        llx: pdfPodpisLokacija.LevoSpodajX,
                        lly: pdfPodpisLokacija.LevoSpodajY,
                        urx: pdfPodpisLokacija.DesnoZgorajX,
                        ury: pdfPodpisLokacija.DesnoZgorajY
                        );

                    // Must come before ConfigureAppearance, which sizes text and image from
                    // appearance.Rect, the rectangle this call sets.
                    pdfSignatureAppearance.SetVisibleSignature(
                        pageRect: rect,
                        page: pageNumber,
                        fieldName: fieldName
                        );

                    // Besides returning the text, this copies PodpisNamen and FizicnaLokacija into
                    // the appearance's Reason and Location.
                    string signAppearanceData = this.BuildSignatureAppearanceData(
                        pdfPodpisIzgled: pdfPodpisIzgled,
                        appearance: pdfSignatureAppearance,
                        cert: signatureCert,
                        virCertifikata: virCertifikata
                        );

                    var bf = this.GetPdfFont(pdfPodpisIzgled.FontIme);

                    this.ConfigureAppearance(pdfSignatureAppearance, pdfPodpisIzgled, signAppearanceData, bf);

                    ITSAClient tsaClient = null;

                    // A cached PIN, if one exists, is attached to the private key before
                    // SignDetached uses the key. The SecureString is disposed right after it is
                    // handed over.
                    using (SecureString cachedPin = PinCachingUtils.GetCachedCertificatePin(virCertifikata, signatureCert))
                    {
                        if (cachedPin != null)
                        {
                            PinCachingUtils.SetPrivateKeyPin(signatureCert, cachedPin);
                        }
                    }

                    {
                    // The chain holds only the signing certificate, converted into the
                    // BouncyCastle form that iText's signer takes; no intermediate or root
                    // certificates are embedded.
                    var certChain = new[] { new X509CertificateParser().ReadCertificate(signatureCert.RawData) };

                    // Returns SHA-1 for legacy providers and SHA-256 otherwise; the name is passed
                    // to the external signature wrapper.
                    string hashAlgorithm = this.DetermineHashAlgorithm(signatureCert);

                    var pks = new IKX509Certificate2Signature(signatureCert, hashAlgorithm);

                    // No CRLs, OCSP client or timestamp client are passed, so the signature
                    // carries none of them. An estimatedSize of 0 lets iText reserve its own
                    // default space for the signature.
                    MakeSignature.SignDetached(
                            sap: pdfSignatureAppearance,
                            externalSignature: pks,
                            chain: certChain,
                            crlList: null,
                            ocspClient: null,
                            tsaClient: tsaClient,
                            estimatedSize: 0,
                            sigtype: global::iTextSharp.text.pdf.security.CryptoStandard.CMS);

                    // SignDetached writes the finished document into outputStream, which is
                    // reachable as Originalout. Its complete bytes, original plus the incremental
                    // update, become the result.
                    using (MemoryStream s = new MemoryStream(((MemoryStream)pdfSignatureAppearance.Originalout).ToArray()))
                    {
                        s.Seek(0, SeekOrigin.Begin);
                        return s.ToArray();
                    }
                    }
                }
            }
            finally
            {
                DigSigHelper.DisposeCertificate(cert);
                DigSigHelper.DisposeCertificate(signatureCert);
            }
        }

        /// <summary>
        /// Same preparation as PodpisiPdfDokumentInt. The differences are that the signature
        /// dictionary declares the ETSI CAdES detached subfilter and the signature is built with
        /// CryptoStandard.CADES.
        /// </summary>
        private byte[] PodpisiPdfDokumentPAdESInt(string b64JavniKljucCertifikata, S35VirCertifikata virCertifikata, byte[] pdfDokument, IPdfPodpisLokacija pdfPodpisLokacija, IPdfPodpisIzgled pdfPodpisIzgled)
        {
            X509Certificate2 cert = null;
            X509Certificate2 signatureCert = null;
            try
            {
                cert = DigSigHelper.LoadCertificate(b64JavniKljucCertifikata, virCertifikata);
                signatureCert = DigSigHelper.GetSignatureCert(cert);
                if (signatureCert == null)
                {
                    throw new SplosnaIzjema("Izbrano digitalno potrdilo za podpis dokumenta ne obstaja ali ni veljavno!", "CERT_NotFound");
                }
                if (!DigSigHelper.HasPrivateKey(signatureCert, exceptionIfNone: true))
                {
                    throw new SplosnaIzjema("Izbrano digitalno potrdilo za podpis dokumenta nima privatnega ključa!", "CERT_NoPrivateKey");
                }

                PdfReader reader = new PdfReader(pdfDokument);

                this.EnsureDefaultSignatureLayerName(pdfPodpisIzgled, defaultPdfSignatureLayerName);

                int pageNumber = this.DeterminePageNumber(pdfPodpisLokacija, reader);

                this.AdjustPdfPodpisLokacija(ref pdfPodpisLokacija);

                using (MemoryStream outputStream = new MemoryStream())
                {
                    PdfStamper stamper = PdfStamper.CreateSignature(
                        reader: reader,
                        os: outputStream,
                        pdfVersion: '\0',
                        tempFile: null,
                        append: true
                        );

                    this.HideExistingPdfSignatureFields(stamper);

                    string fieldName = this.GetValidSignatureFieldName(stamper, pdfPodpisIzgled.ImePdfSlojaZaPodpis);

                    PdfSignatureAppearance pdfSignatureAppearance = stamper.SignatureAppearance;

                    var rect = new iTextSharp.text.Rectangle(
                        llx: pdfPodpisLokacija.LevoSpodajX,
                        lly: pdfPodpisLokacija.LevoSpodajY,
                        urx: pdfPodpisLokacija.DesnoZgorajX,
                        ury: pdfPodpisLokacija.DesnoZgorajY
                        );

                    pdfSignatureAppearance.SetVisibleSignature(
                        pageRect: rect,
                        page: pageNumber,
                        fieldName: fieldName
                        );

                    string signAppearanceData = this.BuildSignatureAppearanceData(
                        pdfPodpisIzgled: pdfPodpisIzgled,
                        appearance: pdfSignatureAppearance,
                        cert: signatureCert,
                        virCertifikata: virCertifikata
                        );

                    var bf = this.GetPdfFont(pdfPodpisIzgled.FontIme);

                    this.ConfigureAppearance(pdfSignatureAppearance, pdfPodpisIzgled, signAppearanceData, bf);

                    // Created after BuildSignatureAppearanceData, so the Reason and Location it
                    // sets on the appearance are available to copy into the dictionary.
                    PdfSignature dic = new PdfSignature(PdfName.ADOBE_PPKLITE, PdfName.ETSI_CADES_DETACHED)
                    {
                        Reason = pdfSignatureAppearance.Reason,
                        Location = pdfSignatureAppearance.Location
                    };

                    pdfSignatureAppearance.CryptoDictionary = dic;

                    ITSAClient tsaClient = null;

                    using (SecureString cachedPin = PinCachingUtils.GetCachedCertificatePin(virCertifikata, signatureCert))
                    {
                        if (cachedPin != null)
                        {
                            PinCachingUtils.SetPrivateKeyPin(signatureCert, cachedPin);
                        }
                    }

                    {
                    var certChain = new[] { new X509CertificateParser().ReadCertificate(signatureCert.RawData) };

                    string hashAlgorithm = this.DetermineHashAlgorithm(signatureCert);

                    var pks = new IKX509Certificate2Signature(signatureCert, hashAlgorithm);
                    {
                        CryptoStandard cs = CryptoStandard.CADES;
                        // Same signing arguments as the standard path except for the CAdES crypto
                        // standard.
                        MakeSignature.SignDetached(pdfSignatureAppearance, pks, certChain, null, null, tsaClient, 0, cs);
                        using (MemoryStream s = new MemoryStream(((MemoryStream)pdfSignatureAppearance.Originalout).ToArray()))
                        {
                            s.Seek(0, SeekOrigin.Begin);
                            return s.ToArray();
                        }
                    }
                    }
                }
            }
            finally
            {
                DigSigHelper.DisposeCertificate(cert);
                DigSigHelper.DisposeCertificate(signatureCert);
            }
        }

        #region Utility methods

        /// <summary>
        /// Serves both as the default layer name and as the fallback base for field names.
        /// </summary>
        private const string defaultPdfSignatureLayerName = "Podpis";

        /// <summary>
        /// Writes into the passed object, so the caller sees the default afterwards.
        /// </summary>
        private void EnsureDefaultSignatureLayerName(IPdfPodpisIzgled pdfPodpisIzgled, string defaultLayerName)
        {
            if (String.IsNullOrWhiteSpace(pdfPodpisIzgled.ImePdfSlojaZaPodpis))
            {
                pdfPodpisIzgled.ImePdfSlojaZaPodpis = defaultLayerName;
            }
        }

        /// <summary>
        /// Precedence is second-to-last page, then last page, then a positive explicit number, else
        /// page 1. Example: with 5 pages and PredZadnjaStran set, page 4 is used even if
        /// ZadnjaStran or StranSt is also set.
        /// </summary>
        private int DeterminePageNumber(IPdfPodpisLokacija pdfPodpisLokacija, PdfReader reader)
        {
            if (pdfPodpisLokacija.PredZadnjaStran)
            {
                return reader.NumberOfPages - 1;
            }
            else if (pdfPodpisLokacija.ZadnjaStran)
            {
                return reader.NumberOfPages;
            }
            else if (pdfPodpisLokacija.StranSt > 0)
            {
                return pdfPodpisLokacija.StranSt;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Each negative coordinate is replaced on its own: lower-left values with 12 and
        /// upper-right values with 90. The millimetre conversion runs after these defaults, so with
        /// the flag set, all-negative input becomes 12 mm to 90 mm, which converts to 34 and 255
        /// points.
        /// </summary>
        private void AdjustPdfPodpisLokacija(ref IPdfPodpisLokacija pdfPodpisLokacija)
        {
            if (pdfPodpisLokacija.LevoSpodajX < 0)
            {
                pdfPodpisLokacija.LevoSpodajX = 12;
            }
            if (pdfPodpisLokacija.LevoSpodajY < 0)
            {
                pdfPodpisLokacija.LevoSpodajY = 12;
            }
            if (pdfPodpisLokacija.DesnoZgorajX < 0)
            {
                pdfPodpisLokacija.DesnoZgorajX = 90;
            }
            if (pdfPodpisLokacija.DesnoZgorajY < 0)
            {
                pdfPodpisLokacija.DesnoZgorajY = 90;
            }

            if (pdfPodpisLokacija.MilimetriVPiksle)
            {
                this.CorrectLocation(ref pdfPodpisLokacija);
            }
        }

        /// <summary>
        /// Builds the visible text in a fixed order, one line per enabled item, each line ending in
        /// Environment.NewLine. With every flag off and no purpose or place, the result is an empty
        /// string. Example: signer and expiry enabled give "Podpisnik: &lt;name&gt;" and "Potek
        /// veljavnosti: &lt;date&gt;" on two lines.
        /// </summary>
        private string BuildSignatureAppearanceData(IPdfPodpisIzgled pdfPodpisIzgled, PdfSignatureAppearance appearance, X509Certificate2 cert, S35VirCertifikata virCertifikata)
        {
            string signAppearanceData = String.Empty;

            // Izpolnjevanje podatkov izgleda podpisa
            if (pdfPodpisIzgled.PodpisnikViden)
            {
                // The "on behalf of" form needs both this flag and a non-blank original signer;
                // otherwise the plain signer line is written.
                if (pdfPodpisIzgled.PodpisnikVImenuViden && !String.IsNullOrWhiteSpace(pdfPodpisIzgled.OriginalniPodpisnik))
                {
                    signAppearanceData += String.Format("Za '{0}'" + Environment.NewLine + "Podpisal: {1}" + Environment.NewLine, pdfPodpisIzgled.OriginalniPodpisnik, this.GetCertificateCleanSubjectName(cert, virCertifikata));
                }
                else
                {
                    signAppearanceData += String.Format("Podpisnik: {0}" + Environment.NewLine, this.GetCertificateCleanSubjectName(cert, virCertifikata));
                }
            }
            if (pdfPodpisIzgled.IzdajateljCertifikataViden)
            {
                // Passing true selects the issuer's name rather than the subject's.
                signAppearanceData += String.Format("Izdajatelj: {0}" + Environment.NewLine, cert.GetNameInfo(X509NameType.SimpleName, true));
            }
            if (pdfPodpisIzgled.SerijskaStCertifikataVidna)
            {
                signAppearanceData += String.Format("Številka certifikata: {0}" + Environment.NewLine, cert.SerialNumber);
            }
            if (pdfPodpisIzgled.VeljavnostCertifikataVidna)
            {
                signAppearanceData += String.Format("Potek veljavnosti: {0}" + Environment.NewLine, cert.NotAfter.ToString("dd.MM.yyyy HH:mm:ss"));
            }
            if (pdfPodpisIzgled.CasPodpisaViden)
            {
                // Uses the local clock at the moment the text is built; no timestamp authority is
                // involved.
                signAppearanceData += String.Format("Podpisano: {0}" + Environment.NewLine, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
            }
            if (!String.IsNullOrWhiteSpace(pdfPodpisIzgled.PodpisNamen))
            {
                signAppearanceData += String.Format("Namen: {0}" + Environment.NewLine, pdfPodpisIzgled.PodpisNamen);
                // Purpose and place go into the visible text and also into the signature's Reason
                // and Location.
                appearance.Reason = pdfPodpisIzgled.PodpisNamen;
            }
            if (!String.IsNullOrWhiteSpace(pdfPodpisIzgled.FizicnaLokacija))
            {
                signAppearanceData += String.Format("Podpisano v: {0}" + Environment.NewLine, pdfPodpisIzgled.FizicnaLokacija);
                appearance.Location = pdfPodpisIzgled.FizicnaLokacija;
            }

            return signAppearanceData;
        }

        /// <summary>
        /// Maps a fixed set of names, compared case-insensitively, to TrueType files under
        /// c:\Windows\Fonts with Identity-H encoding, which is not limited to one code page. A
        /// blank name, an unknown name or a failure to load the file falls back to the built-in
        /// Times-Roman with Cp1250.
        /// </summary>
        private BaseFont GetPdfFont(string fontName)
        {
            try
            {
                if (String.IsNullOrWhiteSpace(fontName))
                {
                    Log.WarnFormat("Font za izgled podpisa PDF dokumenta ni podan ali je prazen. Uporabljen bo privzet font 'Times New Roman'.");
                    return BaseFont.CreateFont("Times-Roman", "Cp1250", false);
                }
                else if (fontName.Equals("arial", StringComparison.OrdinalIgnoreCase))
                {
                    return BaseFont.CreateFont(@"c:\Windows\Fonts\arial.ttf", "Identity-H", false);
                }
                else if (fontName.Equals("arial narrow", StringComparison.OrdinalIgnoreCase))
                {
                    return BaseFont.CreateFont(@"c:\Windows\Fonts\ARIALN.ttf", "Identity-H", false);
                }
                else if (fontName.Equals("calibri", StringComparison.OrdinalIgnoreCase))
                {
                    return BaseFont.CreateFont(@"c:\Windows\Fonts\calibri.ttf", "Identity-H", false);
                }
                else if (fontName.Equals("courier new", StringComparison.OrdinalIgnoreCase))
                {
                    return BaseFont.CreateFont(@"c:\Windows\Fonts\cour.ttf", "Identity-H", false);
                }
                else if (fontName.Equals("tahoma", StringComparison.OrdinalIgnoreCase))
                {
                    return BaseFont.CreateFont(@"c:\Windows\Fonts\tahoma.ttf", "Identity-H", false);
                }
                else if (fontName.Equals("times new roman", StringComparison.OrdinalIgnoreCase))
                {
                    return BaseFont.CreateFont(@"c:\Windows\Fonts\times.ttf", "Identity-H", false);
                }
                else if (fontName.Equals("verdana", StringComparison.OrdinalIgnoreCase))
                {
                    return BaseFont.CreateFont(@"c:\Windows\Fonts\verdana.ttf", "Identity-H", false);
                }
                else
                {
                    if (!String.IsNullOrWhiteSpace(fontName))
                    {
                        Log.WarnFormat("Font '{0}' ni podprt v izgledu podpisa PDF dokumenta. Uporabljen bo privzet font 'Times New Roman'.", fontName);
                    }

                    return BaseFont.CreateFont("Times-Roman", "Cp1250", false);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Napaka pri nastavljanju fonta v izgledu podpisa PDF dokumenta. Uporabljen bo privzet font 'Times New Roman'.", ex);
                // Reached when a font file is missing or unreadable; the fallback call itself sits
                // outside any try.
                return BaseFont.CreateFont("Times-Roman", "Cp1250", false);
            }
        }

        /// <summary>
        /// Sets the layer 2 text and font, and also draws the same text explicitly with ColumnText.
        /// The text box is the field rectangle inset by 1.5 points on each side, with line spacing
        /// equal to the font size. Example: a 78 by 78 point field gives a text box from (1.5, 1.5)
        /// to (76.5, 76.5).
        /// </summary>
        private void ConfigureAppearance(PdfSignatureAppearance appearance, IPdfPodpisIzgled pdfPodpisIzgled, string signAppearanceData, BaseFont pdfFont)
        {
            Font font = new Font(pdfFont)
            {
                Size = pdfPodpisIzgled.FontVelikost
            };

            appearance.Layer2Font = font;
            appearance.Layer2Text = signAppearanceData;

            var rect = new iTextSharp.text.Rectangle(
                    llx: 1.5f,
                    lly: 1.5f,
                    urx: appearance.Rect.Width - 1.5f,
                    ury: appearance.Rect.Height - 1.5f
                    );

            if (!String.IsNullOrWhiteSpace(pdfPodpisIzgled.Slika))
            {
                // The base64 image is scaled to fit the whole field and centred. It is added to
                // layer 2 before the text, so the text is drawn over it. Example: a 200 by 100
                // image in a 78 by 78 field scales to 78 by 39 and is placed at (0, 19.5).
                appearance.Image = iTextSharp.text.Image.GetInstance(Convert.FromBase64String(pdfPodpisIzgled.Slika));
                iTextSharp.text.Image img = appearance.Image;
                img.ScaleToFit(appearance.Rect.Width, appearance.Rect.Height);
                img.SetAbsolutePosition((appearance.Rect.Width - img.ScaledWidth) / 2, (appearance.Rect.Height - img.ScaledHeight) / 2);
                appearance.GetLayer(2).AddImage(img);
            }

            // https://developers.itextpdf.com/answer/add-multiline-text-while-using-signpdfdetached
            ColumnText ct = new ColumnText(appearance.GetLayer(2));
            ct.SetSimpleColumn(
                new Phrase(signAppearanceData, font),
                rect.Left,
                rect.Bottom,
                rect.Right,
                rect.Top,
                font.Size,
                iTextSharp.text.Element.ALIGN_LEFT);
            ct.Go();
        }

        /// <summary>
        /// Chooses SHA-1 when DigSigHelper reports a legacy provider and SHA-256 otherwise.
        /// PrivateKey is read here only to name the CSP provider in the warning.
        /// </summary>
        private string DetermineHashAlgorithm(X509Certificate2 cert)
        {
            if (DigSigHelper.IsLegacyCryptoProvider(cert))
            {
                var legacyCrypto = cert.PrivateKey as RSACryptoServiceProvider;
                if (legacyCrypto != null)
                {
                    Log.Warn($"SHA1 is being used for signing. Provider: {legacyCrypto.CspKeyContainerInfo.ProviderName}");
                }
                else
                {
                    Log.Warn("SHA1 is being used for signing due to a legacy cryptographic provider.");
                }

                return "SHA-1";
            }
            else
            {
                return "SHA-256";
            }
        }

        /// <summary>
        /// Returns a name not yet used by a signature field. A trailing " (n)" is parsed as the
        /// counter start, and the base name is suffixed upward until a free name is found. Example:
        /// with "Podpis (3)" taken, the result is "Podpis (4)". Returns null when the stamper or
        /// its fields are missing, or once the counter passes 99999.
        /// </summary>
        private string GetValidSignatureFieldName(PdfStamper stamper, string fieldName)
        {
            if (stamper == null || stamper.AcroFields == null)
            {
                return null;
            }

            if (String.IsNullOrWhiteSpace(fieldName))
            {
                fieldName = defaultPdfSignatureLayerName;
            }
            fieldName = fieldName.Trim();

            var postfixRegex = new Regex(@"\s\(([0-9]+)\)$");
            var postfixMatch = postfixRegex.Match(fieldName);

            int counter = 0;
            string baseName = fieldName;
            if (postfixMatch.Success)
            {
                // Int32.Parse throws OverflowException for a digit run larger than Int32.MaxValue.
                counter = Int32.Parse(postfixMatch.Groups[1].Captures[0].Value);
                baseName = postfixRegex.Replace(fieldName, String.Empty);
            }

            while (stamper.AcroFields.DoesSignatureFieldExist(fieldName))
            {
                counter++;
                if (counter > 99999)
                {
                    return null;
                }
                fieldName = String.Format("{0} ({1})", baseName, counter);
            }

            return fieldName;
        }

        /// <summary>
        /// Sets the hidden annotation flag on every field in the form, signature or not, so
        /// existing widgets do not show beside the new signature. The "setFlags" property ORs the
        /// flag into the existing flags, and in append mode the change becomes part of the
        /// incremental update.
        /// </summary>
        private void HideExistingPdfSignatureFields(PdfStamper stamper)
        {
            // https://kb.itextpdf.com/home/it7kb/faq/can-i-make-invisible-form-fields-visible-in-pdfs-filled-out-in-i-text-6

            if (stamper == null || stamper.AcroFields == null || stamper.AcroFields.Fields == null || stamper.AcroFields.Fields.Keys == null)
            {
                return;
            }

            foreach (string fieldName in stamper.AcroFields.Fields.Keys)
            {
                stamper.AcroFields.SetFieldProperty(fieldName, "setFlags", PdfAnnotation.FLAGS_HIDDEN, null);
            }
        }

        /// <summary>
        /// Throws CERT_NotValid once local time passes NotAfter. Otherwise it returns a warning
        /// when the remaining days, rounded to a whole number, are below 30, and null from 30
        /// upward. Example: 29.4 days rounds to 29 and warns, while 29.6 rounds to 30 and does not.
        /// </summary>
        private string CertificateDateValidityCheck(X509Certificate2 cert)
        {
            if (cert == null)
            {
                throw new ArgumentException("Digitalno potrdilo ni podano.");
            }

            DateTime certNotAfterDate = cert.NotAfter;

            if (DateTime.Now > cert.NotAfter)
            {
                throw new SplosnaIzjema(string.Format("Veljavnost digitalnega potrdila je potekla {0}!", cert.NotAfter.ToString("dd.MM.yyyy HH:mm:ss")), "CERT_NotValid");
            }

            TimeSpan diff = certNotAfterDate.Subtract(DateTime.Now);
            double diffDays = Math.Round(diff.TotalDays, 0);
            if (diffDays < 30)
            {
                return $"Digitalno potrdilo bo poteklo v {diffDays} dneh. Kontaktirajete agencijo, ki vam je izdala certifikat.";
            }

            return null;
        }

        /// <summary>
        /// Returns silently when the issuer name contains one of a fixed set of issuer fragments,
        /// compared case-insensitively, and throws CERT_IssuerNotQualified otherwise. Each
        /// single-element All call acts as a plain substring test, and the Any call accepts either
        /// spelling of the root name.
        /// </summary>
        private void CertificateIssuerCheck(X509Certificate2 cert)
        {
            // Preveri, če je izdajatelj certifikata ePosta, Halcom-CA ali Sigen-CA
            if (cert.Issuer.ToUpper().Contains("SIGEN-CA".ToUpper()) ||
                cert.Issuer.ToUpper().Contains("SIGEN-CA G2".ToUpper()) ||
                cert.Issuer.ToUpper().Contains("postaca".ToUpper()) ||
                cert.Issuer.ToUpper().Contains("POSTArCA".ToUpper()) ||
                cert.Issuer.ToUpper().Contains("POSTArCA G2".ToUpper()) ||
                cert.Issuer.ToUpper().Contains("ACNLB".ToUpper()) ||
                cert.Issuer.ToUpper().Contains("ACNLB G2".ToUpper()) ||
                cert.Issuer.ToUpper().Contains("halcom".ToUpper()) ||
                new string[] { "RekonoSign RSA CA" }.All(s => cert.Issuer.IndexOf(s, StringComparison.InvariantCultureIgnoreCase) >= 0) ||
                new string[] { "RekonoSign RSA QC CA" }.All(s => cert.Issuer.IndexOf(s, StringComparison.InvariantCultureIgnoreCase) >= 0)
                || new string[] { "Rekono RSA Root CA", "Rekono RSA RootCA" }.Any(s => cert.Issuer.IndexOf(s, StringComparison.InvariantCultureIgnoreCase) >= 0)
                )
            {
                return;
            }
            else
            {
                throw new SplosnaIzjema("Izdajatelj izbranega digitalnega potrdila ni izdajatelj kvalificiranih digitalnih potrdil!", "CERT_IssuerNotQualified");
            }
        }

        /// <summary>
        /// Converts the rectangle from millimetres to points, rounding each value with
        /// Convert.ToInt32. The upper-right corner is computed first from the original width and
        /// height, because the lower-left values it depends on are overwritten afterwards. Example:
        /// x from 10 to 60 mm gives width 50, new upper-right 28.35 plus 141.73, which is 170.08
        /// and rounds to 170, and new lower-left 28.
        /// </summary>
        private void CorrectLocation(ref IPdfPodpisLokacija pdfPodpisLokacija)
        {
            float width = pdfPodpisLokacija.DesnoZgorajX - pdfPodpisLokacija.LevoSpodajX;
            float height = pdfPodpisLokacija.DesnoZgorajY - pdfPodpisLokacija.LevoSpodajY;

            pdfPodpisLokacija.DesnoZgorajX = Convert.ToInt32(iTextSharp.text.Utilities.MillimetersToPoints(pdfPodpisLokacija.LevoSpodajX) + iTextSharp.text.Utilities.MillimetersToPoints(width));
            pdfPodpisLokacija.DesnoZgorajY = Convert.ToInt32(iTextSharp.text.Utilities.MillimetersToPoints(pdfPodpisLokacija.LevoSpodajY) + iTextSharp.text.Utilities.MillimetersToPoints(height));

            pdfPodpisLokacija.LevoSpodajX = Convert.ToInt32(iTextSharp.text.Utilities.MillimetersToPoints(pdfPodpisLokacija.LevoSpodajX));
            pdfPodpisLokacija.LevoSpodajY = Convert.ToInt32(iTextSharp.text.Utilities.MillimetersToPoints(pdfPodpisLokacija.LevoSpodajY));
        }

        /// <summary>
        /// Leaves the response unchanged when either argument is null. Otherwise it stores the DER
        /// bytes as base64 both at the top level and in the details, together with serial number,
        /// thumbprint, subject, issuer and validity dates.
        /// </summary>
        private void FillCertificateData(IzbiraCertifikataOdgovor odgovor, X509Certificate2 certificate)
        {
            if (odgovor == null || certificate == null)
            {
                return;
            }

            odgovor.Base64RawData = Convert.ToBase64String(certificate.RawData);

            odgovor.CertifikatPodrobnosti = new CertifikatPodrobnosti()
            {
                Base64RawData = odgovor.Base64RawData,
                SerijskaStevilka = certificate.SerialNumber,
                PrstniOdtis = certificate.Thumbprint,
                IzdanoZa = certificate.Subject,
                Izdajatelj = certificate.Issuer,
                VeljavnostOd = certificate.NotBefore,
                VeljavnostDo = certificate.NotAfter
            };
        }

        /// <summary>
        /// Picks the signer's display name in this order: the simple name when GetCertificateFromPK
        /// reports false, then given name plus surname parsed from the subject, then the name
        /// embedded in a PK-KDP or PK-NDP style common name, and finally the raw simple name. Any
        /// exception falls back to the simple name, and a null certificate gives an empty string.
        /// </summary>
        private string GetCertificateCleanSubjectName(X509Certificate2 certificate, S35VirCertifikata virCertifikata)
        {
            if (certificate == null)
                return String.Empty;

            string cleanCommonName = null;
            string commonName = certificate.GetNameInfo(X509NameType.SimpleName, false);
            commonName = String.IsNullOrWhiteSpace(commonName) ? String.Empty : commonName;

            try
            {
                if (PinCachingUtils.GetCertificateFromPK(virCertifikata) == false)
                {
                    cleanCommonName = commonName;
                }

                if (String.IsNullOrWhiteSpace(cleanCommonName))
                {
                    var certSubject = certificate.Subject;
                    // Splits the subject on commas and plus signs and keeps parts with exactly one
                    // '='. Keys are grouped case-insensitively, and repeated values are joined
                    // with ", ". Example: "CN=X, G=First, SN=Last, C=SI" maps G to "First" and SN
                    // to "Last". A value containing a comma is cut at that comma.
                    var certSubjectParts = certSubject?
                        .Split(new[] { ',', '+' })?
                        .Where(x => !String.IsNullOrWhiteSpace(x) && x.Split('=')?.Length == 2)
                        .Select(x => new KeyValuePair<string, string>(x.Split('=')[0]?.Trim(), x.Split('=')[1].Trim()))
                        .Where(x => !String.IsNullOrWhiteSpace(x.Key) && !String.IsNullOrWhiteSpace(x.Value))
                        .GroupBy(kvp => kvp.Key, StringComparer.OrdinalIgnoreCase)
                        .ToDictionary(gkvp => gkvp.Key, gkvp => (string.Join(", ", gkvp.Select(kvp => kvp.Value))), StringComparer.OrdinalIgnoreCase);

                    var certSubjectParsed = certSubjectParts;

                    // GN takes precedence over G, and a surname in SN is also required. The
                    // example above yields "First Last".
                    if (certSubjectParsed.ContainsKey("GN") && !String.IsNullOrWhiteSpace(certSubjectParsed["GN"])
                        || certSubjectParsed.ContainsKey("G") && !String.IsNullOrWhiteSpace(certSubjectParsed["G"]))
                    {
                        if (certSubjectParsed.ContainsKey("SN") && !String.IsNullOrWhiteSpace(certSubjectParsed["SN"]))
                        {
                            string firstName = certSubjectParsed.ContainsKey("GN") && !String.IsNullOrWhiteSpace(certSubjectParsed["GN"]) ? certSubjectParsed["GN"] : certSubjectParsed["G"];
                            string lastName = certSubjectParsed["SN"];
                            string cleanName = $"{firstName} {lastName}";
                            cleanCommonName = cleanName;
                        }
                    }
                }

                if (String.IsNullOrWhiteSpace(cleanCommonName))
                {
                    // Example: the common name "PK-NDP First Last 12 345" yields fullname "First
                    // Last". The two trailing digit groups are required, so a name without them
                    // does not match.
                    var cleanNameMatch = Regex.Match(commonName, @"^\s*?(?<pk>PK-?[KN]DP)\s+?(?<fullname>.+)\s+?\d+\s+?\d+\s*?$");
                    if (cleanNameMatch.Success && cleanNameMatch.Groups["pk"] != null && cleanNameMatch.Groups["fullname"] != null && cleanNameMatch.Groups["pk"].Success && cleanNameMatch.Groups["fullname"].Success && !String.IsNullOrWhiteSpace(cleanNameMatch.Groups["pk"].Value) && !String.IsNullOrWhiteSpace(cleanNameMatch.Groups["fullname"].Value))
                    {
                        cleanCommonName = cleanNameMatch.Groups["fullname"].Value;
                    }
                }

                if (String.IsNullOrWhiteSpace(cleanCommonName))
                {
                    cleanCommonName = commonName;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Pridobivanje imena iz certifikata je bilo neuspešno: ", ex);
                cleanCommonName = commonName;
            }

            return cleanCommonName;
        }

        #endregion

    }
}
