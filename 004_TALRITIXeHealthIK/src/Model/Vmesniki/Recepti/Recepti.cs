/*
 * Declares five interfaces made only of get/set properties, so they carry data and define no
 * behaviour; any logic sits in the classes that implement them. The filter and both result
 * contracts declare the same four Id* string keys and the ZdravnikIdBPI and FarmacevtIdBPI strings
 * with matching types, so a value read from a result fits straight into a filter.
 * IReceptRezultatIskanja2 inherits IReceptRezultatIskanja, restates every one of its members and
 * adds five more. Enum members come from TALRITIX.eHealth.IK.Model.Enum, and nested value types
 * come from the Recepti.Zdravila and EHealthBase namespaces.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.Recepti {

    /// <summary>
    /// Every member is read/write, so a caller builds the criteria by setting properties one at a
    /// time; the contract supplies no defaults, so how an empty string or an unset date is treated
    /// is left to whoever consumes the filter.
    /// </summary>
    public interface IReceptIskalniFilter {
        string PacientZZZSId { get; set; }
        string PacientEMSO { get; set; }
        string IdPaketaReceptov { get; set; }
        string IdPredpisaZdravila { get; set; }
        string IdIzdajeZdravila { get; set; }
        string IdIzdanegaZdravila { get; set; }
        /// <summary>
        /// This is an array here but a single value in the result contracts, so one filter can hold
        /// several statuses while each result row reports exactly one; as far as the type goes,
        /// null and an empty array are both valid.
        /// </summary>
        TALRITIX.eHealth.IK.Model.Enum.S07StatusRecepta[] StatusPredpisaZdravila { get; set; }
        /// <summary>
        /// DatumPredpisaOd and DatumPredpisaDo are non-nullable DateTime structs, so a missing
        /// bound cannot be expressed as null, and nothing in the type requires Od to come before
        /// Do.
        /// </summary>
        System.DateTime DatumPredpisaOd { get; set; }
        System.DateTime DatumPredpisaDo { get; set; }
        string ZdravnikIdBPI { get; set; }
        string FarmacevtIdBPI { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S13TipTerapije TipTerapije { get; set; }
        bool VrniSamoPredpise { get; set; }
    }

    /// <summary>
    /// This is a flat row of identifiers, enum classifications, counters and free text; nothing in
    /// the contract links the counters, so consistency between values such as
    /// SteviloPredpisanihPonovitev, SteviloPreostalihPonovitev and SteviloPreostalihIzdaj is not
    /// enforced here.
    /// </summary>
    public interface IReceptRezultatIskanja {
        string IdPaketaReceptov { get; set; }
        string IdPredpisaZdravila { get; set; }
        string IdIzdajeZdravila { get; set; }
        string IdIzdanegaZdravila { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S07StatusRecepta StatusPredpisaZdravila { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S02VrstaListine VrstaListine { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S03TipRecepta TipRecepta { get; set; }
        string NacionalnaSifraZdravila { get; set; }
        string KratkoPoimenovanjeZdravila { get; set; }
        int SteviloPredpisanihPonovitev { get; set; }
        int SteviloPreostalihPonovitev { get; set; }
        int SteviloPreostalihIzdaj { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S05TipKolicineZdravila TipKolicineZdravila { get; set; }
        /// <summary>
        /// The unit counts are strings while PredpisanaKolicinaZdravila is decimal, so any
        /// arithmetic across them means parsing the strings first.
        /// </summary>
        string PredpisanoSteviloOsnovnihEnot { get; set; }
        string IzdanoSteviloOsnovnihEnot { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S12NacinIzdajeZdravila NacinIzdajeZdravila { get; set; }
        /// <summary>
        /// DatumIzdaje and DatumPredpisa are plain DateTime values, unlike
        /// PredvidenDatumNaslednjeIzdaje and IzdajaVTujini further down, which use the EHealthBase
        /// NullableDateTime and NullableBoolean types instead of System types.
        /// </summary>
        System.DateTime DatumIzdaje { get; set; }
        System.DateTime DatumPredpisa { get; set; }
        bool ZamenjavaPredpisanegaZdravila { get; set; }
        string NacionalnaSifraPredpisanegaZdravila { get; set; }
        string KratkoPoimenovanjePredpisanegaZdravila { get; set; }
        string ObvestiloZdravniku { get; set; }
        string ZdravnikIdBPI { get; set; }
        string ZdravnikNaziv { get; set; }
        string ZdravnikTelefon { get; set; }
        string FarmacevtIdBPI { get; set; }
        string FarmacevtNaziv { get; set; }
        string InstitucijaPredpisaIdBPI { get; set; }
        string InstitucijaPredpisaNaziv { get; set; }
        string InstitucijaIzdajeIdBPI { get; set; }
        string InstitucijaIzdajeNaziv { get; set; }
        System.DateTime DatumVeljavnosti { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S13TipTerapije TipTerapije { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S00NacinDoplacila NacinDoplacila { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S14RazlogObravnave RazlogObravnave { get; set; }
        bool Nujno { get; set; }
        bool NujnoZdravljenje { get; set; }
        bool NeZamenjuj { get; set; }
        bool VRokeZdravniku { get; set; }
        string NavodiloFarmacevtu { get; set; }
        string NavodiloPacientu { get; set; }
        string PredpisanaEnotaMere { get; set; }
        decimal PredpisanaKolicinaZdravila { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S15TipPredpisa TipPredpisa { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.TipKonzultacije TipKonzultacije { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.TipSistemskegaSporocila TipSistemskegaSporocila { get; set; }
        bool IzdanoBrezPredpisa { get; set; }
        /// <summary>
        /// Frekvenca is a string here, while ISiNCPDispensedMedicine declares an int Frekvenca, so
        /// copying a value between the two contracts needs a conversion.
        /// </summary>
        string Frekvenca { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.TipFrekvence TipFrekvence { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.JemanjeGledeNaHrano JemanjeGledeNaHrano { get; set; }
        string PacientId { get; set; }
        string IzbranaLekarna { get; set; }
        System.DateTime DatumZadnjeIzdaje { get; set; }
        string IdPapirnategaRecepta { get; set; }
        int SteviloZdruzenihIzdaj { get; set; }
        TALRITIX.eHealth.IK.Model.EHealthBase.NullableDateTime PredvidenDatumNaslednjeIzdaje { get; set; }
        TALRITIX.eHealth.IK.Model.EHealthBase.NullableBoolean IzdajaVTujini { get; set; }
        string IzdajaVTujiniId { get; set; }
        string IzdajaVTujiniSifraDrzave { get; set; }
    }

    /// <summary>
    /// Each restated member has the same name and type as its base member, so it hides the
    /// inherited one rather than replacing it. A class with one public property of that name
    /// satisfies both declarations implicitly. An explicit implementation must supply
    /// IReceptRezultatIskanja.X and IReceptRezultatIskanja2.X separately, and calls through the two
    /// interface types then reach different members.
    /// </summary>
    public interface IReceptRezultatIskanja2 : IReceptRezultatIskanja {
        string IdPaketaReceptov { get; set; }
        string IdPredpisaZdravila { get; set; }
        string IdIzdajeZdravila { get; set; }
        string IdIzdanegaZdravila { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S07StatusRecepta StatusPredpisaZdravila { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S02VrstaListine VrstaListine { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S03TipRecepta TipRecepta { get; set; }
        string NacionalnaSifraZdravila { get; set; }
        string KratkoPoimenovanjeZdravila { get; set; }
        int SteviloPredpisanihPonovitev { get; set; }
        int SteviloPreostalihPonovitev { get; set; }
        int SteviloPreostalihIzdaj { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S05TipKolicineZdravila TipKolicineZdravila { get; set; }
        string PredpisanoSteviloOsnovnihEnot { get; set; }
        string IzdanoSteviloOsnovnihEnot { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S12NacinIzdajeZdravila NacinIzdajeZdravila { get; set; }
        System.DateTime DatumIzdaje { get; set; }
        System.DateTime DatumPredpisa { get; set; }
        bool ZamenjavaPredpisanegaZdravila { get; set; }
        string NacionalnaSifraPredpisanegaZdravila { get; set; }
        string KratkoPoimenovanjePredpisanegaZdravila { get; set; }
        string ObvestiloZdravniku { get; set; }
        string ZdravnikIdBPI { get; set; }
        string ZdravnikNaziv { get; set; }
        string ZdravnikTelefon { get; set; }
        string FarmacevtIdBPI { get; set; }
        string FarmacevtNaziv { get; set; }
        string InstitucijaPredpisaIdBPI { get; set; }
        string InstitucijaPredpisaNaziv { get; set; }
        string InstitucijaIzdajeIdBPI { get; set; }
        string InstitucijaIzdajeNaziv { get; set; }
        System.DateTime DatumVeljavnosti { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S13TipTerapije TipTerapije { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S00NacinDoplacila NacinDoplacila { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S14RazlogObravnave RazlogObravnave { get; set; }
        bool Nujno { get; set; }
        bool NujnoZdravljenje { get; set; }
        bool NeZamenjuj { get; set; }
        bool VRokeZdravniku { get; set; }
        string NavodiloFarmacevtu { get; set; }
        string NavodiloPacientu { get; set; }
        string PredpisanaEnotaMere { get; set; }
        decimal PredpisanaKolicinaZdravila { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S15TipPredpisa TipPredpisa { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.TipKonzultacije TipKonzultacije { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.TipSistemskegaSporocila TipSistemskegaSporocila { get; set; }
        bool IzdanoBrezPredpisa { get; set; }
        string Frekvenca { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.TipFrekvence TipFrekvence { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.JemanjeGledeNaHrano JemanjeGledeNaHrano { get; set; }
        string PacientId { get; set; }
        string IzbranaLekarna { get; set; }
        System.DateTime DatumZadnjeIzdaje { get; set; }
        string IdPapirnategaRecepta { get; set; }
        int SteviloZdruzenihIzdaj { get; set; }
        TALRITIX.eHealth.IK.Model.EHealthBase.NullableDateTime PredvidenDatumNaslednjeIzdaje { get; set; }
        TALRITIX.eHealth.IK.Model.EHealthBase.NullableBoolean IzdajaVTujini { get; set; }
        string IzdajaVTujiniId { get; set; }
        string IzdajaVTujiniSifraDrzave { get; set; }
        /// <summary>
        /// Only these five members are new compared with IReceptRezultatIskanja; code holding the
        /// base type cannot reach them without a cast to this interface.
        /// </summary>
        bool DodatnaSkatlicaIzdana { get; set; }
        bool PrekoracitevOdmerka { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S16Placnik Placnik { get; set; }
        string Receptura { get; set; }
        string IzdajaReceptura { get; set; }
    }

    /// <summary>
    /// Five read/write properties: two BPI strings, one DateTime and two free-form strings whose
    /// content and format the contract does not constrain.
    /// </summary>
    public interface IRevizijskaSledRezultatIskanja {
        string IzvajalecBpi { get; set; }
        string InstitucijaBpi { get; set; }
        System.DateTime Datum { get; set; }
        string Operacija { get; set; }
        string Podatki { get; set; }
    }

    /// <summary>
    /// Scalar codes and names sit next to two nested model types, an array of Ucinkovina and a
    /// single MagistralniPripravek; FarmacevtskaOblikaKoda is an int while the other codes,
    /// including NacionalnaSifra and AtcOznaka, are strings.
    /// </summary>
    public interface IZdravilo {
        string NacionalnaSifra { get; set; }
        string PoimenovanjeZdravila { get; set; }
        string KratkoPoimenovanjeZdravila { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.Zdravila.Ucinkovina[] Ucinkovine { get; set; }
        int FarmacevtskaOblikaKoda { get; set; }
        string FarmacevtskaOblikaNaziv { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.Zdravila.MagistralniPripravek MagistralniPripravek { get; set; }
        string AtcOznaka { get; set; }
        string AtcNaziv { get; set; }
        /// <summary>
        /// The five OsnovnaEnotaZaAplikacija* members are independent strings, so the quantity
        /// arrives as text and no type ties it to its unit.
        /// </summary>
        string OsnovnaEnotaZaAplikacijoKolicina { get; set; }
        string OsnovnaEnotaZaAplikacijoEnota { get; set; }
        string OsnovnaEnotaZaAplikacijoOznaka { get; set; }
        string OsnovnaEnotaZaAplikacijoNaziv { get; set; }
        string OsnovnaEnotaZaAplikacijoKratekNaziv { get; set; }
    }
}
