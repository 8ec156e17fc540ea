using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.EHealthBase;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    /// <summary>
    /// Razveljavljen termin
    /// </summary>
    public interface IRazveljavljenTerminV3: IRezerviranTerminV3, IProstiTerminV3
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
        /// Datum, ki ga je določil HOS ali bolnišnica
        /// </summary>
        System.DateTime Datum
        { get; set; }

        /// <summary>
        /// Ustreznejši termin v okviru bloka za primerjavo pri nj36
        /// </summary>
        NullableDateTime DatumBlokTermina
        { get; set; }

        /// <summary>
        /// Velikost blok termina v minutah (če je prost pa blokiran)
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
        /// BPI razveljavitelja naročila
        /// </summary>
        string RazveljaviteljBpi
        { get; set; }

        /// <summary>
        /// BPI institucije razveljavitelja naročila
        /// </summary>
        string RazveljaviteljInstitucijaBpi
        { get; set; }

        /// <summary>
        /// BPI specificne institucije razveljavitelja naročila
        /// </summary>
        string RazveljaviteljInstitucijaSpecificenBpi
        { get; set; }

        /// <summary>
        /// Šifra razloga razveljavitve naročila po šifrantu S37
        /// </summary>
        S37RazlogRazveljavitveNarocila RazlogRazveljavitveSifra
        { get; set; }

        /// <summary>
        /// Razlog razveljavitve (prost tekst)
        /// </summary>
        string RazlogRazveljavitve
        { get; set; }

        /// <summary>
        /// Datum razveljavljen termin
        /// </summary>
        NullableDateTime DatumRazveljavitve
        { get; set; }
    }
}
