using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.EHealthBase;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    /// <summary>
    /// Spremenjen termin
    /// </summary>
    public interface ISpremenjenTerminV3: IRezerviranTerminV3, IProstiTerminV3
    {
        /// <summary>
        /// Identifikacijska oznaka in Naziv institucije izvajanja termina
        /// </summary>
        Institucija Institucija
        { get; set; }

        /// <summary>
        /// Identifikacijska oznaka in Naziv pisarne izvajanja termina
        /// </summary>
        Model.Napotnice.Pisarna Pisarna
        { get; set; }

        /// <summary>
        /// Šifra storitve, ki se bo izvajala na določenem terminu
        /// </summary>
        string SifraStoritve
        { get; set; }

        /// <summary>
        /// Naziv storitve, ki se bo izvajala na določenem terminu
        /// </summary>
        string NazivStoritve
        { get; set; }

        /// <summary>
        /// Stopnja nujnosti napotnice. 
        /// </summary>
        S22StopnjaNujnosti Nujnost
        { get; set; }

        /// <summary>
        /// Datum termina, ki ga je določil HOS ali bolnišnica
        /// </summary>
        System.DateTime Datum
        { get; set; }

        /// <summary>
        /// Ustreznejši termin v okviru bloka za primerjavo pri nj36
        /// </summary>
        NullableDateTime DatumBlokTermina
        { get; set; }

        /// <summary>
        /// Velikost blok termina v minutah (če je prost pa blokiran
        /// </summary>
        string VelikostBloka
        { get; set; }

        /// <summary>
        /// Regija RTO
        /// </summary>
        S34Regija Regija
        { get; set; }

        /// <summary>
        /// Pregled se lahko Preklice ali prestavi zaradi
        /// </summary>
        string Opombe
        { get; set; }

        /// <summary>
        /// Identifikacijska oznaka v HOS
        /// </summary>
        string HosId
        { get; set; }

        /// <summary>
        /// Opis pregleda ali specifičnost
        /// </summary>
        string Opis
        { get; set; }

        /// <summary>
        /// Šifra - Status termina
        /// </summary>
        S23StatusTermina Status
        { get; set; }

        /// <summary>
        /// Identifikacijska oznaka termina
        /// </summary>
        string TerminId
        { get; set; }

        /// <summary>
        /// Pacient
        /// </summary>
        Pacient Pacient
        { get; set; }

        /// <summary>
        /// Identifikacijska oznaka napotnice
        /// </summary>
        string NapotnicaId
        { get; set; }

        /// <summary>
        /// Diagnoza v napotnici
        /// </summary>
        string NapotnicaDiagnoza
        { get; set; }

        /// <summary>
        /// Ali je bil termin izdan po poteku zakonskih rokov
        /// </summary>
        NullableBoolean TerminPoPotekuZakonskihRokov
        { get; set; }

        /// <summary>
        /// Šifra - Želja pacienta
        /// </summary>
        S38ZeljePacienta ZahtevaPacienta
        { get; set; }

        /// <summary>
        /// Šifra - medicinsko pogojeno
        /// </summary>
        S39MedicinskoPogojeno MedicinskoPogojeno
        { get; set; }

        /// <summary>
        /// Opombe na termin za posamezno pisarno
        /// </summary>
        string PisarnaOpombe
        { get; set; }

        /// <summary>
        /// Lokacija pregleda za posamezno pisarno
        /// </summary>
        string LokacijaOpis
        { get; set; }

        /// <summary>
        /// BPI zahtevani zdravnik za termin
        /// </summary>
        string ZahtevanZdravnikIdBpi
        { get; set; }

        /// <summary>
        /// Identifikacijska oznaka zdravstvenega tima
        /// </summary>
        string ZdravstveniTimId
        { get; set; }

        /// <summary>
        /// Datum novega termina
        /// </summary>
        NullableDateTime DatumNov
        { get; set; }

        /// <summary>
        /// Identifikacijska oznaka nove napotnice
        /// </summary>
        string NapotnicaNovId
        { get; set; }

        /// <summary>
        /// Je vezano na Kontrolni pregled
        /// </summary>
        NullableBoolean KontrolniPregled
        { get; set; }

        /// <summary>
        /// Pacient je zahteval določenega zdravnika
        /// </summary>
        NullableBoolean ZahtevanZdravnik
        { get; set; }

        /// <summary>
        /// Pacient je bil seznanjen z drugimi termini
        /// </summary>
        NullableBoolean SeznanjenZDrugimiTermini
        { get; set; }

        /// <summary>
        /// Razlog za prenaročanje
        /// </summary>
        S48RazlogZaPrenarocanje RazlogZaPrenarocanje
        { get; set; }

        /// <summary>
        /// Koeficient za prenaročanje
        /// </summary>
        NullableDecimal KoeficientZaPrenarocanje
        { get; set; }
        /// <summary>
        /// Free-text reason for a change of urgency, with the same name and type as in
        /// IPovzetekNapotniceV3. This interface redeclares most members of IRezerviranTerminV3.
        /// Where the type matches, one public property in an implementing class satisfies both
        /// declarations. KontrolniPregled, ZahtevanZdravnik and SeznanjenZDrugimiTermini are
        /// redeclared as NullableBoolean over the inherited bool, so they hide the base members. An
        /// implementing class must provide both versions, at least one of them as an explicit
        /// interface implementation. Code that reads the object through an IRezerviranTerminV3
        /// reference gets the bool values, not the nullable ones, so keep the two in step when a
        /// changed slot is also handled as a reserved slot. DatumNov, NapotnicaNovId,
        /// RazlogZaPrenarocanje and KoeficientZaPrenarocanje exist only on this interface.
        /// </summary>
        string RazlogZaSprememboStopnjeNujnosti { get; set; }
    }
}
