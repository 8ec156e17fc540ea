using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using System;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    /// <summary>
    /// Povzetek napotnice
    /// </summary>
    public interface IPovzetekNapotniceV3
    {
        /// <summary>
        /// Identifikacijska oznaka napotnice
        /// </summary>
        string Id
        { get; set; }

        /// <summary>
        /// Identifikacijska oznaka prejšnje napotnice
        /// </summary>
        string PrejsnjiId
        { get; set; }

        /// <summary>
        /// Identifikacijska oznaka pacienta
        /// </summary>
        string PacientId
        { get; set; }

        /// <summary>
        /// Identifikacijska oznaka ZZZS zavarovanja pacienta. 
        /// Ne sme vsebovati presledkov.
        /// </summary>
        string PacientZzzsId
        { get; set; }

        /// <summary>
        /// Identifikacijska oznaka BPI izdajatelja napotnice
        /// </summary>
        string ZdravnikId
        { get; set; }

        /// <summary>
        /// Ime izdajatelja napotnice
        /// </summary>
        string ZdravnikIme
        { get; set; }

        /// <summary>
        /// Priimek izdajatelja napotnice
        /// </summary>
        string ZdravnikPriimek
        { get; set; }

        /// <summary>
        /// Datum nastanka napotnice
        /// </summary>
        DateTime DatumNastanka
        { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        S26StatusNapotnice Status
        { get; set; }

        /// <summary>
        /// Šifra diagnoze glede na šifrant S04, v sposlošnem prostem tekstovnem formatu
        /// </summary>
        string Diagnoza
        { get; set; }

        /// <summary>
        /// Vrsta zdravstvene storitve
        /// </summary>
        string Vzs
        { get; set; }

        /// <summary>
        /// Identifikacijska oznaka BPI organizacije izvajanja zadnjega sprejema
        /// </summary>
        string UstanovaZadnjegaSprejemaBpi
        { get; set; }

        /// <summary>
        /// Specifikacija BI organizacije, kjer je bil zadnji sprejem
        /// </summary>
        string UstanovaZadnjegaSprejemaSpecificenBpi
        { get; set; }

        /// <summary>
        /// Organizacija izvajanja zadnjega sprejema
        /// </summary>
        string UstanovaZadnjegaSprejema
        { get; set; }

        /// <summary>
        /// Datum naslednjega kontrolnega specialističnega pregleda
        /// </summary>
        NullableDateTime DatumNaslKontrolnegaPregleda
        { get; set; }

        /// <summary>
        /// Datum veljavnosti napotnice od
        /// </summary>
        NullableDateTime DatumVeljavnostiOd
        { get; set; }

        /// <summary>
        /// Datum veljavnosti napotnice do
        /// </summary>
        NullableDateTime DatumVeljavnostiDo
        { get; set; }

        /// <summary>
        /// Stopnja nujnosti napotnice.
        /// </summary>
        S22StopnjaNujnosti Nujnost
        { get; set; }

        /// <summary>
        /// Šifra razloga preklica napotnice po šifrantu S36
        /// </summary>
        S36RazlogRazveljavitveNapotnice RazlogPreklica
        { get; set; }

        /// <summary>
        /// Opomba preklica napotnice
        /// </summary>
        string OpombaPreklica
        { get; set; }

        /// <summary>
        /// Identifikator BPI zdravstvenega delavca, ki je preklical napotnico
        /// </summary>
        string PreklicalBpi
        { get; set; }

        /// <summary>
        /// Preklic napotnice datum
        /// </summary>
        NullableDateTime DatumPreklica
        { get; set; }

        /// <summary>
        /// Je ali ni potreben kontrolni pregled
        /// </summary>
        NullableBoolean BrezKontrolnegaPregleda
        { get; set; }

        /// <summary>
        /// Identifikacijska oznaka BPI organizacije izvajanja zadnjega termina
        /// </summary>
        string UstanovaZadnjegaTerminaBpi
        { get; set; }

        /// <summary>
        /// Specifikacija BI organizacije, kjer je bil zadnji termin
        /// </summary>
        string UstanovaZadnjegaTerminaSpecificenBpi
        { get; set; }

        /// <summary>
        /// Organizacija izvajanja zadnjega termina
        /// </summary>
        string UstanovaZadnjegaTermina
        { get; set; }

        /// <summary>
        /// Ali je naročanje dovoljeno pacientu
        /// </summary>
        NullableBoolean NarocanjeDovoljenoPacient
        { get; set; }

        /// <summary>
        /// Ali je naročanje dovoljeno ustanovi
        /// </summary>
        NullableBoolean NarocanjeDovoljenoUstanova
        { get; set; }

        /// <summary>
        /// Rok za naročanje s strani pacienta
        /// </summary>
        NullableDateTime RokZaNarocanjePacient
        { get; set; }

        /// <summary>
        /// Rok za naročanje s strani ustanove
        /// </summary>
        NullableDateTime RokZaNarocanjeUstanova
        { get; set; }

        /// <summary>
        /// Tip napotnega dokumenta
        /// </summary>
        S51NapotniDokumentTip NapotniDokumentTip
        { get; set; }

        /// <summary>
        /// Razlog za spremembo stopnje nujnosti
        /// </summary>
        string RazlogZaSprememboStopnjeNujnosti
        { get; set; }

    }
}
