using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using System;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    /// <summary>
    /// Povzetek napotnice
    /// </summary>
    public interface IPovzetekNapotnice
    {
        /// <summary>
        /// Identifikacijska oznaka napotnice
        /// </summary>
        string Id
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
        string PacientZZZSId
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
        /// Opcijski element, ki predstavlja identifikacijsko oznako termina
        /// </summary>
        string IdTermina
        { get; set; }

        /// <summary>
        /// Opcijski element, ki predstavlja datum izbranega termina
        /// </summary>
        DateTime DatumTermina
        { get; set; }

        /// <summary>
        /// Opcijski element, ki določa da je datum, izbranega termina, znan
        /// </summary>
        bool DatumTerminaDolocen
        { get; set; }

        /// <summary>
        /// Šifra razloga napotitve po šifrantu S44
        /// </summary>
        string SifraRazlogaNapotitve
        { get; set; }

        /// <summary>
        /// Šifra storitve, po katerih je napotnica veljavna. 
        /// Po šifrantu šifrantu S07, ki izbor omeji na vrsto obravnave Specialistična obravnava (SP)”.
        /// </summary>
        string SifraStoritve
        { get; set; }

        /// <summary>
        /// Identifikacijska oznaka institucije napotitve
        /// </summary>
        string UstanovaID
        { get; set; }

        /// <summary>
        /// Specifikacija organizacijske enote napotitve
        /// </summary>
        string UstanovaSpecificenID
        { get; set; }

        /// <summary>
        /// Datum naslednjega kontrolnega specialističnega pregleda
        /// </summary>
        DateTime DatumNaslKontrolnegaPregleda
        { get; set; }

        /// <summary>
        /// Je ali ni, podan datum naslednjega kontrolnega specialističnega pregleda
        /// </summary>
        bool DatumNaslKontrolnegaPregledaDolocen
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
    }
}
