using log4net;
using TALRITIX.eHealth.IK;
using TALRITIX.eHealth.IK.VarnostnaShema;
using TALRITIX.eHealth.IK.Vmesniki;
using System;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Recepti.SiNCP;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.IKServer;
using System.Security.Principal;
using System.Runtime.Serialization.Json;

namespace TALRITIX.eHealth.IK
{
    /// <summary>
    /// Namen razreda je odrazil specifično funkcionalnost genericnega vmesnika, kot ga definira EHRS@SiPX.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("87a7336f-7a9c-4eff-b4e9-ce5a9c0cb398")]
    internal class Recepti_SiNCP : TALRITIX.eHealth.IK.Vmesniki.IRecepti_SiNCP
    {
        /// <summary>
        /// The logger is named after this class, so its entries can be filtered separately from the
        /// rest of the component.
        /// </summary>
        private static readonly ILog Log = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IVarnostnaShema varnostnaShema;
        private readonly IQueryService queryServiceAdapter;
        private readonly ISincpService sincpServiceAdapter;
        #region Konstruktorji in inicializacije.

        // <summary>
        // Zgradi vmesni nivo AIP@IK@eZdravje, ki je vmesna plast med  komponento spletnih storitev IK@eZdravje in  komponento Avtorizacije@IK@eZdravje na logičnem nivoju AIP@IK@eZdravje.
        // </summary>
        internal Recepti_SiNCP(IVarnostnaShema varnostnaShema, IQueryService queryServiceAdapter)
        {
            this.varnostnaShema = varnostnaShema;
            this.queryServiceAdapter = queryServiceAdapter;
            // The SiNCP adapter is not injected but built here. It therefore always uses the
            // security scheme given to this instance, while the query adapter comes from the
            // caller.
            this.sincpServiceAdapter = new SincpServiceAdapter(varnostnaShema);
        }
        #endregion

        /// <summary>
        /// operacija preko katere se preveri povezljivost z zelenim kanalom nacionalno točko za izmenjavo zapisov v svetu (XCA) 
        /// </summary>
        /// <param name="ping">niz za ping</param>
        public Odgovor Echo(string ping)
        {
            // Entry logging sits in the public methods only. The Do methods called internally do
            // not log.
            Log.Info("Entering method...");
            // The ping string is logged unmasked, since it is not a PIN.
            Log.Debug(new object[] { ping });
            return DoEcho(ping);
        }

        /// <summary>
        /// operacija preko katere se preveri povezljivost z zelenim kanalom nacionalno točko za izmenjavo zapisov v svetu (XCA) 
        /// </summary>
        /// <param name="name">niz za pozdrav</param>
        public Odgovor Hello(string name)
        {
            Log.Info("Entering method...");
            Log.Debug(new object[] { name });
            return DoHello(name);
        }

        /// <summary>
        /// operacija pridobitve osnovnih filter podatkov v izbrani državi za iskanje identifikacij podatkov pacienta
        /// </summary>
        /// <param name="drzava">koda države v kateri želimo opraviti iskanje (SI, AT, ...)</param>
        /// <returns>filter podatki, ki jih uporabimo za iskanje identifikacijskih podatkov pacienta</returns>
        public PridobiFilterZaIskanjePacientaOdgovor PridobiFilterZaIskanjePacienta(S91SiNCPCountry drzava)
        {
            Log.Info("Entering method...");
            Log.Debug(new object[] { drzava.ToString() });
            return DoPridobiFilterZaIskanjePacienta(drzava);
        }

        /// <summary>
        /// operacija s katerimi iščemo identifikacijske podatke pacienta v izbrani državi.
        /// </summary>
        /// <param name="drzava">koda države v kateri želimo opraviti iskanje (SI, AT, ...)</param>
        /// <param name="pacient">osnovni pacientovi podatki</param>
        /// <returns>identifikacijski podatki o pacientu</returns>
        public IdentifikacijaPacientaOdgovor IdentifikacijaPacienta(S91SiNCPCountry drzava, SiNCPPatient pacient)
        {
            Log.Info("Entering method...");
            // The object array is built before Log.Debug is called. Serialize therefore runs on
            // every call, even when debug logging is off.
            Log.Debug(new object[] { drzava.ToString(), SerializationHelper.Serialize(pacient) });
            return DoIdentifikacijaPacienta(drzava, pacient);
        }

        /// <summary>
        /// operacija pridobitve e-receptov iz izbrane države.
        /// </summary>
        /// <param name="drzava">koda države v kateri želimo opraviti iskanje (SI, AT, ...)</param>
        /// <param name="pacientIdentifikacija">identifikacija pacienta v državi v kateri bomo izvajali operacijo</param>
        /// <param name="izdajaPinPodatki">PIN podatki na podlagi katerih bomo iskali e-recept (če je država Slovenija, PIN ni obvezen)</param>
        /// <returns>seznam e-receptov iz izbrane države</returns>
        public PridobiSeznamReceptovOdgovor PridobiSeznamReceptov(S91SiNCPCountry drzava, SiNCPPatientId pacientIdentifikacija, SiNCPDispensationPin izdajaPinPodatki)
        {
            Log.Info("Entering method...");
            // PIN arguments go through SkrijPin before logging. Every other argument is logged in
            // full, and objects are serialized first. A new parameter that carries a PIN needs the
            // same treatment.
            Log.Debug(new object[] { drzava.ToString(), SerializationHelper.Serialize(pacientIdentifikacija), SkrijPin(izdajaPinPodatki) });
            return DoPridobiSeznamReceptov(drzava, pacientIdentifikacija, izdajaPinPodatki);
        }


        /// <summary>
        /// operacija pridobitve dokumenta e-recepta iz izbrane države.
        /// </summary>
        /// <param name="drzava">koda države v kateri želimo opraviti iskanje (SI, AT, ...)</param>
        /// <param name="pacientIdentifikacija">identifikacija pacienta v državi v kateri bomo izvajali operacijo</param>
        /// <param name="izdajaPinPodatki">PIN podatki na podlagi katerih bomo iskali e-recept (če je država Slovenija, PIN ni obvezen)</param>
        /// <param name="dokumentIdentifikacija">identifikacija dokumenta e-recepta</param>
        /// <returns>dokument e-recepta iz izbrane države</returns>
        public PridobiDokumentZaReceptOdgovor PridobiDokumentZaRecept(S91SiNCPCountry drzava, SiNCPPatientId pacientIdentifikacija, SiNCPDispensationPin izdajaPinPodatki, SiNCPDocumentHandle dokumentIdentifikacija)
        {
            Log.Info("Entering method...");
            // The document handle is serialized into the log in full. Only the PIN is masked.
            Log.Debug(new object[] { drzava.ToString(), SerializationHelper.Serialize(pacientIdentifikacija), SkrijPin(izdajaPinPodatki), SerializationHelper.Serialize(dokumentIdentifikacija) });
            return DoPridobiDokumentZaRecept(drzava, pacientIdentifikacija, izdajaPinPodatki, dokumentIdentifikacija);
        }

        /// <summary>
        /// operacija izdaje e-recepta oz. zaključek izdaje e-recepta
        /// </summary>
        /// <param name="drzava">koda države v kateri želimo opraviti iskanje (SI, AT, ...)</param>
        /// <param name="izdajaPinPodatki">PIN podatki izdaje e-recepta, ki smo ga dobili v predhodnem koraku. PIN ni obvezen, če je izdaja v Slovenijo.</param>
        /// <param name="izdajaZdravila">podatek o izdaji zdravila</param>
        public OddajIzdajoZdravilaOdgovor OddajIzdajoZdravila(S91SiNCPCountry drzava, SiNCPDispensationPin izdajaPinPodatki, SiNCPDispensation izdajaZdravila)
        {
            Log.Info("Entering method...");
            // The dispensation is logged in full with the PIN masked, so the log shows what was
            // submitted without the PIN.
            Log.Debug(new object[] { drzava.ToString(), SkrijPin(izdajaPinPodatki), SerializationHelper.Serialize(izdajaZdravila) });
            return DoOddajIzdajoZdravila(drzava, izdajaPinPodatki, izdajaZdravila);
        }

        /// <summary>
        /// operacija razveljavitve izdaje e-recepta
        /// </summary>
        /// <param name="drzava">koda države v kateri želimo opraviti iskanje (SI, AT, ...)</param>
        /// <param name="izdajaPinPodatki">PIN podatki izdaje e-recepta, ki smo ga dobili v predhodnem koraku. PIN ni obvezen, če je izdaja v Slovenijo.</param>
        /// <param name="razveljavitevIzdajeZdravila">podatki o razveljevitvi izdaje e-recepta</param>
        public RazveljaviIzdajoZdravilaOdgovor RazveljaviIzdajoZdravila(S91SiNCPCountry drzava, SiNCPDispensationPin izdajaPinPodatki, SiNCPDispensationDiscard razveljavitevIzdajeZdravila)
        {
            Log.Info("Entering method...");
            // The discard data is logged in full with the PIN masked, matching the submit
            // operation.
            Log.Debug(new object[] { drzava.ToString(), SkrijPin(izdajaPinPodatki), SerializationHelper.Serialize(razveljavitevIzdajeZdravila) });
            return DoRazveljaviIzdajoZdravila(drzava, izdajaPinPodatki, razveljavitevIzdajeZdravila);
        }

        /// <summary>
        /// operacija preko katere se preveri povezljivost z zelenim kanalom nacionalno točko za izmenjavo zapisov v svetu (XCA) 
        /// </summary>
        /// <param name="ping">niz za ping</param>
        public string EchoXml(string ping)
        {
            Log.Info("Entering method...");
            Log.Debug(new object[] { ping });
            // The Xml variants return the serialized response object. A client using strings gets
            // the same result as from the typed method, just as XML.
            return SerializationHelper.Serialize(DoEcho(ping));
        }

        /// <summary>
        /// operacija preko katere se preveri povezljivost z zelenim kanalom nacionalno točko za izmenjavo zapisov v svetu (XCA) 
        /// </summary>
        /// <param name="name">niz za pozdrav</param>
        public string HelloXml(string name)
        {
            Log.Info("Entering method...");
            Log.Debug(new object[] { name });
            return SerializationHelper.Serialize(DoHello(name));
        }

        /// <summary>
        /// operacija pridobitve osnovnih filter podatkov v izbrani državi za iskanje identifikacij podatkov pacienta
        /// </summary>
        /// <param name="drzavaXml">koda države v kateri želimo opraviti iskanje (SI, AT, ...)</param>
        /// <returns>filter podatki, ki jih uporabimo za iskanje identifikacijskih podatkov pacienta</returns>
        public string PridobiFilterZaIskanjePacientaXml(string drzavaXml)
        {
            Log.Info("Entering method...");
            Log.Debug(new object[] { drzavaXml });
            // Every Xml method converts the country with this same call and the same
            // S91SiNCPCountry.SI argument. Keep them identical so that all string entry points
            // resolve a country code the same way.
            var drzava = EnumHelper.ToEnum<S91SiNCPCountry>(drzavaXml, S91SiNCPCountry.SI);
            return SerializationHelper.Serialize(DoPridobiFilterZaIskanjePacienta(drzava));
        }

        /// <summary>
        /// operacija s katerimi iščemo identifikacijske podatke pacienta v izbrani državi.
        /// </summary>
        /// <param name="drzavaXml">koda države v kateri želimo opraviti iskanje (SI, AT, ...)</param>
        /// <param name="pacientXml">osnovni pacientovi podatki</param>
        /// <returns>identifikacijski podatki o pacientu</returns>
        public string IdentifikacijaPacientaXml(string drzavaXml, string pacientXml)
        {
            Log.Info("Entering method...");
            Log.Debug(new object[] { drzavaXml, pacientXml });
            var drzava = EnumHelper.ToEnum<S91SiNCPCountry>(drzavaXml, S91SiNCPCountry.SI);
            // Unlike the PIN, the patient XML is always deserialized, so it must describe a
            // SiNCPPatient.
            var pacient = SerializationHelper.Deserialize<SiNCPPatient>(pacientXml);
            return SerializationHelper.Serialize(DoIdentifikacijaPacienta(drzava, pacient));
        }

        /// <summary>
        /// operacija pridobitve e-receptov iz izbrane države.
        /// </summary>
        /// <param name="drzavaXml">koda države v kateri želimo opraviti iskanje (SI, AT, ...)</param>
        /// <param name="pacientIdentifikacijaXml">identifikacija pacienta v državi v kateri bomo izvajali operacijo</param>
        /// <param name="izdajaPinPodatkiXml">PIN podatki na podlagi katerih bomo iskali e-recept (če je država Slovenija, PIN ni obvezen)</param>
        /// <returns>seznam e-receptov iz izbrane države</returns>
        public string PridobiSeznamReceptovXml(string drzavaXml, string pacientIdentifikacijaXml, string izdajaPinPodatkiXml)
        {
            Log.Info("Entering method...");
            // The raw PIN XML is masked as a whole. A non-blank string is logged only as "***",
            // while the patient XML beside it is logged as received.
            Log.Debug(new object[] { drzavaXml, pacientIdentifikacijaXml, SkrijPin(izdajaPinPodatkiXml) });
            var drzava = EnumHelper.ToEnum<S91SiNCPCountry>(drzavaXml, S91SiNCPCountry.SI);
            // The patient identification is required here and is deserialized whether or not a PIN
            // was given.
            var pacientIdentifikacija = SerializationHelper.Deserialize<SiNCPPatientId>(pacientIdentifikacijaXml);
            SiNCPDispensationPin izdajaPinPodatki = null;
            // Null, empty or whitespace-only PIN XML is not deserialized, and null is passed on
            // instead. This is how a caller leaves the PIN out when it is not required, which the
            // parameter docs say is the case for Slovenia. Only the PIN gets this treatment; the
            // patient identification is always deserialized.
            if (!string.IsNullOrWhiteSpace(izdajaPinPodatkiXml))
                izdajaPinPodatki = SerializationHelper.Deserialize<SiNCPDispensationPin>(izdajaPinPodatkiXml);
            return SerializationHelper.Serialize(DoPridobiSeznamReceptov(drzava, pacientIdentifikacija, izdajaPinPodatki));
        }


        /// <summary>
        /// operacija pridobitve dokumenta e-recepta iz izbrane države.
        /// </summary>
        /// <param name="drzavaXml">koda države v kateri želimo opraviti iskanje (SI, AT, ...)</param>
        /// <param name="pacientIdentifikacijaXml">identifikacija pacienta v državi v kateri bomo izvajali operacijo</param>
        /// <param name="izdajaPinPodatkiXml">PIN podatki na podlagi katerih bomo iskali e-recept (če je država Slovenija, PIN ni obvezen)</param>
        /// <param name="dokumentIdentifikacijaXml">identifikacija dokumenta e-recepta</param>
        /// <returns>dokument e-recepta iz izbrane države</returns>
        public string PridobiDokumentZaReceptXml(string drzavaXml, string pacientIdentifikacijaXml, string izdajaPinPodatkiXml, string dokumentIdentifikacijaXml)
        {
            Log.Info("Entering method...");
            Log.Debug(new object[] { drzavaXml, pacientIdentifikacijaXml, SkrijPin(izdajaPinPodatkiXml), dokumentIdentifikacijaXml });
            var drzava = EnumHelper.ToEnum<S91SiNCPCountry>(drzavaXml, S91SiNCPCountry.SI);
            var pacientIdentifikacija = SerializationHelper.Deserialize<SiNCPPatientId>(pacientIdentifikacijaXml);
            SiNCPDispensationPin izdajaPinPodatki = null;
            // Same rule as in PridobiSeznamReceptovXml: blank PIN XML means no PIN, and null goes
            // to the operation.
            if (!string.IsNullOrWhiteSpace(izdajaPinPodatkiXml))
                izdajaPinPodatki = SerializationHelper.Deserialize<SiNCPDispensationPin>(izdajaPinPodatkiXml);
            // The document handle is always deserialized. Only the PIN may be left blank.
            var dokumentIdentifikacija = SerializationHelper.Deserialize<SiNCPDocumentHandle>(dokumentIdentifikacijaXml);
            return SerializationHelper.Serialize(DoPridobiDokumentZaRecept(drzava, pacientIdentifikacija, izdajaPinPodatki, dokumentIdentifikacija));
        }

        /// <summary>
        /// operacija izdaje e-recepta oz. zaključek izdaje e-recepta
        /// </summary>
        public string OddajIzdajoZdravilaXml(string drzavaXml, string izdajaPinPodatkiXml, string izdajaZdravilaXml)
        {
            Log.Info("Entering method...");
            Log.Debug(new object[] { drzavaXml, SkrijPin(izdajaPinPodatkiXml), izdajaZdravilaXml });
            var drzava = EnumHelper.ToEnum<S91SiNCPCountry>(drzavaXml, S91SiNCPCountry.SI);
            SiNCPDispensationPin izdajaPinPodatki = null;
            // Blank PIN XML is passed on as null, matching the typed OddajIzdajoZdravila, where
            // the PIN may also be null.
            if (!string.IsNullOrWhiteSpace(izdajaPinPodatkiXml))
                izdajaPinPodatki = SerializationHelper.Deserialize<SiNCPDispensationPin>(izdajaPinPodatkiXml);
            // The dispensation itself is always deserialized, regardless of the PIN.
            var izdajaZdravila = SerializationHelper.Deserialize<SiNCPDispensation>(izdajaZdravilaXml);
            return SerializationHelper.Serialize(DoOddajIzdajoZdravila(drzava, izdajaPinPodatki, izdajaZdravila));
        }

        /// <summary>
        /// operacija razveljavitve izdaje e-recepta
        /// </summary>
        public string RazveljaviIzdajoZdravilaXml(string drzavaXml, string izdajaPinPodatkiXml, string razveljavitevIzdajeZdravilaXml)
        {
            Log.Info("Entering method...");
            Log.Debug(new object[] { drzavaXml, SkrijPin(izdajaPinPodatkiXml), razveljavitevIzdajeZdravilaXml });
            var drzava = EnumHelper.ToEnum<S91SiNCPCountry>(drzavaXml, S91SiNCPCountry.SI);
            SiNCPDispensationPin izdajaPinPodatki = null;
            // Blank PIN XML is passed on as null, as in the other Xml methods that take a PIN.
            if (!string.IsNullOrWhiteSpace(izdajaPinPodatkiXml))
                izdajaPinPodatki = SerializationHelper.Deserialize<SiNCPDispensationPin>(izdajaPinPodatkiXml);
            // The discard data is always deserialized, regardless of the PIN.
            var razveljavitevIzdajeZdravila = SerializationHelper.Deserialize<SiNCPDispensationDiscard>(razveljavitevIzdajeZdravilaXml);
            return SerializationHelper.Serialize(DoRazveljaviIzdajoZdravila(drzava, izdajaPinPodatki, razveljavitevIzdajeZdravila));
        }

        /// <summary>
        /// operacija preko katere se preveri povezljivost z zelenim kanalom nacionalno točko za izmenjavo zapisov v svetu (XCA) 
        /// </summary>
        /// <param name="ping">niz za ping</param>
        internal Odgovor DoEcho(string ping)
        {
            // Every operation gets its proxy from OperationsFactory on each call, passing the same
            // three dependencies. The typed and Xml public methods both end in these Do methods,
            // so a change in behaviour belongs here and not in the public wrappers.
            return OperationsFactory.GetOperationsProxy(varnostnaShema, sincpServiceAdapter, queryServiceAdapter).SincpEcho(ping);
        }

        /// <summary>
        /// operacija preko katere se preveri povezljivost z zelenim kanalom nacionalno točko za izmenjavo zapisov v svetu (XCA) 
        /// </summary>
        /// <param name="name">niz za pozdrav</param>
        internal Odgovor DoHello(string name)
        {
            // Hello is the second connectivity check. Like Echo, it goes through the proxy and so
            // through the same security scheme as the real operations.
            return OperationsFactory.GetOperationsProxy(varnostnaShema, sincpServiceAdapter, queryServiceAdapter).SincpHello(name);
        }

        /// <summary>
        /// operacija pridobitve osnovnih filter podatkov v izbrani državi za iskanje identifikacij podatkov pacienta
        /// </summary>
        /// <param name="drzava">koda države v kateri želimo opraviti iskanje (SI, AT, ...)</param>
        /// <returns>filter podatki, ki jih uporabimo za iskanje identifikacijskih podatkov pacienta</returns>
        internal PridobiFilterZaIskanjePacientaOdgovor DoPridobiFilterZaIskanjePacienta(S91SiNCPCountry drzava)
        {
            // This returns the search fields a country expects. They are what a caller fills in
            // for the SiNCPPatient passed to IdentifikacijaPacienta.
            return OperationsFactory.GetOperationsProxy(varnostnaShema, sincpServiceAdapter, queryServiceAdapter).SincpGetSearchMaskPatient(drzava);
        }

        /// <summary>
        /// operacija s katerimi iščemo identifikacijske podatke pacienta v izbrani državi.
        /// </summary>
        /// <param name="drzava">koda države v kateri želimo opraviti iskanje (SI, AT, ...)</param>
        /// <param name="pacient">osnovni pacientovi podatki</param>
        /// <returns>identifikacijski podatki o pacientu</returns>
        internal IdentifikacijaPacientaOdgovor DoIdentifikacijaPacienta(S91SiNCPCountry drzava, SiNCPPatient pacient)
        {
            // The search uses basic patient data. The result holds the identification that the
            // prescription operations take as SiNCPPatientId.
            return OperationsFactory.GetOperationsProxy(varnostnaShema, sincpServiceAdapter, queryServiceAdapter).SincpPatientSearch(drzava, pacient);
        }

        /// <summary>
        /// operacija pridobitve e-receptov iz izbrane države.
        /// </summary>
        /// <param name="drzava">koda države v kateri želimo opraviti iskanje (SI, AT, ...)</param>
        /// <param name="pacientIdentifikacija">identifikacija pacienta v državi v kateri bomo izvajali operacijo</param>
        /// <param name="izdajaPinPodatki">PIN podatki na podlagi katerih bomo iskali e-recept (če je država Slovenija, PIN ni obvezen)</param>
        /// <returns>seznam e-receptov iz izbrane države</returns>
        internal PridobiSeznamReceptovOdgovor DoPridobiSeznamReceptov(S91SiNCPCountry drzava, SiNCPPatientId pacientIdentifikacija, SiNCPDispensationPin izdajaPinPodatki)
        {
            // The PIN may be null here when the Xml caller sent none. The proxy receives it as it
            // is.
            return OperationsFactory.GetOperationsProxy(varnostnaShema, sincpServiceAdapter, queryServiceAdapter).SincpEPrescriptionsSearch(drzava, pacientIdentifikacija, izdajaPinPodatki);
        }


        /// <summary>
        /// operacija pridobitve dokumenta e-recepta iz izbrane države.
        /// </summary>
        /// <param name="drzava">koda države v kateri želimo opraviti iskanje (SI, AT, ...)</param>
        /// <param name="pacientIdentifikacija">identifikacija pacienta v državi v kateri bomo izvajali operacijo</param>
        /// <param name="izdajaPinPodatki">PIN podatki na podlagi katerih bomo iskali e-recept (če je država Slovenija, PIN ni obvezen)</param>
        /// <param name="dokumentIdentifikacija">identifikacija dokumenta e-recepta</param>
        /// <returns>dokument e-recepta iz izbrane države</returns>
        internal PridobiDokumentZaReceptOdgovor DoPridobiDokumentZaRecept(S91SiNCPCountry drzava, SiNCPPatientId pacientIdentifikacija, SiNCPDispensationPin izdajaPinPodatki, SiNCPDocumentHandle dokumentIdentifikacija)
        {
            // The document handle is expected to come from the list returned by
            // DoPridobiSeznamReceptov for the same patient and country.
            return OperationsFactory.GetOperationsProxy(varnostnaShema, sincpServiceAdapter, queryServiceAdapter).SincpGetEPrescriptionDocument(drzava, pacientIdentifikacija, izdajaPinPodatki, dokumentIdentifikacija);
        }

        /// <summary>
        /// operacija izdaje e-recepta oz. zaključek izdaje e-recepta
        /// </summary>
        /// <param name="drzava">koda države v kateri želimo opraviti iskanje (SI, AT, ...)</param>
        /// <param name="izdajaPinPodatki">PIN podatki izdaje e-recepta, ki smo ga dobili v predhodnem koraku. PIN ni obvezen, če je izdaja v Slovenijo.</param>
        /// <param name="izdajaZdravila">podatek o izdaji zdravila</param>
        internal OddajIzdajoZdravilaOdgovor DoOddajIzdajoZdravila(S91SiNCPCountry drzava, SiNCPDispensationPin izdajaPinPodatki, SiNCPDispensation izdajaZdravila)
        {
            // The PIN is the one obtained in the earlier step, per the parameter docs, and it may
            // be null for Slovenia.
            return OperationsFactory.GetOperationsProxy(varnostnaShema, sincpServiceAdapter, queryServiceAdapter).SincpSubmitEDispensation(drzava, izdajaPinPodatki, izdajaZdravila);
        }

        /// <summary>
        /// operacija razveljavitve izdaje e-recepta
        /// </summary>
        /// <param name="drzava">koda države v kateri želimo opraviti iskanje (SI, AT, ...)</param>
        /// <param name="izdajaPinPodatki">PIN podatki izdaje e-recepta, ki smo ga dobili v predhodnem koraku. PIN ni obvezen, če je izdaja v Slovenijo.</param>
        /// <param name="razveljavitevIzdajeZdravila">podatki o razveljevitvi izdaje e-recepta</param>
        internal RazveljaviIzdajoZdravilaOdgovor DoRazveljaviIzdajoZdravila(S91SiNCPCountry drzava, SiNCPDispensationPin izdajaPinPodatki, SiNCPDispensationDiscard razveljavitevIzdajeZdravila)
        {
            // The discard follows the same PIN rule as submitting a dispensation.
            return OperationsFactory.GetOperationsProxy(varnostnaShema, sincpServiceAdapter, queryServiceAdapter).SincpDiscardEDispensation(drzava, izdajaPinPodatki, razveljavitevIzdajeZdravila);
        }

        /// <summary>
        /// PIN podatki se v dnevnik ne zapišejo.
        /// </summary>
        private static object SkrijPin(object pin)
        {
            // The PIN is never written to the log. Null and blank strings are returned unchanged,
            // so the log still shows that no PIN was given. Any other value becomes "***", whether
            // it is the PIN XML string or a SiNCPDispensationPin object. For example,
            // "<pin>1234</pin>" is logged as "***", while "   " is logged as "   ".
            var niz = pin as string;
            // The as-cast gives null for anything that is not a string, so a PIN object skips the
            // blank test and is always masked, even if its fields are empty.
            if (pin == null || (niz != null && niz.Trim().Length == 0))
                return pin;
            return "***";
        }
    }
}
