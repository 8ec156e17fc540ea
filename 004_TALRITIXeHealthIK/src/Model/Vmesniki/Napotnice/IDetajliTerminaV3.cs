namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    #region using

    using TALRITIX.eHealth.IK.Model.Enum;
    using TALRITIX.eHealth.IK.Model.EHealthBase;
    using TALRITIX.eHealth.IK.Model.Napotnice;

    #endregion

    /// <summary>
    /// Predstavlja vmesnik za izpis detajla termina pri klicu storitve VrniDetajlZasedenTermin
    /// </summary>
    public interface IDetajliTerminaV3 : IRazveljavljenTerminV3, IRezerviranTerminV3, IProstiTerminV3
    {
        /// <summary>
        /// Podatki o zdravstveni ustanovi (OE zavoda), ki nudi storitve.
        /// </summary>
        Institucija Institucija { get; set; }

        /// <summary>
        /// Informacije o pisarni.
        /// </summary>
        Pisarna Pisarna { get; set; }

        /// <summary>
        /// Šifra storitve
        /// </summary>
        string SifraStoritve { get; set; }

        /// <summary>
        /// Naziv storitve
        /// </summary>
        string NazivStoritve { get; set; }

        /// <summary>
        /// Nujnost obravnave
        /// </summary>
        S22StopnjaNujnosti Nujnost { get; set; }

        /// <summary>
        /// Začetek bloka
        /// </summary>
        NullableDateTime DatumBlokTermina { get; set; }

        /// <summary>
        /// Velikost bloka v minutah
        /// </summary>
        string VelikostBloka { get; set; }

        /// <summary>
        /// Regija
        /// </summary>
        S34Regija Regija { get; set; }

        /// <summary>
        /// Dodatne informacije
        /// </summary>
        string Opombe { get; set; }

        /// <summary>
        /// Identifikator blokavnosti v HOS. Opcijsko je tudi možno nastaviti identifikator, ki bo kasneje v rezervaciji izvajalcu napotitve omogočil identifikacijo termina.
        /// </summary>
        string HosId { get; set; }

        /// <summary>
        /// Opis termina, če bi obstajal.
        /// </summary>
        string Opis { get; set; }

        /// <summary>
        /// Informacija o statusu termina.
        /// </summary>
        S23StatusTermina Status { get; set; }

        /// <summary>
        /// Id rezerviranega termina, če se status nanaša na rezervirani termin.
        /// </summary>
        string TerminId { get; set; }

        /// <summary>
        /// Pacient, če gre za rezervirani termin.
        /// </summary>
        Pacient Pacient { get; set; }

        /// <summary>
        /// Id napotnice, če se nanaša na rezervirani termin.
        /// </summary>
        string NapotnicaId { get; set; }

        /// <summary>
        /// Diagnoza v napotnici, če se nanaša na rezervirani termin. 
        /// Za nazaj kompatibilnost ta podatek ostane tudi tukaj, čeprav je v bistvu vsak pripet v napotnici.
        /// </summary>
        string NapotnicaDiagnoza { get; set; }

        /// <summary>
        /// Ali gre za pregled na katerega pacient nima izdane napotnice, v primeru da pacient nima napotnice, če se nanaša na rezervirani termin.
        /// </summary>
        bool KontrolniPregled { get; set; }

        /// <summary>
        /// Ali je obisk pacienta na terminu pri zdravniku zahtevan, v primeru da pacient nima napotnice, če se nanaša na rezervirani termin.
        /// </summary>
        bool ZahtevanZdravnik { get; set; }

        /// <summary>
        /// Ali je pacient pri rezervaciji seznanjen z drugimi termini v primeru, ko ima pacient napotnico, če se nanaša na rezervirani termin
        /// </summary>
        bool SeznanjenZDrugimiTermini { get; set; }

        /// <summary>
        /// Ali je termin rezerviran po preteku zakonsko določenega roka.
        /// </summary>
        NullableBoolean TerminPoPotekuZakonskihRokov { get; set; }

        /// <summary>
        /// Zahteva pacienta glede termina.
        /// </summary>
        S38ZeljePacienta ZahtevaPacienta { get; set; }

        /// <summary>
        /// Medicinski razlog za določeno uro.
        /// </summary>
        S39MedicinskoPogojeno MedicinskoPogojeno { get; set; }

        /// <summary>
        /// Obvestilo v zvezi s pisarno. 
        /// </summary>
        string PisarnaOpombe { get; set; }

        /// <summary>
        /// Lokacija v lečilnici, ki opisuje kje se pacient lahko znajde
        /// </summary>
        string LokacijaOpis { get; set; }

        /// <summary>
        /// Status termina
        /// </summary>
        S46RezerviranTerminStatus StatusTermina { get; set; }

        #region Bpi16

        /// <summary>
        /// Spopisek zdravstvenih dejavnostih
        /// </summary>
        ZdravstvenaDejavnost[] ZdravstveneDejavnosti { get; set; }

        /// <summary>
        /// Identifikacija napotene osebe (IHE identifikator). Prazen če niso podatki znani.
        /// </summary>
        string ZahtevanZdravnikIdBpi { get; set; }

        /// <summary>
        /// Identifikacija razveljavljalca termina (IHE idenitifikator). Prazno če so številka ali podatki niso znani.
        /// </summary>
        string RazveljaviteljBpi { get; set; }

        /// <summary>
        /// Identifikacija zdravstvene ustanove, ki je zahtevala razveljavitev termina (IHE idenitifikator). Prazno če so številka ali podatki niso znani.
        /// </summary>
        string RazveljaviteljInstitucijaBpi { get; set; }

        /// <summary>
        /// Identifikacija specifične enote v RAZVELJAVLLJALEC_INSTITUCIJA, ki je zahtevala razveljavitev termina (IHE idenitifikator). Prazno če so številka ali podatki niso znani.
        /// </summary>
        string RazveljaviteljInstitucijaSpecificenBpi { get; set; }

        /// <summary>
        /// Razlog razveljavitve termina (SIFRA)
        /// </summary>
        S37RazlogRazveljavitveNarocila RazlogRazveljavitveSifra { get; set; }

        /// <summary>
        /// Razlog razveljavitve narocila (OPIS)
        /// </summary>
        string RazlogRazveljavitve { get; set; }

        /// <summary>
        /// Datum razveljavitve
        /// </summary>
        NullableDateTime DatumRazveljavitve { get; set; }

        /// <summary>
        /// Datum iz TERMIN_FREE_SEARCH
        /// </summary>
        NullableDateTime Datum { get; set; }

        /// <summary>
        /// Identifikacijska številka prvotne napotnice
        /// </summary>
        string NapotnicaStarId { get; set; }

        /// <summary>
        /// Vrnemo podatek storitve 'Ne'
        /// </summary>
        NullableBoolean StoritevNr { get; set; }

        /// <summary>
        /// Datum dejanske izvedbe storitve (iz NAROCILO)
        /// </summary>
        NullableDateTime DatumIzvedbe { get; set; }

        /// <summary>
        /// Tip napotnice, nedefiniran za termine, arhivirane pred letom 2019
        /// </summary>
        S51NapotniDokumentTip NapotniDokumentTip { get; set; }

        /// <summary>
        /// Razlog za spremembo stopnje nujnosti
        /// </summary>
        string RazlogZaSprememboStopnjeNujnosti { get; set; }
        #endregion
    }
}
