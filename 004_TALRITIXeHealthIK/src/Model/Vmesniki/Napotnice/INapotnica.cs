namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    #region using

    using TALRITIX.eHealth.IK.Model.Enum;
    using TALRITIX.eHealth.IK.Model.EHealthBase;
    using TALRITIX.eHealth.IK.Model.Napotnice;
    using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;
    using System;

    #endregion

    /// <summary>
    /// Predstavlja vmesnik za napotnico v dokumentu NIJ-ZZV-779.
    /// </summary>
    public interface INapotnica : IEHealthDocumentBase
    {
        /// <summary>
        /// Dočasno se doda spremenljivka TipDokumenta, ki pohada na enak vmesnik 
        /// </summary>
        S01TipDokumenta TipDokumenta { get; }

        /// <summary>
        /// Identifikacijska številka napotnice.
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// DatumDokumenta - datum, uporabljen za enolično identifikacijo IH poziva. Zahteva se v HL7 sporočilu, v dokumentu pa je to datum dokumenta.
        /// </summary>
        DateTime DatumDokumenta { get; set; }

        /// <summary>
        /// Tip napotnice
        /// </summary>
        S51NapotniDokumentTip NapotniDokumentTip { get; }

        /// <summary>
        /// Enolična identifikacija dokumenta - izdelana na izdajatelju
        /// </summary>
        IHIdentifikacija IHEnolicnaIdentifikacija { get; }

        /// <summary>
        /// Posredovana identifikacija dokumenta - izdelana pri posredovanju v ELGA
        /// </summary>
        string InternaIdentifikacija { get; set; }

        /// <summary>
        /// Podatki o napotovalcu
        /// </summary>
        Napotovalec Napotovalec { get; set; }

        /// <summary>
        /// Podatki o napotitvenem zavodu
        /// </summary>
        Izvajalec Izvajalec { get; set; }

        /// <summary>
        /// Podatki o pacientu
        /// </summary>
        Pacient Pacient { get; set; }

        /// <summary>
        /// Predohodna enolična idnetifikacija (ob ponudbi)
        /// </summary>
        string PrejsnjaEnolicnaIdentifikacija { get; set; }

        /// <summary>
        /// Status napotnice - Aktivna, Preklicana, Ponujena
        /// </summary>
        S26StatusNapotnice Status { get; set; }

        /// <summary>
        /// Uporabljen medij pri prenosu dokumenta
        /// </summary>
        S27Medij Medij { get; set; }

        /// <summary>
        /// Datum in čas hospitalizacije
        /// </summary>
        NullableDateTime DatumHospitalizacije { get; set; }

        /// <summary>
        /// Datum in čas nastanka poškodbe
        /// </summary>
        NullableDateTime DatumNastanka { get; set; }

        /// <summary>
        /// Šifra storitve
        /// </summary>
        string SifraStoritve { get; set; }

        /// <summary>
        /// Stran storitve - levo, desno, obe 
        /// </summary>
        S28StranStoritve StranStoritve { get; set; }

        /// <summary>
        /// Obseg zahteve za preiskave
        /// </summary>
        bool ObsegPreiskava { get; set; }

        /// <summary>
        /// Obseg zahteve za obravnave
        /// </summary>
        bool ObsegObravnava { get; set; }

        /// <summary>
        /// Obseg zahteve za specialista
        /// </summary>
        bool ObsegSpecialist { get; set; }

        /// <summary>
        /// Razlog obravnave
        /// </summary>
        S14RazlogObravnave RazlogObravnave { get; set; }

        /// <summary>
        /// Stopnja nujnosti
        /// </summary>
        S22StopnjaNujnosti Nujnost { get; set; }

        /// <summary>
        /// Ali se v primeru izpolnjevanja vsebinskih pogojev daje prednost nosečnici pri napotitvi do storitev ob upoštevanju doseženega zadostnega obsega storitev nosečnicam v preteklosti - po Priporočilih o ravnanju ob obisku v zdravstvenem zavodu.
        /// </summary>
        Opcija PrednostNosecnost { get; set; }

        /// <summary>
        /// Ali se v primeru izpolnjevanja vsebinskih pogojev daje prednost dojenju pri napotitvi do storitev ob upoštevanju doseženega zadostnega obsega storitev dojenja v preteklosti - po Priporočilih o ravnanju ob obisku v zdravstvenem zavodu.
        /// </summary>
        Opcija PrednostDojenje { get; set; }

        /// <summary>
        /// Ali se v primeru izpolnjevanja vsebinskih pogojev daje prednost zdravstvenim storitvam preventive pri napotitvi do storitev ob upoštevanju zakonsko določenega obsega preventivnih storitev otrok in mladine. 
        /// </summary>
        Opcija PrednostPreventiva { get; set; }

        /// <summary>
        /// Ali se v primeru izpolnjevanja vsebinskih pogojev daje prednost zdravstvenim storitvam za pacienta v nezmožnosti.
        /// </summary>
        Opcija PrednostNezmoznost { get; set; }

        /// <summary>
        /// Tip veljavnosti
        /// </summary>
        S31VeljavnostNapotnice TipVeljavnosti { get; set; }

        /// <summary>
        /// Do kdaj velja napotnica
        /// </summary>
        string Veljavnost { get; set; }

        /// <summary>
        /// Eksplicitno zahtevan datum termina. Datum, ki ga je pacient izrazil pri specialistu.
        /// </summary>
        NullableDateTime ZahtevaniDatumTermina { get; set; }

        /// <summary>
        /// Dogovorjen termin na napotnici.
        /// </summary>
        NullableDateTime DatumTermina { get; set; }

        /// <summary>
        /// Kontakt napotnice
        /// </summary>
        Kontakt Kontakt { get; set; }

        /// <summary>
        /// Šifra zavarovalca, ki mu gre pri poškodbi breme zdravljenja.
        /// </summary>
        string PoskodbaSifraZavarovalca { get; set; }

        /// <summary>
        /// Datum in čas poškodbe
        /// </summary>
        NullableDateTime DatumPoskodbe { get; set; }

        /// <summary>
        /// Razlog napotitve - opis
        /// </summary>
        string RazlogNapotitve { get; set; }

        /// <summary>
        /// Razlog napotitve - šifra
        /// </summary>
        string SifraRazlogaNapotitve { get; set; }

        /// <summary>
        /// PZ zavarovalnica
        /// </summary>
        Kartoteka Kartoteka { get; set; }

        /// <summary>
        /// Razlog razveljavitve
        /// </summary>
        S36RazlogRazveljavitveNapotnice RazlogRazveljavitveSifra { get; set; }

        /// <summary>
        /// Razlog razveljavitve
        /// </summary>
        string RazlogRazveljavitve { get; set; }

    }
}
