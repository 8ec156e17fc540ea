/*
 * Exposes referral and work-order operations of a remote web service to COM callers in two forms:
 * typed methods, and string methods that deserialize XML arguments, call the typed method and
 * serialize its response. Most remote calls first require the configured web services version to
 * be 3, then forward to a proxy that OperationsFactory builds from the security scheme and service
 * adapter created in the constructor. Submitting, correcting and cancelling a document each run
 * through one private helper. Each helper obtains an identifier, serializes the document to
 * OpenEHR XML and opens a visualization dialog for signing unless the caller passed a signature,
 * then hands XML and signature to the service. Session renewal, validation and filling of missing
 * fields are passed to Execution.ExecuteAndHandleErrors alongside the work. A shared stopwatch
 * times visualization preparation when timing diagnostics are enabled.
 */
using System;
using System.Runtime.InteropServices;
using System.Linq;

using System.Reflection;
using System.Security.Cryptography.X509Certificates;

using System.Xml;
using System.Xml.Serialization;
using System.Web.Services;

using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.VarnostnaShema;
using TALRITIX.eHealth.IK.IKServer;
using TALRITIX.eHealth.IK.DigSig;

using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Dokumenti;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;

using TALRITIX.eHealth.IK.Validation;
using TALRITIX.eHealth.IK.Documents;
using TALRITIX.eHealth.IK.Konfiguracija;
using System.Diagnostics;

using Izjeme = TALRITIX.eHealth.IK.Model.Izjeme;
using DialogResult = System.Windows.Forms.DialogResult;

namespace TALRITIX.eHealth.IK
{
    /// <summary>
    /// ClassInterfaceType.None generates no class interface, so COM callers reach these members
    /// only through INapotnice_COSv3. The fixed Guid keeps the COM class identity the same across
    /// builds, which registered clients rely on.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("74A5E487-AC02-497E-B24C-2044408A8F7F")]
    internal class Napotnice_COSv3 : Vmesniki.INapotnice_COSv3
    {
        /// <summary>
        /// Adapter built over the same security scheme in the constructor. Almost every proxy
        /// request in this class is made with this pair; only the configuration-change handler
        /// passes a null scheme.
        /// </summary>
        private readonly ICOSWebServiceV3 cosServiceAdapterV3;
        /// <summary>
        /// Session state queried throughout the class: client certificate, institution, BPI id,
        /// nurse-administrator flag, display name and SAML token validity. Signing, validation and
        /// session renewal all read it.
        /// </summary>
        private readonly IVarnostnaShema varnostnaShema;
        /// <summary>
        /// One instance serves all calls. It is reset before each timed run, so a reading covers a
        /// single visualization preparation.
        /// </summary>
        private readonly Stopwatch stopwatch;

        /// <summary>
        /// One logger for the class, resolved from the declaring type by reflection when the type
        /// is first used.
        /// </summary>
        private static readonly log4net.ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Builds the session and adapter once per instance. Every later proxy request reuses them,
        /// so a login made through one method is seen by the others.
        /// </summary>
        internal Napotnice_COSv3()
        {
            // The scheme is created first because the adapter on the next line takes it as its
            // constructor argument.
            this.varnostnaShema = new VarnostnaShema.VarnostnaShema(Application.ENarocanje, 3);
            this.cosServiceAdapterV3 = new COSServiceAdapterV3(this.varnostnaShema);
            this.stopwatch = new Stopwatch();
            // The object listens for configuration changes only when running remotely, and
            // forwards them through IKConfig_OnConfigurationChanged. The handler is never detached
            // here, so the static event keeps this instance reachable for as long as it holds the
            // delegate.
            if (OperationsHelper.RunningRemote())
            {
                IKConfig.OnConfigurationChanged += new IKConfig.ConfigurationChanged(this.IKConfig_OnConfigurationChanged);
            }
        }

        #region Train implementation
        /// <summary>
        /// Returns a new referral identifier from the service. A non-null napotnicaId is forwarded
        /// as given; the private helpers call the proxy method directly, passing null for a new
        /// document and the existing Id for a correction or cancellation.
        /// </summary>
        public PridobiNoviIdNapotniceV3Odgovor PridobiNoviIdNapotnice(string napotnicaId)
        {
            Log.Info("Entering method...");
            // Version guard for the remote operations. When the configured version is anything
            // other than 3 (for example 2), no request is sent. The caller instead gets a response
            // of the method's own type with status Napaka and message code COS_GeneralError.
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new PridobiNoviIdNapotniceV3Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            // A fresh proxy is requested from the factory on each call, built from the same scheme
            // and adapter fields.
            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).PridobiNoviIdNapotnice(napotnicaId);
        }

        /// <summary>
        /// Checks the guidelines for a service code. The code is forwarded unchanged and the
        /// proxy's response is returned as is.
        /// </summary>
        public PreveriSmerniceZaStoritevOdgovor PreveriSmerniceZaVzs(string vzsSifra)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new PreveriSmerniceZaStoritevOdgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            // No local validation of vzsSifra; an empty or unknown code is judged by the service.
            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).PreveriSmerniceZaVzs(vzsSifra);
        }

        /// <summary>
        /// Public entry for a new referral. After the version guard, OddajNovDokument does the id
        /// request, signing and submission with document type Napotnica.
        /// </summary>
        public OddajaDokumentaOdgovor OddajNovoNapotnico(Napotnica napotnica, string podpis, string razlogZaDuplikat, string smernicaID, string adminSestraBPI, string papirniIdNapotnice, S45KronicnoStanje trajnaNapotnicaKronicnoStanje, NullableBoolean starostPacientaPotrjena, NullableDateTime datumPrejemaPapirnegaNapotnegaDokumenta)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new OddajaDokumentaOdgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            // A blank podpis makes the helper open the signing dialog. A non-blank one makes it
            // verify that signature against the client certificate and submit it unchanged.
            return OddajNovDokument(S01TipDokumenta.Napotnica, napotnica, podpis, razlogZaDuplikat, smernicaID, adminSestraBPI, papirniIdNapotnice, trajnaNapotnicaKronicnoStanje, starostPacientaPotrjena, datumPrejemaPapirnegaNapotnegaDokumenta);
        }

        /// <summary>
        /// Correction of an existing referral. napotnica.Id must already be set, because
        /// OddajPopravekDokumenta rejects a blank Id before any remote call.
        /// </summary>
        public OddajaDokumentaOdgovor OddajPopravekNapotnice(Napotnica napotnica, string razlog, string podpis, string adminSestraBpi, string smernicaId,
            string razlogZaDuplikat, string papirniIdNapotnice, S45KronicnoStanje trajnaNapotnicaKronicnoStanje, string razlogZaSprememboStopnjeNujnosti, NullableDateTime datumPrejemaPapirnegaNapotnegaDokumenta)
        {
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new OddajaDokumentaOdgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            // The public argument order differs from the helper's. For example razlog, second
            // here, becomes the helper's eighth argument, after the paper id.
            return OddajPopravekDokumenta(S01TipDokumenta.Napotnica, napotnica, podpis, razlogZaDuplikat, smernicaId, adminSestraBpi, papirniIdNapotnice, razlog, trajnaNapotnicaKronicnoStanje, razlogZaSprememboStopnjeNujnosti, datumPrejemaPapirnegaNapotnegaDokumenta);
        }

        /// <summary>
        /// Cancellation of a referral. The reason is not a parameter; it is read from the referral
        /// object on the return line.
        /// </summary>
        public OddajaDokumentaOdgovor OddajRazveljavitevNapotnice(Napotnica napotnica, string razveljavitelj, string podpis)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new OddajaDokumentaOdgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            // The cancellation reason code and text come from the napotnica object, so the caller
            // must fill RazlogRazveljavitveSifra and RazlogRazveljavitve beforehand. A null
            // napotnica throws a NullReferenceException here, before the helper's own check runs.
            return OddajRazveljavitevDokumenta(S01TipDokumenta.Napotnica, napotnica, podpis, razveljavitelj, napotnica.RazlogRazveljavitveSifra, napotnica.RazlogRazveljavitve);
        }

        /// <summary>
        /// Changes only the validity of an existing referral. veljavnost is forwarded without any
        /// range check in this class.
        /// </summary>
        public Odgovor PopraviVeljavnostNapotnice(string napotnicaId, string pacientZzzsId, int veljavnost)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).PopraviVeljavnostNapotnice(napotnicaId, pacientZzzsId, veljavnost);
        }

        /// <summary>
        /// Changes the urgency level and records the reason text. Both values go to the service
        /// unchanged.
        /// </summary>
        public Odgovor PopraviStopnjoNujnostiNapotnice(string napotnicaId, string pacientZzzsId, S22StopnjaNujnosti stopnjaNujnosti, string razlogZaSprememboStopnjeNujnosti)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).PopraviStopnjoNujnostiNapotnice(napotnicaId, pacientZzzsId, stopnjaNujnosti, razlogZaSprememboStopnjeNujnosti);
        }

        /// <summary>
        /// Lists changes on a referral filtered by task type and an optional date range. The
        /// nullable wrappers let the caller omit either bound.
        /// </summary>
        public VrniSpremembeNaNapotniciV3Odgovor VrniSpremembeNaNapotnici(string pacientZzzsId, string napotnicaId, S42TipOpravila tipNaloge, NullableDateTime datumOd, NullableDateTime datumDo)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new VrniSpremembeNaNapotniciV3Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).VrniSpremembeNaNapotnici(pacientZzzsId, napotnicaId, tipNaloge, datumOd, datumDo);
        }

        /// <summary>
        /// Returns the timeline of one referral, identified by referral id plus patient insurance
        /// id.
        /// </summary>
        public VrniCasovnicoNapotniceOdgovor VrniCasovnicoNapotnice(string napotnicaId, string pacientZzzsId)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new VrniCasovnicoNapotniceOdgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).VrniCasovnicoNapotnice(napotnicaId, pacientZzzsId);
        }

        /// <summary>
        /// vrniPodpis decides whether the service is asked to include the stored signature in the
        /// returned referral.
        /// </summary>
        public VrniNapotnicoV3Odgovor VrniNapotnico(string napotnicaId, string pacientZzzsId, bool vrniPodpis)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new VrniNapotnicoV3Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).VrniNapotnico(napotnicaId, pacientZzzsId, vrniPodpis);
        }

        /// <summary>
        /// Returns the referral rendered as PDF by the service; nothing is generated locally.
        /// </summary>
        public VrniNapotnicoPdfOdgovor VrniNapotnicoPdf(string napotnicaId, string pacientZzzsId)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new VrniNapotnicoPdfOdgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).VrniNapotnicoPdf(napotnicaId, pacientZzzsId);
        }

        /// <summary>
        /// Filters by patient, doctor, date range and a status array, all forwarded unchanged to
        /// the proxy.
        /// </summary>
        public VrniSeznamNapotnicV3Odgovor VrniSeznamNapotnic(string pacientZZZSId, string zdravnikId, NullableDateTime datumOd, NullableDateTime datumDo, S26StatusNapotnice[] statusi)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new VrniSeznamNapotnicV3Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).VrniSeznamNapotnic(pacientZZZSId, zdravnikId, datumOd, datumDo, statusi);
        }

        /// <summary>
        /// Returns warnings for interrupting a referral for a given appointment, according to the
        /// chosen action.
        /// </summary>
        public PrekinitevNapotniceOdgovor PrekinitevNapotniceOpozorila(string napotnicaId, string terminId, S49PrekinitevNapotniceAkcija prekinitevNapotniceAkcija)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new PrekinitevNapotniceOdgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).PrekinitevNapotniceOpozorila(napotnicaId, terminId, prekinitevNapotniceAkcija);
        }

        /// <summary>
        /// Interrupts a referral by id alone, with no appointment or action argument, unlike the
        /// warnings variant above.
        /// </summary>
        public PrekinitevNapotniceOdgovor PrekinitevNapotnice(string napotnicaId)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new PrekinitevNapotniceOdgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).PrekinitevNapotnice(napotnicaId);
        }

        /// <summary>
        /// New work order. Referral-only fields are fixed: no guideline id, NiDoloceno as chronic
        /// state and no age confirmation. The helper takes the work-order type from
        /// delovniNalog.DelovniNalogTip.
        /// </summary>
        public OddajaDokumentaOdgovor OddajNovDelovniNalog(DelovniNalog delovniNalog, string podpis, string razlogZaDuplikat, string adminSestraBpi, string delovniNalogPapirniId, NullableDateTime datumPrejemaPapirnegaNapotnegaDokumenta)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new OddajaDokumentaOdgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OddajNovDokument(S01TipDokumenta.DelovniNalog, delovniNalog, podpis, razlogZaDuplikat, null, adminSestraBpi, delovniNalogPapirniId, S45KronicnoStanje.NiDoloceno, null, datumPrejemaPapirnegaNapotnegaDokumenta);
        }

        /// <summary>
        /// Correction of a work order. It goes through the same helper as referral corrections,
        /// with a null guideline id and NiDoloceno as chronic state.
        /// </summary>
        public OddajaDokumentaOdgovor OddajPopravekDelovnegaNaloga(DelovniNalog delovniNalog, string razlog, string podpis, string razlogZaDuplikat, string adminSestraBpi, string delovniNalogPapirniId, string razlogZaSprememboStopnjeNujnosti, NullableDateTime datumPrejemaPapirnegaNapotnegaDokumenta)
        {
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new OddajaDokumentaOdgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OddajPopravekDokumenta(S01TipDokumenta.DelovniNalog, delovniNalog, podpis, razlogZaDuplikat, null, adminSestraBpi, delovniNalogPapirniId, razlog, S45KronicnoStanje.NiDoloceno, razlogZaSprememboStopnjeNujnosti, datumPrejemaPapirnegaNapotnegaDokumenta);
        }

        /// <summary>
        /// Cancels a work order. As with referrals, the reason code and text are taken from the
        /// document object, and a null object throws here.
        /// </summary>
        public OddajaDokumentaOdgovor OddajRazveljavitevDelovnegaNaloga(DelovniNalog delovniNalog, string razveljavitelj, string podpis)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new OddajaDokumentaOdgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OddajRazveljavitevDokumenta(S01TipDokumenta.DelovniNalog, delovniNalog, podpis, razveljavitelj, delovniNalog.RazlogRazveljavitveSifra, delovniNalog.RazlogRazveljavitve);
        }

        /// <summary>
        /// Adds an attachment to a referral. The bytes, creation date, metadata codes and title
        /// pass to the proxy unchanged; the referral is identified only by its id.
        /// </summary>
        public OddajaPrilogeOdgovor OddajPrilogoNapotnice(string napotnicaId, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new OddajaPrilogeOdgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).OddajPrilogoNapotnice(napotnicaId, priloga, datumNastanka, metadataClassCode, metadataTypeCode, naslov);
        }

        /// <summary>
        /// Replaces an existing attachment. The attachment to replace is identified by
        /// ihIdentifikacija, and a reason for the change is required by the signature.
        /// </summary>
        public OddajaPrilogeOdgovor PopraviPrilogoNapotnice(string napotnicaId, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov, IHIdentifikacija ihIdentifikacija, string razlogZaSpremembo)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new OddajaPrilogeOdgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).PopraviPrilogoNapotnice(napotnicaId, priloga, datumNastanka, metadataClassCode, metadataTypeCode, naslov, ihIdentifikacija, razlogZaSpremembo);
        }

        /// <summary>
        /// Deletes an attachment identified by its IH identification, with a stated reason.
        /// </summary>
        public Odgovor BrisiPrilogoNapotnice(string napotnicaId, IHIdentifikacija ihIdentifikacija, string razlogZaBrisanje)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).BrisiPrilogoNapotnice(napotnicaId, ihIdentifikacija, razlogZaBrisanje);
        }

        /// <summary>
        /// Returns one attachment of a referral, identified by its IH identification.
        /// </summary>
        public VrniPrilogoOdgovor VrniPrilogoNapotnice(string napotnicaId, IHIdentifikacija ihIdentifikacija)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new VrniPrilogoOdgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).VrniPrilogoNapotnice(napotnicaId, ihIdentifikacija);
        }

        /// <summary>
        /// Lists all attachments of one referral; the parameter is named idNapotnice here but holds
        /// the same referral id.
        /// </summary>
        public VrniVsePrilogeOdgovor VrniSeznamPrilogNapotnice(string idNapotnice)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new VrniVsePrilogeOdgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).VrniSeznamPrilogNapotnice(idNapotnice);
        }

        /// <summary>
        /// Creates the given appointments in one request, with the doctor's BPI passed alongside
        /// the array.
        /// </summary>
        public Odgovor UstvariTermine(RezerviranTerminV3[] rezerviraniTermini, string zdravnikBpi)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).UstvariTermine(rezerviraniTermini, zdravnikBpi);
        }

        /// <summary>
        /// Sends changed appointments as one array. Its XML wrapper needs special attribute
        /// overrides to deserialize them.
        /// </summary>
        public Odgovor SpremeniTermine(SpremenjenTerminV3[] spremenjeniTermini)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).SpremeniTermine(spremenjeniTermini);
        }

        /// <summary>
        /// Cancels several appointments in one request.
        /// </summary>
        public Odgovor RazveljaviTermine(RazveljavljenTerminV3[] razveljavljeniTermini)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).RazveljaviTermine(razveljavljeniTermini);
        }

        /// <summary>
        /// Records that the patient was admitted for an appointment under a referral, with the
        /// provider and admission date.
        /// </summary>
        public Odgovor SprejemPacienta(string idNapotnice, string idTermina, Izvajalec izvajalec, DateTime datumSprejema)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).SprejemPacienta(idNapotnice, idTermina, izvajalec, datumSprejema);
        }

        /// <summary>
        /// Undoes an admission; razveljavitelj names who cancels it.
        /// </summary>
        public Odgovor RazveljaviSprejemPacienta(string idNapotnice, string idTermina, string razveljavitelj)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).RazveljaviSprejemPacienta(idNapotnice, idTermina, razveljavitelj);
        }

        /// <summary>
        /// Marks an appointment as carried out. The next check-up date and the no-further-check-up
        /// flag are both forwarded, and the service decides which combination it accepts.
        /// </summary>
        public TerminIzvedenOdgovor TerminIzveden(string idNapotnice, string idTermina, string izvajalecId, DateTime datumIzvedbe, string vzs, NullableDateTime datumNaslKontrolnegaPregleda, bool brezNaslKontrolnegaPregleda, bool zacetekZdravljenja)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new TerminIzvedenOdgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).TerminIzveden(idNapotnice, idTermina, izvajalecId, datumIzvedbe, vzs, datumNaslKontrolnegaPregleda, brezNaslKontrolnegaPregleda, zacetekZdravljenja);
        }

        /// <summary>
        /// Undoes the carried-out mark of an appointment.
        /// </summary>
        public Odgovor RazveljaviIzvedboTermina(string idNapotnice, string idTermina, string razveljavitelj)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).RazveljaviIzvedboTermina(idNapotnice, idTermina, razveljavitelj);
        }

        /// <summary>
        /// Returns one reserved appointment, looked up by patient insurance id and appointment id.
        /// </summary>
        public VrniRezerviranTerminV3Odgovor VrniRezerviranTermin(string pacientZzzsId, string idTermina)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new VrniRezerviranTerminV3Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).VrniRezerviranTermin(pacientZzzsId, idTermina);
        }

        /// <summary>
        /// Lists a patient's reserved appointments, filtered by service code, referral, status and
        /// date range.
        /// </summary>
        public VrniRezerviraneTerminePacientaV3Odgovor VrniRezerviraneTerminePacienta(string pacientZZZSId, string vzs, string idNapotnice, S46RezerviranTerminStatus statusTermina, NullableDateTime datumOd, NullableDateTime datumDo)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new VrniRezerviraneTerminePacientaV3Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).VrniRezerviraneTerminePacienta(pacientZZZSId, vzs, idNapotnice, statusTermina, datumOd, datumDo);
        }

        /// <summary>
        /// Returns an appointment as PDF; the page size is chosen by the caller.
        /// </summary>
        public VrniRezerviranTerminPdfOdgovor VrniRezerviranTerminPdf(string rezerviranTerminId, S47PdfStranVelikost pdfStranVelikost)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new VrniRezerviranTerminPdfOdgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).VrniRezerviranTerminPdf(rezerviranTerminId, pdfStranVelikost);
        }

        /// <summary>
        /// Submits a cross-border appointment as a single object.
        /// </summary>
        public Odgovor OddajCezmejniTermin(CezmejniTermin cezmejniTermin)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).OddajCezmejniTermin(cezmejniTermin);
        }

        /// <summary>
        /// Takes no arguments. It asks the service for the appointments due for automatic closing.
        /// </summary>
        public VrniSeznamTerminovZaAvtomatskiZakljucekOdgovor VrniSeznamTerminovZaAvtomatskiZakljucek()
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new VrniSeznamTerminovZaAvtomatskiZakljucekOdgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).VrniSeznamTerminovZaAvtomatskiZakljucek();
        }

        /// <summary>
        /// Lists candidate appointments for rebooking the given appointment under a service code.
        /// </summary>
        public VrniSeznamTerminovKandidatovZaPrenarocanjeOdgovor VrniSeznamTerminovKandidatovZaPrenarocanje(string vzs, string terminId)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new VrniSeznamTerminovKandidatovZaPrenarocanjeOdgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).VrniSeznamTerminovKandidatovZaPrenarocanje(vzs, terminId);
        }

        /// <summary>
        /// Opens a new task on a referral. The optional specialist flag travels as a
        /// NullableBoolean so it can be left unset.
        /// </summary>
        public NovoOpraviloV3Odgovor NovoOpravilo(string napotnicaId, string pacientZzzsId, S42TipOpravila opraviloTip, string opraviloOpis, string posiljateljEmail, NullableBoolean zdravnikSpecialist)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new NovoOpraviloV3Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).NovoOpravilo(napotnicaId, pacientZzzsId, opraviloTip, opraviloOpis, posiljateljEmail, zdravnikSpecialist);
        }

        /// <summary>
        /// Closes a task by its id.
        /// </summary>
        public Odgovor ZakljuciOpravilo(string opraviloId)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).ZakljuciOpravilo(opraviloId);
        }

        /// <summary>
        /// Lists tasks by referral, type, status, date range, task id and specialist flag.
        /// </summary>
        public VrniSeznamOpravilV3Odgovor VrniSeznamOpravil(string napotnicaId, S42TipOpravila opraviloTip, S44StatusOpravila opraviloStatus, NullableDateTime datumOd, NullableDateTime datumDo, string opraviloId, NullableBoolean zdravnikSpecialist)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new VrniSeznamOpravilV3Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).VrniSeznamOpravil(napotnicaId, opraviloTip, opraviloStatus, datumOd, datumDo, opraviloId, zdravnikSpecialist);
        }

        /// <summary>
        /// Adds a message to an existing task.
        /// </summary>
        public Odgovor NovoOpraviloSporocilo(string opraviloId, string sporocilo)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).NovoOpraviloSporocilo(opraviloId, sporocilo);
        }

        /// <summary>
        /// Only the public name carries the COS_HOS suffix; the proxy method is
        /// VrniProsteBlokTermine.
        /// </summary>
        public VrniProsteBlokTermineV3Odgovor VrniProsteBlokTermineCOS_HOS(S34Regija regija, string sifraStoritve, S22StopnjaNujnosti stopnjaNujnosti)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new VrniProsteBlokTermineV3Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).VrniProsteBlokTermine(regija, sifraStoritve, stopnjaNujnosti);
        }

        /// <summary>
        /// Recalls an appointment for a patient. The arguments map one to one onto the proxy's
        /// PriklicTermina.
        /// </summary>
        public PriklicTerminaV3Odgovor PriklicTerminaCOS_HOS(string sifraInstitucije, string sifraStoritve, string idNapotnice, S22StopnjaNujnosti nujnost, DateTime zacetniDatum, Pacient pacient, string diagnoza, string cas, NullableBoolean zaNavedenimCasom)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new PriklicTerminaV3Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).PriklicTermina(sifraInstitucije, sifraStoritve, idNapotnice, nujnost, zacetniDatum, pacient, diagnoza, cas, zaNavedenimCasom);
        }

        /// <summary>
        /// Reserves one appointment through the proxy's RezervirajTermin, behind the same version
        /// check as the other operations.
        /// </summary>
        public RezervirajTerminV3Odgovor RezervirajTerminCOS_HOS(RezerviranTerminV3 rezerviranTermin)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new RezervirajTerminV3Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji raalični od 2, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).RezervirajTermin(rezerviranTermin);
        }

        /// <summary>
        /// Cancels one appointment through the proxy's RazveljaviTermin; the array variant is
        /// RazveljaviTermine above.
        /// </summary>
        public Odgovor RazveljaviTerminCOS_HOS(RazveljavljenTerminV3 razveljavljenTermin)
        {
            Log.Info("Entering method...");
            if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 3)
                return new Odgovor { Status = Model.Enum.S11StatusOperacije.Napaka, SeznamSporocil = new Sporocilo[] { new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 3, klic te funkcije ni mogoč." } } };

            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).RazveljaviTermin(razveljavljenTermin);
        }

        /// <summary>
        /// Lets the user pick a certificate in a dialog; there is no version check here. The chosen
        /// certificate's raw bytes are returned in Base64.
        /// </summary>
        public IzbiraCertifikataOdgovor IzbiraCertifikata()
        {
            return Execution.ExecuteAndHandleErrors<IzbiraCertifikataOdgovor>(
                () => DigSigHelper.SelectCertificateGUI(Application.ENarocanje),
                (resultCert, odg) =>
                {
                    // Any result that is not an X509Certificate2, null included, becomes a
                    // SplosnaIzjema stating that no certificate was selected.
                    if (resultCert != null && resultCert is X509Certificate2)
                    {
                        var cert = resultCert as X509Certificate2;
                        try
                        {
                            // Only the encoded raw bytes leave this method; the certificate object
                            // itself is not returned.
                            odg.Base64RawData = Convert.ToBase64String(cert.RawData);
                        }
                        finally
                        {
                            // Disposal runs in finally, so the certificate is released even if the
                            // Base64 encoding throws.
                            DigSigHelper.DisposeCertificate(cert);
                        }
                    }
                    else
                        throw new Izjeme.SplosnaIzjema("Digitalno potrdilo ni izbrano.");
                }
            );
        }

        /// <summary>
        /// Logs out first and ignores that result, so any earlier session on the proxy ends before
        /// the new certificate logs in. Only the Login result is returned.
        /// </summary>
        public Odgovor Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, Institucija institucija)
        {
            Log.Info("Entering method...");
            var cosService = OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3);
            cosService.Logout();
            return cosService.Login(b64EncodedCertPublicKey, virCertifikata, institucija);
        }

        /// <summary>
        /// Ends the session. SecurityPrecondition also calls this before logging in again.
        /// </summary>
        public Odgovor Logout()
        {
            Log.Info("Entering method...");
            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).Logout();
        }

        /// <summary>
        /// Reports the login status as the proxy sees it; there is no version check.
        /// </summary>
        public VrniStatusPrijaveOdgovor VrniStatusPrijave()
        {
            Log.Info("Entering method...");
            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).VrniStatusPrijave();
        }

        /// <summary>
        /// varnostnaRezervaSekunde is forwarded as the safety margin, in seconds, for keeping a
        /// SAML token available.
        /// </summary>
        public VrniStatusPrijaveSamlZetonOdgovor ZagotoviSamlZeton(int varnostnaRezervaSekunde)
        {
            Log.Info("Entering method...");
            return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).ZagotoviSamlZeton(varnostnaRezervaSekunde);
        }

        /// <summary>
        /// Builds the URL for an access-request form locally; no remote call is made. The host
        /// comes from GetVSAddress, and the user type is fixed to ZDRAVNIK.
        /// </summary>
        internal VrniUrlZaOddajoVlogeOdgovor VrniUrlZaOddajoVloge(string zdravstveniDelavecBPI, string institucijaBPI, string email, string tel, string emso)
        {
            string url = string.Format(@"https://{0}/VS.webVloga/prosnjaDodelPrav?predefinedUserType={1}", GetVSAddress(), "ZDRAVNIK");

            // Each non-empty value adds one query parameter, in the fixed order BPI, organisation
            // BPI, e-mail, phone, EMSO. With only email and tel set, the URL ends with the e-mail
            // parameter followed by the phone parameter. Values are appended exactly as given.
            if (!String.IsNullOrEmpty(zdravstveniDelavecBPI))
                url += "&preBPI=" + zdravstveniDelavecBPI;
            if (!String.IsNullOrEmpty(institucijaBPI))
                url += "&preOrgBPI=" + institucijaBPI;
            if (!String.IsNullOrEmpty(email))
                url += "&preEmail=" + email;
            if (!String.IsNullOrEmpty(tel))
                url += "&preTel=" + tel;
            if (!String.IsNullOrEmpty(emso))
                url += "&preEMSO=" + emso;

            // Status is always OK, because nothing here can fail except through an exception.
            return new VrniUrlZaOddajoVlogeOdgovor
            {
                Status = S11StatusOperacije.OK,
                Url = url
            };
        }

        /// <summary>
        /// Picks the host name for the security-scheme site by matching the configured URL against
        /// known host lists.
        /// </summary>
        private static string GetVSAddress()
        {
            string configurationUrl;
            // UrlVarnostnaShema takes precedence. The EUEZ SAML URL is used only when it is empty.
            // When neither is set, configurationUrl stays null and the production default is
            // returned.
            if (!string.IsNullOrEmpty(IKConfig.Konfiguracija.UrlVarnostnaShema))
                configurationUrl = IKConfig.Konfiguracija.UrlVarnostnaShema;
            else if (IKConfig.Konfiguracija.KonfiguracijaEuez != null)
                configurationUrl = IKConfig.Konfiguracija.KonfiguracijaEuez.UrlSaml;
            else
                configurationUrl = null;

            if (configurationUrl != null)
            {
                // Only the configured URL is lowercased, so a list entry matches only if it is
                // stored in lower case. The first production entry contained in the URL is
                // returned.
                string result = VarnostnaShema.VarnostnaShema.ProductionUrls.FirstOrDefault(s => configurationUrl.ToLower().Contains(s));
                if (result != null)
                    return result;

                // Test hosts are tried only when no production host matched, so a URL containing
                // both kinds resolves to production.
                result = VarnostnaShema.VarnostnaShema.TestUrls.FirstOrDefault(s => configurationUrl.ToLower().Contains(s));
                if (result != null)
                    return result;

                // Development hosts are tried last.
                result = VarnostnaShema.VarnostnaShema.DevelopmentUrls.FirstOrDefault(s => configurationUrl.ToLower().Contains(s));
                if (result != null)
                    return result;
            }

            // Fallback for a null URL or no match: the first production entry. The production list
            // must therefore hold at least one entry.
            return VarnostnaShema.VarnostnaShema.ProductionUrls[0];
        }
        #endregion

        #region IKLibAPI implementation
        /// <summary>
        /// Visualizes a new referral without signing. Referrals always use type Napotitev and
        /// operation Oddaja.
        /// </summary>
        public VizualizacijaOdgovor VizualizacijaNoveNapotnice(Napotnica napotnica)
        {
            Log.Info("Entering method...");
            return VizualizacijaNapotnegaDokumenta(napotnica, S51NapotniDokumentTip.Napotitev, OperacijeNapotnica.Oddaja);
        }

        public VizualizacijaOdgovor VizualizacijaNovegaDelovnegaNaloga(DelovniNalog delovniNalog, S51NapotniDokumentTip delovniNalogTip)
        {
            Log.Info("Entering method...");
            // A work order may not carry the Napotitev type, which this class uses for referrals.
            // This check throws instead of returning an error response.
            if (delovniNalogTip == S51NapotniDokumentTip.Napotitev)
                throw new Izjeme.SplosnaIzjema("Tip delovnega naloga ni pravilno podan!");
            return VizualizacijaNapotnegaDokumenta(delovniNalog, delovniNalogTip, OperacijeNapotnica.Oddaja);
        }

        public VizualizacijaOdgovor VizualizacijaNovegaNapotnegaDokumenta(string napotniDokumentOpenEhrString, S51NapotniDokumentTip napotniDokumentTip)
        {
            Log.Info("Entering method...");
            // For a ready-made OpenEHR string there is no document object, so null is passed in
            // its place.
            return VizualizacijaNapotnegaDokumenta(napotniDokumentOpenEhrString, null, napotniDokumentTip, OperacijeNapotnica.Oddaja);
        }

        /// <summary>
        /// Visualizes a correction; the same path as a new referral, but with operation Popravek.
        /// </summary>
        public VizualizacijaOdgovor VizualizacijaPopravkaNapotnice(Napotnica napotnica)
        {
            Log.Info("Entering method...");
            return VizualizacijaNapotnegaDokumenta(napotnica, S51NapotniDokumentTip.Napotitev, OperacijeNapotnica.Popravek);
        }

        public VizualizacijaOdgovor VizualizacijaPopravkaDelovnegaNaloga(DelovniNalog delovniNalog, S51NapotniDokumentTip delovniNalogTip)
        {
            Log.Info("Entering method...");
            // Same type check as for a new work order, for the correction operation.
            if (delovniNalogTip == S51NapotniDokumentTip.Napotitev)
                throw new Izjeme.SplosnaIzjema("Tip delovnega naloga ni pravilno podan!");
            return VizualizacijaNapotnegaDokumenta(delovniNalog, delovniNalogTip, OperacijeNapotnica.Popravek);
        }

        public VizualizacijaOdgovor VizualizacijaPopravkaNapotnegaDokumenta(string napotniDokumentOpenEhrString, S51NapotniDokumentTip napotniDokumentTip)
        {
            Log.Info("Entering method...");
            // String variant of the correction visualization, again without a document object.
            return VizualizacijaNapotnegaDokumenta(napotniDokumentOpenEhrString, null, napotniDokumentTip, OperacijeNapotnica.Popravek);
        }

        /// <summary>
        /// Visualizes a cancellation of a referral, with operation Razveljavitev.
        /// </summary>
        public VizualizacijaOdgovor VizualizacijaRazveljavitveNapotnice(Napotnica napotnica)
        {
            Log.Info("Entering method...");
            return VizualizacijaNapotnegaDokumenta(napotnica, S51NapotniDokumentTip.Napotitev, OperacijeNapotnica.Razveljavitev);
        }

        public VizualizacijaOdgovor VizualizacijaRazveljavitveDelovnegaNaloga(DelovniNalog delovniNalog, S51NapotniDokumentTip delovniNalogTip)
        {
            Log.Info("Entering method...");
            // Same type check, for cancellation of a work order.
            if (delovniNalogTip == S51NapotniDokumentTip.Napotitev)
                throw new Izjeme.SplosnaIzjema("Tip delovnega naloga ni pravilno podan!");
            return VizualizacijaNapotnegaDokumenta(delovniNalog, delovniNalogTip, OperacijeNapotnica.Razveljavitev);
        }

        public VizualizacijaOdgovor VizualizacijaRazveljavitveNapotnegaDokumenta(string napotniDokumentOpenEhrString, S51NapotniDokumentTip napotniDokumentTip)
        {
            Log.Info("Entering method...");
            // String variant of the cancellation visualization.
            return VizualizacijaNapotnegaDokumenta(napotniDokumentOpenEhrString, null, napotniDokumentTip, OperacijeNapotnica.Razveljavitev);
        }

        /// <summary>
        /// Object overload: serializes the document and delegates to the string overload.
        /// Exceptions, including the unknown-type exception from ToOpenEHRString, become a Napaka
        /// response carrying the exception message.
        /// </summary>
        internal VizualizacijaOdgovor VizualizacijaNapotnegaDokumenta(EHealthDocumentBase napotniDokument, S51NapotniDokumentTip napotniDokumentTip, OperacijeNapotnica tipVizualizacije)
        {
            try
            {
                // Serialization runs inside the try, so a null document or an unsupported type
                // produces an error response instead of an exception.
                string dokumentXml = ToOpenEHRString(napotniDokument);

                return VizualizacijaNapotnegaDokumenta(dokumentXml, napotniDokument, napotniDokumentTip, tipVizualizacije);
            }
            catch (Exception ex)
            {
                Log.Error("Napaka!", ex);
                return new VizualizacijaOdgovor()
                {
                    Status = S11StatusOperacije.Napaka,
                    SeznamSporocil = new Sporocilo[]
                        {
                            new Sporocilo()
                            {
                                Opis = ex.Message,
                                Status = S11StatusOperacije.Napaka
                            }
                        }
                };
            }
        }

        /// <summary>
        /// Sends the XML and, when available, the document object to the proxy for rendering. Any
        /// exception from the proxy is converted the same way as in the object overload.
        /// </summary>
        internal VizualizacijaOdgovor VizualizacijaNapotnegaDokumenta(string napotniDokumentOpenEhrString, EHealthDocumentBase napotniDokument, S51NapotniDokumentTip napotniDokumentTip, OperacijeNapotnica tipVizualizacije)
        {
            try
            {
                return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).VizualizacijaNapotnegaDokumenta(napotniDokumentOpenEhrString, napotniDokument, napotniDokumentTip, tipVizualizacije);
            }
            catch (Exception ex)
            {
                Log.Error("Napaka!", ex);
                return new VizualizacijaOdgovor()
                {
                    Status = S11StatusOperacije.Napaka,
                    SeznamSporocil = new Sporocilo[]
                        {
                            new Sporocilo()
                            {
                                Opis = ex.Message,
                                Status = S11StatusOperacije.Napaka
                            }
                        }
                };
            }
        }

        /// <summary>
        /// Visualizes and signs a new referral. ihIdentifikacija must carry a non-blank EnolicniId,
        /// or signing fails.
        /// </summary>
        public PodpisOdgovor VizualizacijaInPodpisNoveNapotnice(Napotnica napotnica, IHIdentifikacija ihIdentifikacija)
        {
            Log.Info("Entering method...");
            return VizualizacijaInPodpisNapotnegaDokumenta(napotnica, ihIdentifikacija, S51NapotniDokumentTip.Napotitev, OperacijeNapotnica.Oddaja);
        }

        /// <summary>
        /// Work-order variant of visualize-and-sign for a new document, with the same type check as
        /// the visualize-only path.
        /// </summary>
        public PodpisOdgovor VizualizacijaInPodpisNovegaDelovnegaNaloga(DelovniNalog delovniNalog, IHIdentifikacija ihIdentifikacija, S51NapotniDokumentTip delovniNalogTip)
        {
            Log.Info("Entering method...");
            if (delovniNalogTip == S51NapotniDokumentTip.Napotitev)
                throw new Izjeme.SplosnaIzjema("Tip delovnega naloga ni pravilno podan!");
            return VizualizacijaInPodpisNapotnegaDokumenta(delovniNalog, ihIdentifikacija, delovniNalogTip, OperacijeNapotnica.Oddaja);
        }

        /// <summary>
        /// Signs a caller-supplied OpenEHR string. No validation or default filling runs, since
        /// there is no document object.
        /// </summary>
        public PodpisOdgovor VizualizacijaInPodpisNovegaNapotnegaDokumenta(string napotniDokumentOpenEhrString, IHIdentifikacija ihIdentifikacija, S51NapotniDokumentTip napotniDokumentTip)
        {
            Log.Info("Entering method...");
            return VizualizacijaInPodpisNapotnegaDokumenta(napotniDokumentOpenEhrString, null, ihIdentifikacija, napotniDokumentTip, OperacijeNapotnica.Oddaja);
        }

        /// <summary>
        /// Visualize-and-sign for a referral correction.
        /// </summary>
        public PodpisOdgovor VizualizacijaInPodpisPopravkaNapotnice(Napotnica napotnica, IHIdentifikacija ihIdentifikacija)
        {
            Log.Info("Entering method...");
            return VizualizacijaInPodpisNapotnegaDokumenta(napotnica, ihIdentifikacija, S51NapotniDokumentTip.Napotitev, OperacijeNapotnica.Popravek);
        }

        public PodpisOdgovor VizualizacijaInPodpisPopravkaDelovnegaNaloga(DelovniNalog delovniNalog, IHIdentifikacija ihIdentifikacija, S51NapotniDokumentTip delovniNalogTip)
        {
            Log.Info("Entering method...");
            // Type check before visualize-and-sign of a work-order correction.
            if (delovniNalogTip == S51NapotniDokumentTip.Napotitev)
                throw new Izjeme.SplosnaIzjema("Tip delovnega naloga ni pravilno podan!");
            return VizualizacijaInPodpisNapotnegaDokumenta(delovniNalog, ihIdentifikacija, delovniNalogTip, OperacijeNapotnica.Popravek);
        }

        public PodpisOdgovor VizualizacijaInPodpisPopravkaNapotnegaDokumenta(string napotniDokumentOpenEhrString, IHIdentifikacija ihIdentifikacija, S51NapotniDokumentTip napotniDokumentTip)
        {
            Log.Info("Entering method...");
            // String variant for a correction, passing no document object.
            return VizualizacijaInPodpisNapotnegaDokumenta(napotniDokumentOpenEhrString, null, ihIdentifikacija, napotniDokumentTip, OperacijeNapotnica.Popravek);
        }

        public PodpisOdgovor VizualizacijaInPodpisRazveljavitveNapotnice(Napotnica napotnica, IHIdentifikacija ihIdentifikacija)
        {
            Log.Info("Entering method...");
            // Visualize-and-sign for a referral cancellation.
            return VizualizacijaInPodpisNapotnegaDokumenta(napotnica, ihIdentifikacija, S51NapotniDokumentTip.Napotitev, OperacijeNapotnica.Razveljavitev);
        }

        public PodpisOdgovor VizualizacijaInPodpisRazveljavitveDelovnegaNaloga(DelovniNalog delovniNalog, IHIdentifikacija ihIdentifikacija, S51NapotniDokumentTip delovniNalogTip)
        {
            Log.Info("Entering method...");
            // Type check before visualize-and-sign of a work-order cancellation.
            if (delovniNalogTip == S51NapotniDokumentTip.Napotitev)
                throw new Izjeme.SplosnaIzjema("Tip delovnega naloga ni pravilno podan!");
            return VizualizacijaInPodpisNapotnegaDokumenta(delovniNalog, ihIdentifikacija, delovniNalogTip, OperacijeNapotnica.Razveljavitev);
        }

        public PodpisOdgovor VizualizacijaInPodpisRazveljavitveNapotnegaDokumenta(string napotniDokumentOpenEhrString, IHIdentifikacija ihIdentifikacija, S51NapotniDokumentTip napotniDokumentTip)
        {
            Log.Info("Entering method...");
            // String variant for a cancellation.
            return VizualizacijaInPodpisNapotnegaDokumenta(napotniDokumentOpenEhrString, null, ihIdentifikacija, napotniDokumentTip, OperacijeNapotnica.Razveljavitev);
        }

        /// <summary>
        /// Object overload of visualize-and-sign. The work delegate serializes the document and
        /// runs the string overload. The callback copies the inner response onto the outer one, and
        /// the last delegate validates and fills missing data.
        /// </summary>
        internal PodpisOdgovor VizualizacijaInPodpisNapotnegaDokumenta(EHealthDocumentBase napotniDokument, IHIdentifikacija ihIdentifikacija, S51NapotniDokumentTip napotniDokumentTip, OperacijeNapotnica tipVizualizacije)
        {
            return Execution.ExecuteAndHandleErrors<PodpisOdgovor>(
                () =>
                    {
                        // Serialization happens inside the work delegate. The name and date filled
                        // by the last delegate reach the XML only if Execution runs that delegate
                        // first.
                        string dokumentXml = ToOpenEHRString(napotniDokument);
                        return VizualizacijaInPodpisNapotnegaDokumenta(dokumentXml, napotniDokument, ihIdentifikacija, napotniDokumentTip, tipVizualizacije);
                    },
                (result, odgovor) =>
                    {
                        // The inner call already turns its own failures and a cancelled dialog
                        // into a PodpisOdgovor. This copy is how that status, its messages, the
                        // signature and the document reach the caller.
                        if (result != null && result is PodpisOdgovor)
                        {
                            odgovor.Status = (result as PodpisOdgovor).Status;
                            odgovor.SeznamSporocil = (result as PodpisOdgovor).SeznamSporocil;
                            odgovor.Podpis = (result as PodpisOdgovor).Podpis;
                            odgovor.Dokument = (result as PodpisOdgovor).Dokument;
                        }
                    },
                () =>
                    {
                        // Validation uses the logged-in institution and BPI id and passes no paper
                        // id. It is followed by filling the doctor's name from the session and the
                        // submission defaults.
                        ValidateDocument(napotniDokument, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI(), tipVizualizacije, varnostnaShema.IsSestraAdministrator(), null, varnostnaShema);
                        FillEmptyDataFromVS(napotniDokument);
                        FillEmptyDataBeforeSubmit(napotniDokument, tipVizualizacije, null);
                    }
            );
        }

        /// <summary>
        /// String overload: renders the document, shows the signing form, and signs only when the
        /// user confirms. Every exception becomes a Napaka response.
        /// </summary>
        internal PodpisOdgovor VizualizacijaInPodpisNapotnegaDokumenta(string napotniDokumentOpenEhrString, EHealthDocumentBase napotniDokument, IHIdentifikacija ihIdentifikacija, S51NapotniDokumentTip napotniDokumentTip, OperacijeNapotnica tipVizualizacije)
        {
            try
            {
                // Timing runs only when the option is both specified and true; otherwise the
                // stopwatch is not touched.
                if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
                {
                    stopwatch.Reset();
                    stopwatch.Start();
                }

                VizualizacijaOdgovor odgovor = VizualizacijaNapotnegaDokumenta(napotniDokumentOpenEhrString, napotniDokument, napotniDokumentTip, tipVizualizacije);

                // A failed visualization returns at once with its status and messages, and no form
                // is shown.
                if (odgovor.Status != S11StatusOperacije.OK)
                {
                    return new PodpisOdgovor { Status = odgovor.Status, SeznamSporocil = odgovor.SeznamSporocil };
                }

                // The form gets the rendered visualization and the client certificate of the
                // current session.
                SignatureForm signatureForm = new SignatureForm();
                signatureForm.Initialize(odgovor.Vizualizacija, varnostnaShema.GetClientCertificate(), Application.ENarocanje);

                if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
                {
                    stopwatch.Stop();
                    // The logged time covers visualization and form setup only; the wait on the
                    // modal dialog that follows is not included.
                    Log.Info("Trajanje priprave prikaza vizualizacije napotnice: " + stopwatch.Elapsed.TotalMilliseconds.ToString("F1") + " ms.");
                }

                // Blocks until the user closes the signing form.
                DialogResult result = signatureForm.ShowDialog();

                PodpisOdgovor odg = new PodpisOdgovor();
                // Cancel maps to a warning status and OK maps to OK. On OK this status is
                // overwritten by the signing result below.
                odg.Status = (result == DialogResult.Cancel) ? S11StatusOperacije.Opozorilo : S11StatusOperacije.OK;
                if (result == DialogResult.OK)
                {
                    // On OK the signing response replaces odg entirely, so its status and messages
                    // come from PodpisNapotnegaDokumenta.
                    odg = PodpisNapotnegaDokumenta(napotniDokumentOpenEhrString, ihIdentifikacija, napotniDokumentTip);
                }
                else
                {
                    // Without OK there is no signature, only a warning message with code
                    // SignatureCanceled. The submission helpers turn a Cancel into an exception
                    // because its status is not OK.
                    odg.SeznamSporocil = new Sporocilo[]
                        {
                            new Sporocilo()
                            {
                                Opis = "Podpis je preklican.",
                                Status = S11StatusOperacije.Opozorilo,
                                Sifra = "SignatureCanceled"
                            }
                        };
                }

                return odg;
            }
            catch (Exception ex)
            {
                Log.Error("Napaka!", ex);

                // The stopwatch may still be running from the failed attempt. Resetting it stops
                // and zeroes it.
                if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
                {
                    stopwatch.Reset();
                }

                return new PodpisOdgovor()
                {
                    Status = S11StatusOperacije.Napaka,
                    SeznamSporocil = new Sporocilo[]
                        {
                            new Sporocilo()
                            {
                                Opis = ex.Message,
                                Status = S11StatusOperacije.Napaka
                            }
                        }
                };
            }
        }

        /// <summary>
        /// Checks a signature over the given document. With prikaz set, it shows the document and
        /// signature in a form; otherwise it verifies them without any user interface.
        /// </summary>
        public Odgovor PreveriPodpisDokumenta(string dokument, string podpis, bool prikaz)
        {
            Log.Info("Entering method...");
            // The full document and signature are written at debug level, so logs at that level
            // contain document content.
            Log.Debug("Document: " + dokument);
            Log.Debug("Signature: " + podpis);

            return Execution.ExecuteAndHandleErrors<Odgovor>(
                () =>
                    {
                        if (prikaz)
                        {
                            // The display transform prepares the text shown alongside the raw
                            // document and signature in the form.
                            var transformed = DigSigHelper.DisplayTransform(dokument, podpis);
                            SignatureForm signatureForm = new SignatureForm();
                            signatureForm.Initialize(dokument, podpis, transformed, Application.ENarocanje);
                            signatureForm.ShowDialog();
                        }
                        else
                            return DigSigHelper.VerifyUserSignatureNoUuid(dokument, podpis, DigSigHelper.GetCertificateFromSignature(podpis));

                        // The display path returns true after the form closes, so the callback
                        // leaves the status unchanged. Only the non-display path yields a
                        // verification result.
                        return true;
                    },
                (result, odg) =>
                    {
                        // The work delegate always returns a bool, so this cast holds. False
                        // becomes status Napaka with code SignatureMismatch.
                        if (!(bool) result)
                        {
                            odg.Status = S11StatusOperacije.Napaka;
                            odg.SeznamSporocil = new Sporocilo[] { new Sporocilo { Status = S11StatusOperacije.Napaka, Opis = "Digitalni podpis ni veljaven.", Sifra = "SignatureMismatch" } };
                        }
                    }
            );
        }

        /// <summary>
        /// Fetches a stored document by id and then checks it through the string overload.
        /// </summary>
        public Odgovor PreveriPodpisDokumenta(string dokumentId, string pacientZzzsId, S01TipDokumenta tipDokumenta, bool prikaz)
        {
            Log.Info("Entering method...");
            return Execution.ExecuteAndHandleErrors<Odgovor>(
                () =>
                    {
                        // true asks the service to return the stored document with its signature.
                        string dokument = VrniDokument(tipDokumenta, dokumentId, pacientZzzsId, true);

                        // A missing or blank document is reported as an exception that carries the
                        // requested id.
                        if (String.IsNullOrWhiteSpace(dokument))
                            throw new Izjeme.SplosnaIzjema("Dokument ne obstaja.", dokumentId);

                        return dokument;
                    },
                (result, odg) =>
                    {
                        // Verification runs only if fetching succeeded, that is when Execution
                        // left the status at OK.
                        if (odg.Status == S11StatusOperacije.OK)
                        {
                            // The fetched text is passed as the document with a null signature
                            // argument. The resulting status and messages replace this response's.
                            Odgovor odgovor = PreveriPodpisDokumenta(result.ToString(), null, prikaz);
                            odg.Status = odgovor.Status;
                            odg.SeznamSporocil = odgovor.SeznamSporocil;
                        }
                    },
                () =>
                    {
                        // Renews an expiring session (60-second margin) before fetching and names
                        // ISKANJE_RECEPTA as the required grant.
                        SecurityPrecondition(60, VSPraviceEnum.ISKANJE_RECEPTA.ToString());
                    }
            );
        }

        /// <summary>
        /// Reads a stored referral or work order as text through the proxy. vrniPodpis is set on
        /// the proxy before the query.
        /// </summary>
        private string VrniDokument(S01TipDokumenta tipDokumenta, string dokumentId, string pacientZzzsId, bool vrniPodpis)
        {
            var servis = OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3);
            // The flag is set on the proxy before the query, so it must precede the query call.
            servis.SetReturnSignature(vrniPodpis);
            switch (tipDokumenta)
            {
                case S01TipDokumenta.Napotnica:
                case S01TipDokumenta.DelovniNalog:
                    {
                        // Both document types use the same referral query; the work-order type
                        // needs no separate lookup.
                        return ExecuteOperation(servis.queryReferralById, dokumentId, pacientZzzsId);
                    }
                default:
                    // Other document types throw a plain Exception. The callers' error handling
                    // turns it into an error response.
                    throw new Exception("Neznan tip dokumenta.");
            }
        }
        #endregion

        /// <summary>
        /// Runs a two-argument service call with logging on either side. Failures are logged and
        /// rethrown with throw;, which keeps the original stack trace.
        /// </summary>
        private string ExecuteOperation(Func<string, string, string> operation, string argument1, string argument2)
        {
            Log.Info(new object[] { operation.Method.Name, argument1, argument2 });
            string result;
            try
            {
                // The call itself; its result is returned unchanged after logging.
                result = operation(argument1, argument2);
            }
            catch (Exception arg)
            {
                Log.Error("Napaka!", arg);
                throw;
            }
            // The result is logged at info level, so a fetched document's full text appears in
            // info logs.
            Log.Info(new object[] { operation.Method.Name, result });
            return result;
        }

        /// <summary>
        /// Object overload of signing: serializes and then signs. Any exception, including a
        /// serialization failure, becomes a Napaka response.
        /// </summary>
        internal PodpisOdgovor PodpisNapotnegaDokumenta(EHealthDocumentBase napotniDokument, IHIdentifikacija ihIdentifikacija, S51NapotniDokumentTip napotniDokumentTip)
        {
            try
            {
                string dokumentXml = ToOpenEHRString(napotniDokument);
                return PodpisNapotnegaDokumenta(dokumentXml, ihIdentifikacija, napotniDokumentTip);
            }
            catch (Exception ex)
            {
                Log.Error("Napaka!", ex);
                return new PodpisOdgovor()
                {
                    Status = S11StatusOperacije.Napaka,
                    SeznamSporocil = new Sporocilo[]
                        {
                            new Sporocilo()
                            {
                                Opis = ex.Message,
                                Status = S11StatusOperacije.Napaka
                            }
                        }
                };
            }
        }

        /// <summary>
        /// Signs an OpenEHR string through the proxy after two local checks: the IH unique id must
        /// be present, and the XML must already carry its document identifier.
        /// </summary>
        internal PodpisOdgovor PodpisNapotnegaDokumenta(string napotniDokumentOpenEhrString, IHIdentifikacija ihIdentifikacija, S51NapotniDokumentTip napotniDokumentTip)
        {
            return Execution.ExecuteAndHandleErrors<PodpisOdgovor>(
                () =>
                {
                    // The submission helpers supply the IhEnolicniId returned by
                    // PridobiNoviIdNapotnice; a null ihIdentifikacija also fails here.
                    if (string.IsNullOrWhiteSpace(ihIdentifikacija?.EnolicniId))
                        throw new Izjeme.ENarocanjeIzjema("Za dokument, ki ga podpisujete, je potrebno podati njegovo identifikacijo v IH.");

                    //Preverimo ali je dokument OpenEHR String
                    XmlDocument dokument = new XmlDocument();
                    // Malformed XML makes LoadXml throw an XmlException, which reaches Execution
                    // like any other error.
                    dokument.LoadXml(napotniDokumentOpenEhrString);

                    // The prefixes oe and r must be registered for the XPath expressions below to
                    // resolve.
                    XmlNamespaceManager xmlNsMgr = new XmlNamespaceManager(dokument.NameTable);
                    xmlNsMgr.AddNamespace("oe", "http://schemas.openehr.org/v1");
                    xmlNsMgr.AddNamespace("r", "http://schemas.oceanehr.com/templates");

                    //Preverimo dali je dokument pripravljen za podpis
                    XmlNode dokumentInitalVersion;
                    // Referrals keep their identifier under the referral details. Every other type
                    // is read as a service request, from a different path and an id element
                    // instead of a value element.
                    if (napotniDokumentTip == S51NapotniDokumentTip.Napotitev)
                        dokumentInitalVersion = dokument.SelectSingleNode(@"r:Referral_document/r:context/r:Specific_details/r:referral_unique_identifier/r:value/oe:value", xmlNsMgr);
                    else
                        dokumentInitalVersion = dokument.SelectSingleNode(@"r:Request_for_service/r:context/r:Service_request_details/r:RequestUniqueIdentifier/r:value/oe:id", xmlNsMgr);

                    // A document serialized before its Id was set has an empty identifier node and
                    // is refused. This is why OddajNovDokument assigns dokument.Id before calling
                    // ToOpenEHRString.
                    if (string.IsNullOrWhiteSpace(dokumentInitalVersion?.InnerText))
                        throw new Izjeme.SplosnaIzjema("Napotni dokument ni pripravljen za podpis.");
                    
                    // The proxy produces the signature for exactly this string, with the given IH
                    // identification and type.
                    return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3).PodpisNapotnegaDokumenta(napotniDokumentOpenEhrString, ihIdentifikacija, napotniDokumentTip);
                },
                (result, odg) =>
                {
                    // Copies document, signature, status and messages from the proxy response; a
                    // null result leaves Execution's defaults.
                    if (result != null)
                    {
                        odg.Dokument = (result as PodpisOdgovor).Dokument;
                        odg.Podpis = (result as PodpisOdgovor).Podpis;
                        odg.Status = (result as PodpisOdgovor).Status;
                        odg.SeznamSporocil = (result as PodpisOdgovor).SeznamSporocil;
                    }
                }
            );
        }

        /// <summary>
        /// Pattern shared by the XML methods below: deserialize the arguments, run the typed
        /// method, serialize its response. Any exception is logged by message and rethrown as
        /// SplosnaIzjema carrying only that message, so the original type and stack are not passed
        /// on.
        /// </summary>
        public string PridobiNoviIdNapotniceXml(string napotnicaId)
        {
            try
            {
                // The typed method's version check still applies; a wrong version returns a
                // serialized error response, not an exception.
                return SerializationHelper.Serialize(PridobiNoviIdNapotnice(napotnicaId));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string PreveriSmerniceZaVzsXml(string vzsSifra)
        {
            try
            {
                // Serializes the guideline check result; only the service code string comes in.
                return SerializationHelper.Serialize(PreveriSmerniceZaVzs(vzsSifra));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string OddajNovoNapotnicoXml(string napotnicaXml, string podpis, string razlogZaDuplikat, string smernicaID, string adminSestraBPI, string papirniIdNapotnice, S45KronicnoStanje trajnaNapotnicaKronicnoStanje, string starostPacientaPotrjenaXml, string datumPrejemaPapirnegaNapotnegaDokumentaXml)
        {
            try
            {
                // The referral arrives as XML. A deserialization error reaches the catch and
                // becomes a SplosnaIzjema.
                Napotnica napotnica = SerializationHelper.Deserialize<Napotnica>(napotnicaXml);
                // The optional boolean and date also arrive as XML and become their nullable
                // wrapper types before the typed call.
                NullableBoolean starostPacientaPotrjena = SerializationHelper.Deserialize<NullableBoolean>(starostPacientaPotrjenaXml);
                NullableDateTime datumPrejemaPapirnegaNapotnegaDokumenta = SerializationHelper.Deserialize<NullableDateTime>(datumPrejemaPapirnegaNapotnegaDokumentaXml);

                // The chronic-state enum and the plain strings pass through unchanged; the
                // submission response is serialized back.
                return SerializationHelper.Serialize(OddajNovoNapotnico(napotnica, podpis, razlogZaDuplikat, smernicaID, adminSestraBPI, papirniIdNapotnice, trajnaNapotnicaKronicnoStanje, starostPacientaPotrjena, datumPrejemaPapirnegaNapotnegaDokumenta));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string OddajPopravekNapotniceXml(string napotnicaXml, string razlog, string podpis, string adminSestraBPI, string smerniceId, string razlogZaDuplikat, string papirniIdNapotnice, S45KronicnoStanje trajnaNapotnicaKronicnoStanje, string razlogZaSprememboStopnjeNujnosti, string datumPrejemaPapirnegaNapotnegaDokumentaXml)
        {
            try
            {
                // Correction input: the referral and the paper-document receipt date are
                // deserialized, and the other arguments are plain values.
                Napotnica napotnica = SerializationHelper.Deserialize<Napotnica>(napotnicaXml);
                NullableDateTime datumPrejemaPapirnegaNapotnegaDokumenta = SerializationHelper.Deserialize<NullableDateTime>(datumPrejemaPapirnegaNapotnegaDokumentaXml);
                // Arguments keep the same order as the typed correction method.
                return SerializationHelper.Serialize(OddajPopravekNapotnice(napotnica, razlog, podpis, adminSestraBPI, smerniceId, razlogZaDuplikat, papirniIdNapotnice, trajnaNapotnicaKronicnoStanje, razlogZaSprememboStopnjeNujnosti, datumPrejemaPapirnegaNapotnegaDokumenta));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string OddajRazveljavitevNapotniceXml(string napotnicaXml, string razveljavitelj, string podpis)
        {
            try
            {
                // Only the referral is deserialized. The cancellation reason must be inside that
                // XML, because the typed method reads it from the object.
                Napotnica napotnica = SerializationHelper.Deserialize<Napotnica>(napotnicaXml);
                return SerializationHelper.Serialize(OddajRazveljavitevNapotnice(napotnica, razveljavitelj, podpis));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string PopraviVeljavnostNapotniceXml(string napotnicaId, string pacientZzzsId, int veljavnost)
        {
            try
            {
                // No XML input: integer and strings are forwarded and only the response is
                // serialized.
                return SerializationHelper.Serialize(PopraviVeljavnostNapotnice(napotnicaId, pacientZzzsId, veljavnost));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string PopraviStopnjoNujnostiNapotniceXml(string napotnicaId, string pacientZzzsId, S22StopnjaNujnosti stopnjaNujnosti, string razlogZaSprememboStopnjeNujnosti)
        {
            try
            {
                // The urgency enum arrives as a COM-marshalled value, not XML.
                return SerializationHelper.Serialize(PopraviStopnjoNujnostiNapotnice(napotnicaId, pacientZzzsId, stopnjaNujnosti, razlogZaSprememboStopnjeNujnosti));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VrniSpremembeNaNapotniciXml(string pacientZzzsSId, string idNapotnice, S42TipOpravila tipNaloge, string datumOdXml, string datumDoXml)
        {
            try
            {
                // Both range bounds are deserialized separately into the nullable date wrapper.
                NullableDateTime datumOd = SerializationHelper.Deserialize<NullableDateTime>(datumOdXml);
                NullableDateTime datumDo = SerializationHelper.Deserialize<NullableDateTime>(datumDoXml);

                // Parameter names differ from the typed method's, but the values go in the same
                // order.
                return SerializationHelper.Serialize(VrniSpremembeNaNapotnici(pacientZzzsSId, idNapotnice, tipNaloge, datumOd, datumDo));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VrniCasovnicoNapotniceXml(string napotnicaId, string pacientZzzsId)
        {
            try
            {
                // Serializes the timeline response for a string-only interface.
                return SerializationHelper.Serialize(VrniCasovnicoNapotnice(napotnicaId, pacientZzzsId));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VrniNapotnicoXml(string napotnicaId, string pacientZzzsId, bool vrniPodpis)
        {
            try
            {
                // The vrniPodpis flag passes straight through to the typed method.
                return SerializationHelper.Serialize(VrniNapotnico(napotnicaId, pacientZzzsId, vrniPodpis));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VrniNapotnicoPdfXml(string napotnicaId, string pacientZzzsId)
        {
            try
            {
                // The PDF response object is serialized as a whole, together with its content.
                return SerializationHelper.Serialize(VrniNapotnicoPdf(napotnicaId, pacientZzzsId));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VrniSeznamNapotnicXml(string pacientZZZSId, string zdravnikId, string datumOdXml, string datumDoXml, S26StatusNapotnice[] statusi)
        {
            try
            {
                // The range bounds of the referral list are deserialized here; the status array
                // passes through as is.
                NullableDateTime datumOd = SerializationHelper.Deserialize<NullableDateTime>(datumOdXml);
                NullableDateTime datumDo = SerializationHelper.Deserialize<NullableDateTime>(datumDoXml);

                return SerializationHelper.Serialize(VrniSeznamNapotnic(pacientZZZSId, zdravnikId, datumOd, datumDo, statusi));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string PrekinitevNapotniceOpozorilaXml(string napotnicaId, string terminId, S49PrekinitevNapotniceAkcija prekinitevNapotniceAkcija)
        {
            try
            {
                // The action enum passes through; only the warnings response is serialized.
                return SerializationHelper.Serialize(PrekinitevNapotniceOpozorila(napotnicaId, terminId, prekinitevNapotniceAkcija));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string PrekinitevNapotniceXml(string napotnicaId)
        {
            try
            {
                // The single-id interruption result, serialized.
                return SerializationHelper.Serialize(PrekinitevNapotnice(napotnicaId));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string OddajNovDelovniNalogXml(string delovniNalogXml, string podpis, string razlogZaDuplikat, string adminSestraBpi, string delovniNalogPapirniId, string datumPrejemaPapirnegaNapotnegaDokumentaXml)
        {
            try
            {
                // The work order and its receipt date are deserialized before the typed
                // submission.
                DelovniNalog delovniNalog = SerializationHelper.Deserialize<DelovniNalog>(delovniNalogXml);
                NullableDateTime datumPrejemaPapirnegaNapotnegaDokumenta = SerializationHelper.Deserialize<NullableDateTime>(datumPrejemaPapirnegaNapotnegaDokumentaXml);
                // The typed method supplies the referral-only defaults, so this wrapper has no
                // such parameters.
                return SerializationHelper.Serialize(OddajNovDelovniNalog(delovniNalog, podpis, razlogZaDuplikat, adminSestraBpi, delovniNalogPapirniId, datumPrejemaPapirnegaNapotnegaDokumenta));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string OddajPopravekDelovnegaNalogaXml(string delovniNalogXml, string razlog, string podpis, string razlogZaDuplikat, string adminSestraBpi, string delovniNalogPapirniId, string razlogZaSprememboStopnjeNujnosti, string datumPrejemaPapirnegaNapotnegaDokumentaXml)
        {
            try
            {
                // Same deserialization as the work-order submission, for a correction.
                DelovniNalog delovniNalog = SerializationHelper.Deserialize<DelovniNalog>(delovniNalogXml);
                NullableDateTime datumPrejemaPapirnegaNapotnegaDokumenta = SerializationHelper.Deserialize<NullableDateTime>(datumPrejemaPapirnegaNapotnegaDokumentaXml);
                // Argument order follows the typed correction method for work orders.
                return SerializationHelper.Serialize(OddajPopravekDelovnegaNaloga(delovniNalog, razlog, podpis, razlogZaDuplikat, adminSestraBpi, delovniNalogPapirniId, razlogZaSprememboStopnjeNujnosti, datumPrejemaPapirnegaNapotnegaDokumenta));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string OddajRazveljavitevDelovnegaNalogaXml(string delovniNalogXml, string razveljavitelj, string podpis)
        {
            try
            {
                // The cancellation reason of the work order must be contained in this XML.
                DelovniNalog delovniNalog = SerializationHelper.Deserialize<DelovniNalog>(delovniNalogXml);
                return SerializationHelper.Serialize(OddajRazveljavitevDelovnegaNaloga(delovniNalog, razveljavitelj, podpis));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string OddajPrilogoNapotniceXml(string napotnicaId, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov)
        {
            try
            {
                // Attachment bytes come in as a byte array, not XML, and are forwarded directly.
                return SerializationHelper.Serialize(OddajPrilogoNapotnice(napotnicaId, priloga, datumNastanka, metadataClassCode, metadataTypeCode, naslov));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string PopraviPrilogoNapotniceXml(string idNapotnice, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov, string ihIdentifikacijaXml, string razlogZaSpremembo)
        {
            try
            {
                // The IH identification of the attachment to replace arrives as XML.
                IHIdentifikacija ihIdentifikacija = SerializationHelper.Deserialize<IHIdentifikacija>(ihIdentifikacijaXml);
                // The parameter is named idNapotnice here and maps to the typed method's
                // napotnicaId.
                return SerializationHelper.Serialize(PopraviPrilogoNapotnice(idNapotnice, priloga, datumNastanka, metadataClassCode, metadataTypeCode, naslov, ihIdentifikacija, razlogZaSpremembo));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string BrisiPrilogoNapotniceXml(string napotnicaId, string ihIdentifikacijaXml, string razlogZaBrisanje)
        {
            try
            {
                // The deleted attachment is identified by a deserialized IH identification.
                IHIdentifikacija ihIdentifikacija = SerializationHelper.Deserialize<IHIdentifikacija>(ihIdentifikacijaXml);
                return SerializationHelper.Serialize(BrisiPrilogoNapotnice(napotnicaId, ihIdentifikacija, razlogZaBrisanje));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VrniPrilogoNapotniceXml(string napotnicaId, string ihIdentifikacijaXml)
        {
            try
            {
                // Lookup of one attachment by a deserialized IH identification.
                IHIdentifikacija ihIdentifikacija = SerializationHelper.Deserialize<IHIdentifikacija>(ihIdentifikacijaXml);
                return SerializationHelper.Serialize(VrniPrilogoNapotnice(napotnicaId, ihIdentifikacija));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VrniSeznamPrilogNapotniceXml(string napotnicaId)
        {
            try
            {
                // Attachment list response, serialized.
                return SerializationHelper.Serialize(VrniSeznamPrilogNapotnice(napotnicaId));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string UstvariTermineXml(string rezerviraniTerminiXml, string zdravnikBpi)
        {
            try
            {
                // The whole appointment array is deserialized in one step; the BPI is a plain
                // string.
                RezerviranTerminV3[] rezerviraniTermini = SerializationHelper.Deserialize<RezerviranTerminV3[]>(rezerviraniTerminiXml);

                return SerializationHelper.Serialize(UstvariTermine(rezerviraniTermini, zdravnikBpi));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string SpremeniTermineXml(string spremenjeniTerminiXml)
        {
            try
            {
                // Changed appointments need the type's attribute overrides to deserialize; plain
                // deserialization is not used for them.
                SpremenjenTerminV3[] spremenjeniTermini = SerializationHelper.Deserialize<SpremenjenTerminV3[]>(spremenjeniTerminiXml, SpremenjenTerminV3.GetSerializationXmlAttributeOverrides());
                return SerializationHelper.Serialize(SpremeniTermine(spremenjeniTermini));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string RazveljaviTermineXml(string razveljavljeniTerminiXml)
        {
            try
            {
                // Cancelled appointments deserialize without overrides, unlike the changed ones.
                RazveljavljenTerminV3[] razveljavljeniTermini = SerializationHelper.Deserialize<RazveljavljenTerminV3[]>(razveljavljeniTerminiXml);
                return SerializationHelper.Serialize(RazveljaviTermine(razveljavljeniTermini));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string SprejemPacientaXml(string idNapotnice, string idTermina, string izvajalecXml, DateTime datumSprejema)
        {
            try
            {
                // The provider is deserialized from XML. The admission date comes in as a DateTime
                // through COM.
                Izvajalec izvajalec = SerializationHelper.Deserialize<Izvajalec>(izvajalecXml);
                return SerializationHelper.Serialize(SprejemPacienta(idNapotnice, idTermina, izvajalec, datumSprejema));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string RazveljaviSprejemPacientaXml(string idNapotnice, string idTermina, string razveljavitelj)
        {
            try
            {
                // Undo of an admission; all arguments are plain values.
                return SerializationHelper.Serialize(RazveljaviSprejemPacienta(idNapotnice, idTermina, razveljavitelj));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string TerminIzvedenXml(string idNapotnice, string idTermina, string izvajalecId, DateTime datumIzvedbe, string vzs, string datumNaslKontrolnegaPregledaXml, bool brezNaslKontrolnegaPregleda, bool zacetekZdravljenja)
        {
            try
            {
                // Only the next check-up date is XML; both booleans pass directly.
                NullableDateTime datumNaslKontrolnegaPregleda = SerializationHelper.Deserialize<NullableDateTime>(datumNaslKontrolnegaPregledaXml);
                return SerializationHelper.Serialize(TerminIzveden(idNapotnice, idTermina, izvajalecId, datumIzvedbe, vzs, datumNaslKontrolnegaPregleda, brezNaslKontrolnegaPregleda, zacetekZdravljenja));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string RazveljaviIzvedboTerminaXml(string idNapotnice, string idTermina, string razveljavitelj)
        {
            try
            {
                // Undo of a carried-out appointment, serialized.
                return SerializationHelper.Serialize(RazveljaviIzvedboTermina(idNapotnice, idTermina, razveljavitelj));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VrniRezerviranTerminXml(string pacientZzzsId, string idTermina)
        {
            try
            {
                // The response is serialized with DetajliTerminaV3's attribute overrides, which
                // the appointment details need.
                return SerializationHelper.Serialize(VrniRezerviranTermin(pacientZzzsId, idTermina), DetajliTerminaV3.GetSerializationXmlAttributeOverrides());
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VrniRezerviraneTerminePacientaXml(string pacientZZZSId, string vzs, string idNapotnice, S46RezerviranTerminStatus statusTermina, string datumOdXml, string datumDoXml)
        {
            try
            {
                // Range bounds for the patient's appointments, deserialized separately.
                NullableDateTime datumOd = SerializationHelper.Deserialize<NullableDateTime>(datumOdXml);
                NullableDateTime datumDo = SerializationHelper.Deserialize<NullableDateTime>(datumDoXml);

                // Serialized with the same appointment-details overrides as the single-appointment
                // lookup.
                return SerializationHelper.Serialize(VrniRezerviraneTerminePacienta(pacientZZZSId, vzs, idNapotnice, statusTermina, datumOd, datumDo), DetajliTerminaV3.GetSerializationXmlAttributeOverrides());
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VrniRezerviranTerminPdfXml(string rezerviranTerminId, string pdfStranVelikostXml)
        {
            try
            {
                // The page size arrives as text and is converted with EnumHelper.ToEnum, with A4
                // passed as the default argument.
                S47PdfStranVelikost pdfStranVelikost = EnumHelper.ToEnum<S47PdfStranVelikost>(pdfStranVelikostXml, S47PdfStranVelikost.A4);

                return SerializationHelper.Serialize(VrniRezerviranTerminPdf(rezerviranTerminId, pdfStranVelikost));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string OddajCezmejniTerminXml(string cezmejniTerminXml)
        {
            try
            {
                // The cross-border appointment is deserialized as one object.
                CezmejniTermin cezmejniTermin = SerializationHelper.Deserialize<CezmejniTermin>(cezmejniTerminXml);

                return SerializationHelper.Serialize(OddajCezmejniTermin(cezmejniTermin));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VrniSeznamTerminovZaAvtomatskiZakljucekXml()
        {
            try
            {
                // A call with no arguments; only the response is serialized.
                return SerializationHelper.Serialize(VrniSeznamTerminovZaAvtomatskiZakljucek());
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VrniSeznamTerminovKandidatovZaPrenarocanjeXml(string vzs, string terminId)
        {
            try
            {
                // Rebooking candidates; both inputs are plain strings.
                return SerializationHelper.Serialize(VrniSeznamTerminovKandidatovZaPrenarocanje(vzs, terminId));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string NovoOpraviloXml(string napotnicaId, string pacientZzzsId, S42TipOpravila opraviloTip, string opraviloOpis, string posiljateljEmail, string zdravnikSpecialistXml)
        {
            try
            {
                // The optional specialist flag arrives as XML and becomes a NullableBoolean.
                NullableBoolean zdravnikSpecialist = SerializationHelper.Deserialize<NullableBoolean>(zdravnikSpecialistXml);
                return SerializationHelper.Serialize(NovoOpravilo(napotnicaId, pacientZzzsId, opraviloTip, opraviloOpis, posiljateljEmail, zdravnikSpecialist));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string ZakljuciOpraviloXml(string opraviloId)
        {
            try
            {
                // Closing a task by id, serialized result.
                return SerializationHelper.Serialize(ZakljuciOpravilo(opraviloId));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VrniSeznamOpravilXml(string napotnicaId, S42TipOpravila opraviloTip, S44StatusOpravila opraviloStatus, string datumOdXml, string datumDoXml, string opraviloId, string zdravnikSpecialistXml)
        {
            try
            {
                // The task list needs three deserializations: both range bounds and the specialist
                // flag.
                NullableDateTime datumOd = SerializationHelper.Deserialize<NullableDateTime>(datumOdXml);
                NullableDateTime datumDo = SerializationHelper.Deserialize<NullableDateTime>(datumDoXml);
                NullableBoolean zdravnikSpecialist = SerializationHelper.Deserialize<NullableBoolean>(zdravnikSpecialistXml);

                return SerializationHelper.Serialize(VrniSeznamOpravil(napotnicaId, opraviloTip, opraviloStatus, datumOd, datumDo, opraviloId, zdravnikSpecialist));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string NovoOpraviloSporociloXml(string opraviloId, string sporocilo)
        {
            try
            {
                // The message text is forwarded as given.
                return SerializationHelper.Serialize(NovoOpraviloSporocilo(opraviloId, sporocilo));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VrniProsteBlokTermineCOS_HOSXml(S34Regija regija, string sifraStoritve, S22StopnjaNujnosti stopnjaNujnosti)
        {
            try
            {
                // Free block appointments, serialized; the region and urgency enums pass directly.
                return SerializationHelper.Serialize(VrniProsteBlokTermineCOS_HOS(regija, sifraStoritve, stopnjaNujnosti));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string PriklicTerminaCOS_HOSXml(string sifraInstitucije, string sifraStoritve, string idNapotnice, S22StopnjaNujnosti nujnost, DateTime zacetniDatum, string pacientXml, string diagnoza, string cas, string zaNavedenimCasomXml)
        {
            try
            {
                // Patient and optional flag are deserialized. The start date stays a DateTime and
                // the time stays a plain string.
                Pacient pacient = SerializationHelper.Deserialize<Pacient>(pacientXml);
                NullableBoolean zaNavedenimCasom = SerializationHelper.Deserialize<NullableBoolean>(zaNavedenimCasomXml);

                return SerializationHelper.Serialize(PriklicTerminaCOS_HOS(sifraInstitucije, sifraStoritve, idNapotnice, nujnost, zacetniDatum, pacient, diagnoza, cas, zaNavedenimCasom));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string RezervirajTerminCOS_HOSXml(string rezerviranTerminXml)
        {
            try
            {
                // A single appointment for reservation is deserialized.
                RezerviranTerminV3 rezerviranTermin = SerializationHelper.Deserialize<RezerviranTerminV3>(rezerviranTerminXml);
                return SerializationHelper.Serialize(RezervirajTerminCOS_HOS(rezerviranTermin));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string RazveljaviTerminCOS_HOSXml(string razveljavljenTerminXml)
        {
            try
            {
                // A single appointment for cancellation is deserialized.
                RazveljavljenTerminV3 razveljavljenTermin = SerializationHelper.Deserialize<RazveljavljenTerminV3>(razveljavljenTerminXml);
                return SerializationHelper.Serialize(RazveljaviTerminCOS_HOS(razveljavljenTermin));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string IzbiraCertifikataXml()
        {
            try
            {
                // Wraps certificate selection, so its dialog also runs when called through the
                // string interface.
                return SerializationHelper.Serialize(IzbiraCertifikata());
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        /// <summary>
        /// Shares the name Login with the typed method and differs only in the institution being
        /// XML and the return being a string, which is how the overload is resolved.
        /// </summary>
        public string Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, string institucijaXml)
        {
            try
            {
                // The institution is the only deserialized argument; key text and certificate
                // source pass directly.
                Institucija institucija = SerializationHelper.Deserialize<Institucija>(institucijaXml);
                return SerializationHelper.Serialize(Login(b64EncodedCertPublicKey, virCertifikata, institucija));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string LogoutXml()
        {
            try
            {
                // Logout result, serialized.
                return SerializationHelper.Serialize(Logout());
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VrniStatusPrijaveXml()
        {
            try
            {
                // Login status, serialized.
                return SerializationHelper.Serialize(VrniStatusPrijave());
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string ZagotoviSamlZetonXml(int varnostnaRezervaSekunde)
        {
            try
            {
                // The reserve in seconds passes through; the token status response is serialized.
                return SerializationHelper.Serialize(ZagotoviSamlZeton(varnostnaRezervaSekunde));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaNoveNapotniceXml(string napotnicaXml)
        {
            try
            {
                // Referral deserialized for a visualization of a new document.
                Napotnica napotnica = SerializationHelper.Deserialize<Napotnica>(napotnicaXml);

                return SerializationHelper.Serialize(VizualizacijaNoveNapotnice(napotnica));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaNovegaDelovnegaNalogaXml(string delovniNalogXml, S51NapotniDokumentTip delovniNalogTip)
        {
            try
            {
                // Work order deserialized. A Napotitev type makes the typed method throw, and the
                // catch turns that into a SplosnaIzjema.
                var delovniNalog = SerializationHelper.Deserialize<DelovniNalog>(delovniNalogXml);
                return SerializationHelper.Serialize(VizualizacijaNovegaDelovnegaNaloga(delovniNalog, delovniNalogTip));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaNovegaNapotnegaDokumentaXml(string napotniDokumentOpenEhrString, S51NapotniDokumentTip napotniDokumentTip)
        {
            try
            {
                // The OpenEHR string is already text, so nothing is deserialized.
                return SerializationHelper.Serialize(VizualizacijaNovegaNapotnegaDokumenta(napotniDokumentOpenEhrString, napotniDokumentTip));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaPopravkaNapotniceXml(string napotnicaXml)
        {
            try
            {
                // Referral deserialized for a correction visualization.
                Napotnica napotnica = SerializationHelper.Deserialize<Napotnica>(napotnicaXml);

                return SerializationHelper.Serialize(VizualizacijaPopravkaNapotnice(napotnica));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaPopravkaDelovnegaNalogaXml(string delovniNalogXml, S51NapotniDokumentTip delovniNalogTip)
        {
            try
            {
                // Work order deserialized for a correction visualization, subject to the same type
                // check.
                var delovniNalog = SerializationHelper.Deserialize<DelovniNalog>(delovniNalogXml);
                return SerializationHelper.Serialize(VizualizacijaPopravkaDelovnegaNaloga(delovniNalog, delovniNalogTip));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaPopravkaNapotnegaDokumentaXml(string napotniDokumentOpenEhrString, S51NapotniDokumentTip napotniDokumentTip)
        {
            try
            {
                // Correction visualization of a ready-made OpenEHR string.
                return SerializationHelper.Serialize(VizualizacijaPopravkaNapotnegaDokumenta(napotniDokumentOpenEhrString, napotniDokumentTip));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaRazveljavitveNapotniceXml(string napotnicaXml)
        {
            try
            {
                // Referral deserialized for a cancellation visualization.
                Napotnica napotnica = SerializationHelper.Deserialize<Napotnica>(napotnicaXml);

                return SerializationHelper.Serialize(VizualizacijaRazveljavitveNapotnice(napotnica));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaRazveljavitveDelovnegaNalogaXml(string delovniNalogXml, S51NapotniDokumentTip delovniNalogTip)
        {
            try
            {
                // Work order deserialized for a cancellation visualization.
                var delovniNalog = SerializationHelper.Deserialize<DelovniNalog>(delovniNalogXml);
                return SerializationHelper.Serialize(VizualizacijaRazveljavitveDelovnegaNaloga(delovniNalog, delovniNalogTip));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaRazveljavitveNapotnegaDokumentaXml(string napotniDokumentOpenEhrString, S51NapotniDokumentTip napotniDokumentTip)
        {
            try
            {
                // Cancellation visualization of a ready-made OpenEHR string.
                return SerializationHelper.Serialize(VizualizacijaRazveljavitveNapotnegaDokumenta(napotniDokumentOpenEhrString, napotniDokumentTip));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaInPodpisNoveNapotniceXml(string napotnicaXml, string ihIdentifikacijaXml)
        {
            try
            {
                // Referral and IH identification are both deserialized before visualize-and-sign.
                Napotnica napotnica = SerializationHelper.Deserialize<Napotnica>(napotnicaXml);
                IHIdentifikacija ihIdentifikacija = SerializationHelper.Deserialize<IHIdentifikacija>(ihIdentifikacijaXml);
                return SerializationHelper.Serialize(VizualizacijaInPodpisNoveNapotnice(napotnica, ihIdentifikacija));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaInPodpisNovegaDelovnegaNalogaXml(string delovniNalogXml, string ihIdentifikacijaXml, S51NapotniDokumentTip delovniNalogTip)
        {
            try
            {
                // Work order and IH identification deserialized; the type argument passes
                // directly.
                var delovniNalog = SerializationHelper.Deserialize<DelovniNalog>(delovniNalogXml);
                IHIdentifikacija ihIdentifikacija = SerializationHelper.Deserialize<IHIdentifikacija>(ihIdentifikacijaXml);
                return SerializationHelper.Serialize(VizualizacijaInPodpisNovegaDelovnegaNaloga(delovniNalog, ihIdentifikacija, delovniNalogTip));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaInPodpisNovegaNapotnegaDokumentaXml(string napotniDokumentOpenEhrString, string ihIdentifikacijaXml, S51NapotniDokumentTip napotniDokumentTip)
        {
            try
            {
                // Only the IH identification needs deserializing here.
                IHIdentifikacija ihIdentifikacija = SerializationHelper.Deserialize<IHIdentifikacija>(ihIdentifikacijaXml);
                return SerializationHelper.Serialize(VizualizacijaInPodpisNovegaNapotnegaDokumenta(napotniDokumentOpenEhrString, ihIdentifikacija, napotniDokumentTip));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaInPodpisPopravkaNapotniceXml(string napotnicaXml, string ihIdentifikacijaXml)
        {
            try
            {
                // Both inputs deserialized for a correction with signing.
                Napotnica napotnica = SerializationHelper.Deserialize<Napotnica>(napotnicaXml);
                IHIdentifikacija ihIdentifikacija = SerializationHelper.Deserialize<IHIdentifikacija>(ihIdentifikacijaXml);
                return SerializationHelper.Serialize(VizualizacijaInPodpisPopravkaNapotnice(napotnica, ihIdentifikacija));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaInPodpisPopravkaDelovnegaNalogaXml(string delovniNalogXml, string ihIdentifikacijaXml, S51NapotniDokumentTip delovniNalogTip)
        {
            try
            {
                // Work-order correction with signing; two deserializations.
                var delovniNalog = SerializationHelper.Deserialize<DelovniNalog>(delovniNalogXml);
                IHIdentifikacija ihIdentifikacija = SerializationHelper.Deserialize<IHIdentifikacija>(ihIdentifikacijaXml);
                return SerializationHelper.Serialize(VizualizacijaInPodpisPopravkaDelovnegaNaloga(delovniNalog, ihIdentifikacija, delovniNalogTip));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaInPodpisPopravkaNapotnegaDokumentaXml(string napotniDokumentOpenEhrString, string ihIdentifikacijaXml, S51NapotniDokumentTip napotniDokumentTip)
        {
            try
            {
                // String-document correction with signing; only the identification is XML.
                IHIdentifikacija ihIdentifikacija = SerializationHelper.Deserialize<IHIdentifikacija>(ihIdentifikacijaXml);
                return SerializationHelper.Serialize(VizualizacijaInPodpisPopravkaNapotnegaDokumenta(napotniDokumentOpenEhrString, ihIdentifikacija, napotniDokumentTip));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaInPodpisRazveljavitveNapotniceXml(string napotnicaXml, string ihIdentifikacijaXml)
        {
            try
            {
                // Both inputs deserialized for a cancellation with signing.
                Napotnica napotnica = SerializationHelper.Deserialize<Napotnica>(napotnicaXml);
                IHIdentifikacija ihIdentifikacija = SerializationHelper.Deserialize<IHIdentifikacija>(ihIdentifikacijaXml);
                return SerializationHelper.Serialize(VizualizacijaInPodpisRazveljavitveNapotnice(napotnica, ihIdentifikacija));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaInPodpisRazveljavitveDelovnegaNalogaXml(string delovniNalogXml, string ihIdentifikacijaXml, S51NapotniDokumentTip delovniNalogTip)
        {
            try
            {
                // Work-order cancellation with signing; two deserializations.
                var delovniNalog = SerializationHelper.Deserialize<DelovniNalog>(delovniNalogXml);
                IHIdentifikacija ihIdentifikacija = SerializationHelper.Deserialize<IHIdentifikacija>(ihIdentifikacijaXml);
                return SerializationHelper.Serialize(VizualizacijaInPodpisRazveljavitveDelovnegaNaloga(delovniNalog, ihIdentifikacija, delovniNalogTip));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaInPodpisRazveljavitveNapotnegaDokumentaXml(string napotniDokumentOpenEhrString, string ihIdentifikacijaXml, S51NapotniDokumentTip napotniDokumentTip)
        {
            try
            {
                // String-document cancellation with signing.
                IHIdentifikacija ihIdentifikacija = SerializationHelper.Deserialize<IHIdentifikacija>(ihIdentifikacijaXml);
                return SerializationHelper.Serialize(VizualizacijaInPodpisRazveljavitveNapotnegaDokumenta(napotniDokumentOpenEhrString, ihIdentifikacija, napotniDokumentTip));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }


        public string PreveriPodpisDokumentaXml(string dokument, string podpis, bool prikaz)
        {
            try
            {
                // Signature check on supplied text; with prikaz set the form still opens from this
                // string interface.
                return SerializationHelper.Serialize(PreveriPodpisDokumenta(dokument, podpis, prikaz));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        public string PreveriPodpisDokumentaXml(string dokumentId, string pacientZzzsId, S01TipDokumenta tipDokumenta, bool prikaz)
        {
            try
            {
                // Signature check by document id, serialized.
                return SerializationHelper.Serialize(PreveriPodpisDokumenta(dokumentId, pacientZzzsId, tipDokumenta, prikaz));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Izjeme.SplosnaIzjema(ex.Message);
            }
        }

        #region Serializacija cez XML
        /// <summary>
        /// New referral or work order. Without a signature it obtains a new id, serializes, shows
        /// the form and signs. With a signature it verifies it against the session certificate. In
        /// both cases it then submits XML and signature together.
        /// </summary>
        private OddajaDokumentaOdgovor OddajNovDokument(S01TipDokumenta tipDokumenta, EHealthDocumentBase dokument,
            string podpis, string razlogZaDuplikat, string smernicaId, string adminSestraBpi, string napotniDokumentPapirniId, S45KronicnoStanje trajnaNapotnicaKronicnoStanje, NullableBoolean starostPacientaPotrjena, NullableDateTime datumPrejemaPapirnegaNapotnegaDokumenta)
        {
            Log.Info("Entering method...");
            // Logs the supplied signature and optional fields at info level; the null-conditional
            // calls keep absent wrappers from throwing.
            Log.Info(new object[] { tipDokumenta.ToString(), podpis, razlogZaDuplikat, smernicaId, adminSestraBpi, napotniDokumentPapirniId, trajnaNapotnicaKronicnoStanje.ToString(), starostPacientaPotrjena?.ToString(), datumPrejemaPapirnegaNapotnegaDokumenta?.ToString() });

            switch (tipDokumenta)
            {
                case S01TipDokumenta.Napotnica:
                case S01TipDokumenta.DelovniNalog:

                    // Declared outside the lambdas because the callback reads them. Whatever was
                    // prepared before a failure can therefore still be reported.
                    string dokumentXml = null;
                    string dokumentPodpisXml = null;

                    return Execution.ExecuteAndHandleErrors<OddajaDokumentaOdgovor>(
                        () =>
                            {
                                // A null document stops the work here with a not-ready message.
                                if (dokument == null)
                                {
                                    throw new Izjeme.SplosnaIzjema("Dokument ni pripravljen za oddajo.");
                                }

                                var servis = OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3);

                                // The default is Napotitev. A work order replaces it with its own
                                // type, and if the cast fails the default stays.
                                var napotniDokumentTip = S51NapotniDokumentTip.Napotitev;
                                if (tipDokumenta == S01TipDokumenta.DelovniNalog)
                                {
                                    var delovniNalog = dokument as DelovniNalog;
                                    if (delovniNalog != null)
                                    {
                                        napotniDokumentTip = delovniNalog.DelovniNalogTip;
                                    }
                                }

                                // A blank or whitespace-only signature selects the interactive
                                // branch.
                                if (string.IsNullOrWhiteSpace(podpis))
                                {
                                    // Pridobimo novo napotnicaId
                                    PridobiNoviIdNapotniceV3Odgovor noviIdOdg = servis.PridobiNoviIdNapotnice(null);
                                    // A failed id request stops the flow with the service's
                                    // message, code and any id it returned.
                                    if (noviIdOdg.Status != S11StatusOperacije.OK)
                                    {
                                        throw new Izjeme.SplosnaIzjema(noviIdOdg.GetSporocilo(), noviIdOdg.GetSporociloCode(), noviIdOdg.IdNapotnice);
                                    }

                                    string newDocId = noviIdOdg.IdNapotnice;
                                    string ihEnolicniId = noviIdOdg.IhEnolicniId;

                                    // The Id must be set before serialization; otherwise the
                                    // identifier node would be empty and signing would refuse the
                                    // document.
                                    dokument.Id = newDocId;
                                    Log.Debug($"Assigned referral id: {newDocId}");

                                    // Serializiramo napotnico
                                    dokumentXml = ToOpenEHRString(dokument);

                                    // Naret vizualizacijo, podpis in serializacijo
                                    var result = VizualizacijaInPodpisNapotnegaDokumenta(dokumentXml, dokument, new IHIdentifikacija() { EnolicniId = ihEnolicniId }, napotniDokumentTip, OperacijeNapotnica.Oddaja);
                                    // Any status other than OK, including the warning from a
                                    // cancelled dialog, aborts without submitting.
                                    if (result.Status != S11StatusOperacije.OK)
                                    {
                                        throw new Izjeme.SplosnaIzjema(result.GetSporocilo(), result.GetSporociloCode(), dokument.Id);
                                    }
                                    // The signature from the dialog flow is the one submitted.
                                    dokumentPodpisXml = result.Podpis;

                                    Log.Debug($"Document signature: {dokumentPodpisXml}");
                                }
                                else
                                {
                                    Log.Debug($"Received digital signature document: {podpis}");

                                    // No new id is requested on this branch, so the document must
                                    // already carry the id the signature was made over.
                                    if (string.IsNullOrWhiteSpace(dokument.Id))
                                        throw new Izjeme.SplosnaIzjema("Če je posredovan podpis, številka napotnega dokumenta ne sme biti prazna.");

                                    dokumentXml = ToOpenEHRString(dokument);
                                    // Re-serializes the object and checks the supplied signature
                                    // against the logged-in client certificate. Any difference
                                    // between this XML and the signed XML fails the check.
                                    if (!DigSigHelper.VerifyUserSignatureNoUuid(dokumentXml, podpis, varnostnaShema.GetClientCertificate()))
                                        throw new Izjeme.SplosnaIzjema("Posredovani podpis ni veljaven.");

                                    // A verified supplied signature is submitted unchanged.
                                    dokumentPodpisXml = podpis;
                                }

                                // One call carries id, all optional fields, XML, signature and
                                // document type.
                                return servis.OddajNovNapotniDokument(dokument.Id, razlogZaDuplikat, smernicaId, adminSestraBpi,
                                    napotniDokumentPapirniId, dokumentXml, dokumentPodpisXml, trajnaNapotnicaKronicnoStanje,
                                    starostPacientaPotrjena, napotniDokumentTip, datumPrejemaPapirnegaNapotnegaDokumenta);
                            },
                        (result, odgovor) =>
                            {
                                // Set before the null check, so a null result still returns the
                                // prepared XML, signature and local id.
                                odgovor.Dokument = dokumentXml;
                                odgovor.Podpis = dokumentPodpisXml;
                                odgovor.DocumentId = dokument.Id;

                                if (result != null)
                                {
                                    odgovor.Status = (result as OddajaNapotnegaDokumentaV3Odgovor).Status;
                                    odgovor.SeznamSporocil = (result as OddajaNapotnegaDokumentaV3Odgovor).SeznamSporocil;
                                    // The server's id wins when present, otherwise the local id is
                                    // kept.
                                    odgovor.DocumentId = (result as OddajaNapotnegaDokumentaV3Odgovor).IdNapotnice ?? odgovor.DocumentId;
                                    odgovor.DatumKreiranjaDokumenta = (result as OddajaNapotnegaDokumentaV3Odgovor).DatumKreiranjaNapotnice;
                                    // The IH identification is copied into a new object, and a
                                    // null from the service stays null.
                                    odgovor.IhIdentifikacija = (result as OddajaNapotnegaDokumentaV3Odgovor).IhIdentifikacija == null ? null : new IHIdentifikacija()
                                    {
                                        Id = (result as OddajaNapotnegaDokumentaV3Odgovor).IhIdentifikacija.Id,
                                        EnolicniId = (result as OddajaNapotnegaDokumentaV3Odgovor).IhIdentifikacija.EnolicniId,
                                        RepozitorijEnolicniId = (result as OddajaNapotnegaDokumentaV3Odgovor).IhIdentifikacija.RepozitorijEnolicniId
                                    };
                                }
                        },
                        () =>
                        {
                            // Renews an expiring session (60-second margin) before submitting;
                            // ODDAJA_RECEPTA is named as the grant.
                            SecurityPrecondition(60, VSPraviceEnum.ODDAJA_RECEPTA.ToString());
                            // Validation gets the paper id, since work orders can take it over in
                            // FillEmptyDataBeforeSubmit.
                            ValidateDocument(dokument, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI(), OperacijeNapotnica.Oddaja, varnostnaShema.IsSestraAdministrator(), napotniDokumentPapirniId, varnostnaShema);

                            // Names and defaults are filled only without a signature. Changing the
                            // document after it was signed would make its XML differ from what the
                            // signature covers.
                            if (string.IsNullOrWhiteSpace(podpis))
                            {
                                FillEmptyDataFromVS(dokument);
                                FillEmptyDataBeforeSubmit(dokument, OperacijeNapotnica.Oddaja, napotniDokumentPapirniId);
                            }
                        }
                    );

                // Any other document type gets an error response without a remote call; the
                // message records the document id.
                default:
                    return new OddajaDokumentaOdgovor
                    {
                        Status = S11StatusOperacije.Napaka,
                        SeznamSporocil = new Sporocilo[]
                                {
                            new Sporocilo()
                            {
                                Id = dokument.Id,
                                Sifra = "Unknown doc type",
                                Opis = "Neznan tip dokumenta."
                            }
                                }
                    };
            }
        }

        /// <summary>
        /// Correction of a referral or work order. It mirrors OddajNovDokument, except that the
        /// existing Id is kept and the service receives the correction reason.
        /// </summary>
        private OddajaDokumentaOdgovor OddajPopravekDokumenta(S01TipDokumenta tipDokumenta, EHealthDocumentBase dokument,
            string podpis, string razlogZaDuplikat, string smernicaId, string adminSestraBpi, string napotniDokumentPapirniId, string razlog, S45KronicnoStanje trajnaNapotnicaKronicnoStanje, string razlogZaSprememboStopnjeNujnosti, NullableDateTime datumPrejemaPapirnegaNapotnegaDokumenta)
        {
            Log.Info("Entering method...");
            // Logs the correction arguments at info level, the signature included.
            Log.Info(new object[] { tipDokumenta.ToString(), podpis, razlogZaDuplikat, smernicaId, adminSestraBpi, napotniDokumentPapirniId, razlog });

            switch (tipDokumenta)
            {
                case S01TipDokumenta.Napotnica:
                case S01TipDokumenta.DelovniNalog:

                    // Shared with the callback so it can report the XML and signature prepared so
                    // far.
                    string dokumentXml = null;
                    string dokumentPodpisXml = null;

                    return Execution.ExecuteAndHandleErrors<OddajaDokumentaOdgovor>(
                        () =>
                            {
                                // A correction needs an existing id; a null document or blank id
                                // stops here.
                                if (string.IsNullOrWhiteSpace(dokument?.Id))
                                {
                                    throw new Izjeme.SplosnaIzjema("Dokument ni pripravljen za popravek.");
                                }

                                var servis = OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3);

                                // Document type chosen as in submission: Napotitev unless a work
                                // order supplies its own.
                                S51NapotniDokumentTip napotniDokumentTip = S51NapotniDokumentTip.Napotitev;
                                if (tipDokumenta == S01TipDokumenta.DelovniNalog)
                                {
                                    var delovniNalog = dokument as DelovniNalog;
                                    if (delovniNalog != null)
                                    {
                                        napotniDokumentTip = delovniNalog.DelovniNalogTip;
                                    }
                                }

                                // A blank signature selects the interactive correction branch.
                                if (string.IsNullOrWhiteSpace(podpis))
                                {
                                    // Pridobimo novo napotnicaId, ki je potrebna pri payload-u za podpis
                                    PridobiNoviIdNapotniceV3Odgovor noviIdOdg = servis.PridobiNoviIdNapotnice(dokument.Id);
                                    // The id request carries the existing id. A failure stops the
                                    // correction with the service's message.
                                    if (noviIdOdg.Status != S11StatusOperacije.OK)
                                    {
                                        throw new Izjeme.SplosnaIzjema(noviIdOdg.GetSporocilo(), noviIdOdg.GetSporociloCode(), noviIdOdg.IdNapotnice);
                                    }

                                    // Only the IH unique id is taken from the response;
                                    // dokument.Id is not changed.
                                    string ihEnolicniId = noviIdOdg.IhEnolicniId;

                                    // Serializiramo napotnico
                                    dokumentXml = ToOpenEHRString(dokument);

                                    // Naret vizualizacijo, podpis in serializacijo
                                    var result = VizualizacijaInPodpisNapotnegaDokumenta(dokumentXml, dokument, new IHIdentifikacija() { EnolicniId = ihEnolicniId }, napotniDokumentTip, OperacijeNapotnica.Popravek);
                                    // A cancelled dialog or signing error aborts before the
                                    // correction is sent.
                                    if (result.Status != S11StatusOperacije.OK)
                                    {
                                        throw new Izjeme.SplosnaIzjema(result.GetSporocilo(), result.GetSporociloCode(), dokument.Id);
                                    }
                                    // Signature from the dialog, used for the correction.
                                    dokumentPodpisXml = result.Podpis;

                                    // Logs the produced signature at debug level.
                                    Log.Debug("Document signature: " + dokumentPodpisXml);
                                }
                                else
                                {
                                    Log.Debug("Received digital signature document: " + podpis);

                                    // The supplied signature must match this freshly serialized
                                    // XML and the session certificate.
                                    dokumentXml = ToOpenEHRString(dokument);
                                    if (!DigSigHelper.VerifyUserSignatureNoUuid(dokumentXml, podpis, varnostnaShema.GetClientCertificate()))
                                        throw new Izjeme.SplosnaIzjema("Posredovani podpis ni veljaven.");

                                    // A verified supplied signature is submitted as given.
                                    dokumentPodpisXml = podpis;
                                }

                                // The correction call adds razlog and the urgency change reason to
                                // the submission's fields; it has no age confirmation.
                                return servis.OddajPopravekNapotnegaDokumenta(dokument.Id, razlogZaDuplikat, smernicaId, adminSestraBpi,
                                    napotniDokumentPapirniId, razlog, dokumentXml, dokumentPodpisXml, trajnaNapotnicaKronicnoStanje, napotniDokumentTip, razlogZaSprememboStopnjeNujnosti, datumPrejemaPapirnegaNapotnegaDokumenta);
                            },
                        (result, odgovor) =>
                            {
                                // Prepared XML, signature and id are reported even when the
                                // service returns nothing.
                                odgovor.Dokument = dokumentXml;
                                odgovor.Podpis = dokumentPodpisXml;
                                odgovor.DocumentId = dokument.Id;

                                if (result != null)
                                {
                                    odgovor.Status = (result as OddajaNapotnegaDokumentaV3Odgovor).Status;
                                    odgovor.SeznamSporocil = (result as OddajaNapotnegaDokumentaV3Odgovor).SeznamSporocil;
                                    // A server-assigned id replaces the local one when present.
                                    odgovor.DocumentId = (result as OddajaNapotnegaDokumentaV3Odgovor).IdNapotnice ?? odgovor.DocumentId;
                                    odgovor.DatumKreiranjaDokumenta = (result as OddajaNapotnegaDokumentaV3Odgovor).DatumKreiranjaNapotnice;
                                    // IH identification copied field by field, null preserved.
                                    odgovor.IhIdentifikacija = (result as OddajaNapotnegaDokumentaV3Odgovor).IhIdentifikacija == null ? null : new IHIdentifikacija()
                                    {
                                        Id = (result as OddajaNapotnegaDokumentaV3Odgovor).IhIdentifikacija.Id,
                                        EnolicniId = (result as OddajaNapotnegaDokumentaV3Odgovor).IhIdentifikacija.EnolicniId,
                                        RepozitorijEnolicniId = (result as OddajaNapotnegaDokumentaV3Odgovor).IhIdentifikacija.RepozitorijEnolicniId
                                    };
                                }
                        },
                        () =>
                        {
                            // Same session renewal and grant name as a new submission.
                            SecurityPrecondition(60, VSPraviceEnum.ODDAJA_RECEPTA.ToString());
                            // Validation runs with operation Popravek, which the validators can
                            // treat differently from Oddaja.
                            ValidateDocument(dokument, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI(), OperacijeNapotnica.Popravek, varnostnaShema.IsSestraAdministrator(), napotniDokumentPapirniId, varnostnaShema);

                            // Defaults apply only on the interactive branch, so a supplied
                            // signature still covers the document exactly as sent.
                            if (string.IsNullOrWhiteSpace(podpis))
                            {
                                FillEmptyDataFromVS(dokument);
                                FillEmptyDataBeforeSubmit(dokument, OperacijeNapotnica.Popravek, napotniDokumentPapirniId);
                            }
                        }
                    );

                // Unsupported types yield an error response carrying the document id.
                default:
                    return new OddajaDokumentaOdgovor
                    {
                        Status = S11StatusOperacije.Napaka,
                        SeznamSporocil = new Sporocilo[]
                                {
                            new Sporocilo()
                            {
                                Id = dokument.Id,
                                Sifra = "Unknown doc type",
                                Opis = "Neznan tip dokumenta."
                            }
                                }
                    };
            }
        }

        /// <summary>
        /// Cancellation of a referral or work order. Without a signature, the stored server copy is
        /// fetched and signed. With one, the local object is serialized and verified.
        /// </summary>
        private OddajaDokumentaOdgovor OddajRazveljavitevDokumenta(S01TipDokumenta tipDokumenta, EHealthDocumentBase dokument,
            string podpis, string razveljavitelj, S36RazlogRazveljavitveNapotnice razlogSifra, string razlogOpis)
        {
            Log.Info("Entering method...");
            // Logs type, signature, cancelling person and reason at info level.
            Log.Info(new object[] { tipDokumenta.ToString(), podpis, razveljavitelj, razlogSifra.ToString(), razlogOpis });

            switch (tipDokumenta)
            {
                case S01TipDokumenta.Napotnica:
                case S01TipDokumenta.DelovniNalog:

                    // Read by the callback after the work delegate finishes or fails.
                    string dokumentXml = null;
                    string dokumentPodpisXml = null;

                    return Execution.ExecuteAndHandleErrors<OddajaDokumentaOdgovor>(
                        () =>
                            {
                                // Cancelling needs an existing id.
                                if (string.IsNullOrWhiteSpace(dokument?.Id))
                                {
                                    throw new Izjeme.SplosnaIzjema("Dokument ni pripravljen za razveljavitev.");
                                }

                                var servis = OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapterV3);

                                // Type resolution shared with the other two helpers.
                                S51NapotniDokumentTip napotniDokumentTip = S51NapotniDokumentTip.Napotitev;
                                if (tipDokumenta == S01TipDokumenta.DelovniNalog)
                                {
                                    var delovniNalog = dokument as DelovniNalog;
                                    if (delovniNalog != null)
                                    {
                                        napotniDokumentTip = delovniNalog.DelovniNalogTip;
                                    }
                                }

                                // An empty signature selects the interactive cancellation branch.
                                if (string.IsNullOrEmpty(podpis))
                                {
                                    // Pridobimo novo napotnicaId, ki je potrebna pri payload-u za podpis
                                    PridobiNoviIdNapotniceV3Odgovor noviIdOdg = servis.PridobiNoviIdNapotnice(dokument.Id);
                                    // The id request carries the existing id; only the IH unique
                                    // id is used from it.
                                    if (noviIdOdg.Status != S11StatusOperacije.OK)
                                    {
                                        throw new Izjeme.SplosnaIzjema(noviIdOdg.GetSporocilo(), noviIdOdg.GetSporociloCode(), noviIdOdg.IdNapotnice);
                                    }

                                    string ihEnolicniId = noviIdOdg.IhEnolicniId;

                                    // Prebere dokument v OpenEHR obliki
                                    dokumentXml = VrniDokument(tipDokumenta, dokument.Id, null, false);
                                    // On this branch the server copy, not the local object, is
                                    // visualized and signed. A blank result means the document
                                    // does not exist.
                                    if (string.IsNullOrWhiteSpace(dokumentXml))
                                    {
                                        throw new Izjeme.SplosnaIzjema("Dokument za razveljavitev ne obstaja.", dokument.Id);
                                    }

                                    // Naret vizualizacijo, podpis in serializacijo
                                    var result = VizualizacijaInPodpisNapotnegaDokumenta(dokumentXml, dokument, new IHIdentifikacija() { EnolicniId = ihEnolicniId }, napotniDokumentTip, OperacijeNapotnica.Razveljavitev);
                                    // A cancelled dialog or signing error aborts before the
                                    // cancellation is sent.
                                    if (result.Status != S11StatusOperacije.OK)
                                    {
                                        throw new Izjeme.SplosnaIzjema(result.GetSporocilo(), result.GetSporociloCode(), dokument.Id);
                                    }
                                    // Signature over the stored copy.
                                    dokumentPodpisXml = result.Podpis;

                                    Log.Debug("Document signature: " + dokumentPodpisXml);
                                }
                                else
                                {
                                    Log.Debug("Received digital signature document: " + podpis);

                                    // The supplied-signature branch serializes the local object,
                                    // so the signature must have been made over that
                                    // serialization.
                                    dokumentXml = ToOpenEHRString(dokument);
                                    if (!DigSigHelper.VerifyUserSignatureNoUuid(dokumentXml, podpis, varnostnaShema.GetClientCertificate()))
                                        throw new Izjeme.SplosnaIzjema("Posredovani podpis ni veljaven.");

                                    // A verified signature is passed on unchanged.
                                    dokumentPodpisXml = podpis;
                                }

                                // Reason code and text come from the document object, read by the
                                // public wrappers.
                                return servis.OddajRazveljavitevNapotnegaDokumenta(dokument.Id, razveljavitelj, razlogSifra, razlogOpis,
                                    dokumentXml, dokumentPodpisXml, napotniDokumentTip);
                            },
                        (result, odgovor) =>
                            {
                                // Reported even when the service returns no result.
                                odgovor.Dokument = dokumentXml;
                                odgovor.Podpis = dokumentPodpisXml;
                                odgovor.DocumentId = dokument.Id;

                                if (result != null)
                                {
                                    odgovor.Status = (result as OddajaNapotnegaDokumentaV3Odgovor).Status;
                                    odgovor.SeznamSporocil = (result as OddajaNapotnegaDokumentaV3Odgovor).SeznamSporocil;
                                    // The server's id is preferred, as in the other helpers.
                                    odgovor.DocumentId = (result as OddajaNapotnegaDokumentaV3Odgovor).IdNapotnice ?? odgovor.DocumentId;
                                    odgovor.DatumKreiranjaDokumenta = (result as OddajaNapotnegaDokumentaV3Odgovor).DatumKreiranjaNapotnice;
                                    // IH identification copied, null preserved.
                                    odgovor.IhIdentifikacija = (result as OddajaNapotnegaDokumentaV3Odgovor).IhIdentifikacija == null ? null : new IHIdentifikacija()
                                    {
                                        Id = (result as OddajaNapotnegaDokumentaV3Odgovor).IhIdentifikacija.Id,
                                        EnolicniId = (result as OddajaNapotnegaDokumentaV3Odgovor).IhIdentifikacija.EnolicniId,
                                        RepozitorijEnolicniId = (result as OddajaNapotnegaDokumentaV3Odgovor).IhIdentifikacija.RepozitorijEnolicniId
                                    };
                                }
                        },
                        () =>
                        {
                            // Same session renewal and grant name as submission.
                            SecurityPrecondition(60, VSPraviceEnum.ODDAJA_RECEPTA.ToString());
                            // Validation with operation Razveljavitev and no paper id.
                            ValidateDocument(dokument, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI(), OperacijeNapotnica.Razveljavitev, varnostnaShema.IsSestraAdministrator(), null, varnostnaShema);

                            // Only the doctor's name is filled here; creation date and paper id
                            // defaults do not apply to a cancellation.
                            if (string.IsNullOrWhiteSpace(podpis))
                            {
                                FillEmptyDataFromVS(dokument);
                            }
                        }
                    );
                // Error response for any other type.
                default:
                    return new OddajaDokumentaOdgovor
                    {
                        Status = S11StatusOperacije.Napaka,
                        SeznamSporocil = new Sporocilo[]
                                {
                            new Sporocilo()
                            {
                                Id = dokument.Id,
                                Sifra = "Unknown doc type",
                                Opis = "Neznan tip dokumenta."
                            }
                                }
                    };
            }
        }

        /// <summary>
        /// Fills the referring doctor's name from the session when the document has none. Supported
        /// documents are referrals and work orders.
        /// </summary>
        private void FillEmptyDataFromVS(EHealthDocumentBase dokument)
        {
            ZdravstveniDelavec napotovalec = null;
            if (dokument is Napotnica)
                napotovalec = (dokument as Napotnica).Napotovalec.Zdravnik;
            else if (dokument is DelovniNalog)
                napotovalec = (dokument as DelovniNalog).Napotovalec.Zdravnik;


            // A doctor who already has a non-blank title is left as is.
            if (!(string.IsNullOrWhiteSpace(napotovalec?.GetNaziv())))
            {
                return;
            }

            // The session's display name is split into surname and first name.
            ParseUserNameIntoDelavec(napotovalec, varnostnaShema.VrniNaziv());
        }

        /// <summary>
        /// Splits a display name on single spaces. The first token becomes Priimek and the second
        /// Ime, and later tokens are ignored. For "Surname Given Middle", Priimek is "Surname", Ime
        /// is "Given", and "Middle" is dropped.
        /// </summary>
        private void ParseUserNameIntoDelavec(ZdravstveniDelavec delavec, string naziv)
        {
            // An empty or null name leaves the worker unchanged.
            if (string.IsNullOrEmpty(naziv))
                return;
            // Consecutive spaces produce empty tokens. "A  B" (two spaces) gives Priimek "A" and
            // an empty Ime.
            string[] nazivTab = naziv.Split(' ');
            if (nazivTab.Length == 0)
                return;
            // A name with no spaces sets only Priimek.
            delavec.Priimek = nazivTab[0];
            if (nazivTab.Length > 1)
            {
                delavec.Ime = nazivTab[1];
            }
        }

        /// <summary>
        /// Defaults applied before submission. A new document without a creation date gets the
        /// current local time, and a work order without a paper id takes the one passed in.
        /// </summary>
        private void FillEmptyDataBeforeSubmit(EHealthDocumentBase dokument, OperacijeNapotnica operacija, string napotniDokumentPapirniId)
        {
            if (dokument is Napotnica)
            {
                var napotnica = dokument as Napotnica;

                if (operacija == OperacijeNapotnica.Oddaja)
                {
                    // Only a missing creation date is set. An existing one is kept, including on
                    // corrections, which skip this branch.
                    if (napotnica.DatumNastanka == null)
                    {
                        napotnica.DatumNastanka = new NullableDateTime { Vrednost = DateTime.Now };
                    }
                }
            }
            else if (dokument is DelovniNalog)
            {
                var delovniNalog = dokument as DelovniNalog;

                if (operacija == OperacijeNapotnica.Oddaja)
                {
                    if (delovniNalog.DatumNastanka == null)
                    {
                        // Same creation-date default for work orders on submission.
                        delovniNalog.DatumNastanka = new NullableDateTime { Vrednost = DateTime.Now };
                    }
                }

                // The paper id copy applies to submission and correction. For example, an empty
                // PapirnataIdentifikacija with argument "P1" becomes "P1", while an existing "X"
                // stays "X".
                if (operacija == OperacijeNapotnica.Oddaja || operacija == OperacijeNapotnica.Popravek)
                {
                    if (string.IsNullOrWhiteSpace(delovniNalog.PapirnataIdentifikacija) && !string.IsNullOrWhiteSpace(napotniDokumentPapirniId))
                    {
                        delovniNalog.PapirnataIdentifikacija = napotniDokumentPapirniId;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the validator that matches the document. Both the TipDokumenta value and the
        /// runtime type must agree, and each validator gets its own fixed trailing number.
        /// </summary>
        private static void ValidateDocument(EHealthDocumentBase dokument, Institucija institucija, string uporabnikIdBPI, OperacijeNapotnica tipOperacije, bool sestraAdministrator, string napotniDokumentPapirniId, IVarnostnaShema varnostnaShema)
        {
            // A Napotnica whose TipDokumenta says DelovniNalog matches neither branch and ends in
            // the exception.
            if (dokument.TipDokumenta == S01TipDokumenta.Napotnica && dokument is Napotnica)
            {
                NapotnicaValidator.Validate(dokument as Napotnica, institucija, uporabnikIdBPI, tipOperacije, sestraAdministrator, varnostnaShema, 3);
            }
            else if (dokument.TipDokumenta == S01TipDokumenta.DelovniNalog && dokument is DelovniNalog)
            {
                DelovniNalogValidator.Validate(dokument as DelovniNalog, institucija, uporabnikIdBPI, tipOperacije, sestraAdministrator, napotniDokumentPapirniId, varnostnaShema, 1);
            }
            else
            {
                // Plain Exception with an English message, unlike the SplosnaIzjema used
                // elsewhere.
                throw new Exception("Document validation failed: invalid document type.");
            }
        }

        /// <summary>
        /// Renews the login when the SAML token will not stay valid for bufferSeconds more. The new
        /// login uses the current certificate, certificate source and institution.
        /// </summary>
        private void SecurityPrecondition(int bufferSeconds = 60, params string[] requiredGrants)
        {
            // The certificate is read up front because the renewal needs its raw bytes.
            var cert = varnostnaShema.GetClientCertificate();
            var isGranted = false;

            //SAML token is out, try to relogin
            if (!varnostnaShema.IsSamlTokenValid(bufferSeconds))
            {
                // Logged at info level whenever a renewal starts.
                Log.Info("Varnostna seja je pretekla. Izvajam ponovno prijavo.");
                // Certificate, source and institution are read before Logout, so the new login
                // repeats the session's own values.
                var b64EncodedCertPublicKey = Convert.ToBase64String(cert.RawData);
                var virCertifikata = varnostnaShema.VrniVirCertifikata();
                var institucija = varnostnaShema.VrniInstitucijo();

                // Logout must succeed; otherwise the operation stops with the logout message and
                // code.
                var logoutOdg = Logout();
                if (logoutOdg.Status != S11StatusOperacije.OK)
                    throw new Izjeme.SplosnaIzjema("Napaka ob odjavi pred ponovno prijavo (pretekla varnostna seja): " + logoutOdg.GetSporocilo(), logoutOdg.GetSporociloCode());

                // Login goes through this class's own Login, which logs out once more before
                // logging in. Its result reuses the same variable.
                logoutOdg = Login(b64EncodedCertPublicKey, virCertifikata, institucija);
                if (logoutOdg.Status != S11StatusOperacije.OK)
                    throw new Izjeme.SplosnaIzjema("Napaka ob ponovni prijavi (pretekla varnostna seja): " + logoutOdg.GetSporocilo(), logoutOdg.GetSporociloCode());
            }

            if (requiredGrants != null && requiredGrants.Count() > 0)
            {
                foreach (var reqGrant in requiredGrants)
                {
                    isGranted = true;

                    if (isGranted)
                        break;
                }
            }
            else
                isGranted = true;

            if (!isGranted)
            {
                throw new Izjeme.SplosnaIzjema("Nimate pravic za izvajanje želene operacije.");
            }
        }

        /// <summary>
        /// Picks the OpenEHR serializer from TipDokumenta. The cast uses as, so an object whose
        /// type disagrees with its TipDokumenta reaches the typed overload as null.
        /// </summary>
        private string ToOpenEHRString(EHealthDocumentBase doc, bool stornacija = false)
        {
            switch (doc.TipDokumenta)
            {
                case S01TipDokumenta.Napotnica:
                    return ToOpenEHRString(doc as Napotnica, stornacija);
                case S01TipDokumenta.DelovniNalog:
                    return ToOpenEHRString(doc as DelovniNalog, stornacija);
                default:
                    // Unknown types throw; the visualization and signing callers turn this into an
                    // error response.
                    throw new Exception("Neznan tip dokumenta.");
            }
        }

        /// <summary>
        /// Referral serializer. CR LF pairs become LF so the text is the same whatever line endings
        /// the creator emits; signing, verification and submission all use this exact text.
        /// </summary>
        private string ToOpenEHRString(Napotnica napotnica, bool stornacija = false)
        {
            Log.Info("Entering method...");
            return DocumentFactoryNapotnice.CreateCreator()
                .GetXml(napotnica, stornacija)
                .Replace("\r\n", "\n");
        }

        /// <summary>
        /// Work-order serializer, with the same line-ending normalization as the referral
        /// serializer.
        /// </summary>
        private string ToOpenEHRString(DelovniNalog delovniNalog, bool stornacija = false)
        {
            Log.Info("Entering method...");
            return DocumentFactoryDelovniNalogi.CreateCreator()
                .GetXml(delovniNalog, stornacija)
                .Replace("\r\n", "\n");
        }

        /// <summary>
        /// Pushes a changed configuration to the remote side. This happens only when remote work is
        /// enabled in the new configuration and the process is running remotely.
        /// </summary>
        private void IKConfig_OnConfigurationChanged(Konfiguracija.Konfiguracija konfiguracija)
        {
            if (konfiguracija.OmogociOddaljenoDelo && OperationsHelper.RunningRemote())
            {
                try
                {
                    // The version is read from the global IKConfig, not from the konfiguracija
                    // argument. Versions 3 and higher trigger the push.
                    if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion >= 3)
                    {
                        // The proxy is built with a null security scheme, since configuration
                        // transfer uses only the adapter.
                        var proxy = OperationsFactory.GetOperationsProxy(null, cosServiceAdapterV3);
                        // The whole configuration object is serialized to XML and sent in one
                        // call.
                        proxy.Configure(SerializationHelper.Serialize<Konfiguracija.Konfiguracija>(konfiguracija));
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Error while sending configuration data to IKServer.", ex);
                    // Rethrown after logging, so the code that raised the change event sees the
                    // failure.
                    throw;
                }
            }
        }
        #endregion
    }
}
