/*
 * Declares the cross-border calls as eight typed methods, each with its own response type, and
 * eight string twins ending in Xml. Except for Echo and Hello, every call takes an S91SiNCPCountry
 * first. Later steps add patient identification, PIN data for dispensing and, for one document, a
 * document handle.
 */
namespace TALRITIX.eHealth.IK.Vmesniki
{
    using System;

    using Model;
    using Model.EHealthBase;
    using Model.Enum;
    using Model.Recepti;
    using Model.Recepti.Dokumenti;
    using Model.Recepti.SiNCP;

    /// <summary>
    /// COM interface of Recepti_SiNCP (through Recepti.Recepti_SiNCP): cross-border calls.
    /// </summary>
    public interface IRecepti_SiNCP
    {

        /// <summary>
        /// Echo returns an Odgovor here, whereas IRecepti.Echo returns a string.
        /// </summary>
        Odgovor Echo(string ping);

        Odgovor Hello(string name);

        PridobiFilterZaIskanjePacientaOdgovor PridobiFilterZaIskanjePacienta(S91SiNCPCountry drzava);

        IdentifikacijaPacientaOdgovor IdentifikacijaPacienta(S91SiNCPCountry drzava, SiNCPPatient pacient);

        PridobiSeznamReceptovOdgovor PridobiSeznamReceptov(S91SiNCPCountry drzava, SiNCPPatientId pacientIdentifikacija, SiNCPDispensationPin izdajaPinPodatki);

        /// <summary>
        /// Needs the same patient id and PIN as PridobiSeznamReceptov, plus a SiNCPDocumentHandle.
        /// </summary>
        PridobiDokumentZaReceptOdgovor PridobiDokumentZaRecept(S91SiNCPCountry drzava, SiNCPPatientId pacientIdentifikacija, SiNCPDispensationPin izdajaPinPodatki, SiNCPDocumentHandle dokumentIdentifikacija);

        OddajIzdajoZdravilaOdgovor OddajIzdajoZdravila(S91SiNCPCountry drzava, SiNCPDispensationPin izdajaPinPodatki, SiNCPDispensation izdajaZdravila);

        RazveljaviIzdajoZdravilaOdgovor RazveljaviIzdajoZdravila(S91SiNCPCountry drzava, SiNCPDispensationPin izdajaPinPodatki, SiNCPDispensationDiscard razveljavitevIzdajeZdravila);

        string EchoXml(string ping);

        string HelloXml(string name);

        /// <summary>
        /// In the Xml forms the country is passed as an XML string instead of an S91SiNCPCountry
        /// value.
        /// </summary>
        string PridobiFilterZaIskanjePacientaXml(string drzavaXml);

        string IdentifikacijaPacientaXml(string drzavaXml, string pacientXml);

        string PridobiSeznamReceptovXml(string drzavaXml, string pacientIdentifikacijaXml, string izdajaPinPodatkiXml);

        string PridobiDokumentZaReceptXml(string drzavaXml, string pacientIdentifikacijaXml, string izdajaPinPodatkiXml, string dokumentIdentifikacijaXml);

        string OddajIzdajoZdravilaXml(string drzavaXml, string izdajaPinPodatkiXml, string izdajaZdravilaXml);

        string RazveljaviIzdajoZdravilaXml(string drzavaXml, string izdajaPinPodatkiXml, string razveljavitevIzdajeZdravilaXml);
    }
}
