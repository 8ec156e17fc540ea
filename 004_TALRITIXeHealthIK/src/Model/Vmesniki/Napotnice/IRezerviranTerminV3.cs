using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.EHealthBase;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    /// <summary>
    /// Reserved slot in the V3 form, built on IProstiTerminV3. It has no DatumDolocen flag. Datum
    /// is a plain DateTime, and the block-related date is a separate nullable DatumBlokTermina.
    /// VelikostBloka is a string although its comment gives a size in minutes, so callers parse it
    /// and must handle an empty or non-numeric value. Status takes S23 slot status codes and
    /// StatusTermina takes S46 codes for the slot book. They are separate fields and neither is set
    /// from the other. KontrolniPregled, ZahtevanZdravnik and SeznanjenZDrugimiTermini are plain
    /// bool here, so false and not given look the same; ISpremenjenTerminV3 redeclares them as
    /// NullableBoolean. ZahtevanZdravnik only marks that a doctor was requested, while
    /// ZahtevanZdravnikIdBpi carries that doctor's BPI.
    /// </summary>
    public interface IRezerviranTerminV3 : IProstiTerminV3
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
        /// Identifikacijska oznaka v interni bazi zdravstvenega zavoda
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
        /// Je vezano na Kontrolni pregled
        /// </summary>
        bool KontrolniPregled
        { get; set; }

        /// <summary>
        /// Pacient je zahteval določenega zdravnika
        /// </summary>
        bool ZahtevanZdravnik
        { get; set; }

        /// <summary>
        /// Pacient je bil seznanjen z drugimi termini
        /// </summary>
        bool SeznanjenZDrugimiTermini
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
        /// Datum in cas zaradi katerega je bil zavrnjen predlog termina (pri HOS-320) ali resan konflikt (po HOS-322)
        /// </summary>
        NullableDateTime ZahtevanDatum
        { get; set; }

        /// <summary>
        /// Status termina za knjigo termina v primeru Rezerviranega termina
        /// </summary>
        S46RezerviranTerminStatus StatusTermina
        { get; set; }

        /// <summary>
        /// Zdravstvene dejavnosti terminov
        /// </summary>
        ZdravstvenaDejavnost[] ZdravstveneDejavnosti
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
    }
}
