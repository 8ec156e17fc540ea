/*
 * Declares property-only SiNCP contracts: six response contracts extending IOdgovor, two document
 * contracts built on ISiNCPDocument, and the patient, doctor, pharmacist, institution, medicine,
 * handle and search-filter shapes they reference. Each response contract declares its own
 * S11StatusOperacije Status and Sporocilo[] SeznamSporocil pair, then one or two payload members.
 * The SiNCPDocumentHandle type is reused for a document's own handle, the prescription a
 * dispensation points to, the dispensation a discard points to and the handles returned in
 * responses. Several contracts also extend general interfaces such as IPacient, IFarmacevt,
 * IZdravnik and IInstitucija, so an implementing object can be passed wherever those are expected.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP {

    public interface IIdentifikacijaPacientaOdgovor : IOdgovor {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPPatient[] Pacienti { get; set; }
    }

    /// <summary>
    /// The response returns document data as a string next to a SiNCPDocumentHandle;
    /// ISiNCPDispensationDiscard declares the same pair of types as DispensationCdaDocumentData and
    /// DispensationDocumentHandle, and IRazveljaviIzdajoZdravilaOdgovor repeats the pattern.
    /// </summary>
    public interface IOddajIzdajoZdravilaOdgovor : IOdgovor {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        string SincpCdaDocumentData { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPDocumentHandle IzdajaZdravilaIdentifikacija { get; set; }
    }

    public interface IPridobiDokumentZaReceptOdgovor : IOdgovor {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPPrescripton Recept { get; set; }
    }

    public interface IPridobiFilterZaIskanjePacientaOdgovor : IOdgovor {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPPatientSearchFilter IskalniFilter { get; set; }
    }

    public interface IPridobiSeznamReceptovOdgovor : IOdgovor {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPPrescriptionSummary[] SeznamReceptov { get; set; }
    }

    public interface IRazveljaviIzdajoZdravilaOdgovor : IOdgovor {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        string SincpCdaDocumentData { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPDocumentHandle RazveljavitevIzdajeZdravilaIdentifikacija { get; set; }
    }

    /// <summary>
    /// The first five members restate ISiNCPDocument and hide the inherited ones, as with the
    /// result contracts; PrescriptionDocumentHandle refers to another document only through a
    /// handle, not by containing it.
    /// </summary>
    public interface ISiNCPDispensation : ISiNCPDocument {
        TALRITIX.eHealth.IK.Model.Enum.S92SiNCPDocumentType DocumentType { get; set; }
        System.DateTime DocumentDate { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPDocumentHandle DocumentHandle { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPPatient Patient { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPInstitution Institution { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPDocumentHandle PrescriptionDocumentHandle { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPPharmacist Pharmacist { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPDispensedMedicine DispensedMedicine { get; set; }
    }

    public interface ISiNCPDispensationDiscard : ISiNCPDocument {
        TALRITIX.eHealth.IK.Model.Enum.S92SiNCPDocumentType DocumentType { get; set; }
        System.DateTime DocumentDate { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPDocumentHandle DocumentHandle { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPPatient Patient { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPInstitution Institution { get; set; }
        /// <summary>
        /// Unlike ISiNCPDispensation, this contract carries a dispensation both as a data string
        /// and as a handle, and it has no dispensed-medicine member.
        /// </summary>
        string DispensationCdaDocumentData { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPDocumentHandle DispensationDocumentHandle { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPPharmacist Pharmacist { get; set; }
    }

    /// <summary>
    /// This contract holds just two strings and extends nothing, so an object typed only as
    /// ISiNCPDispensationPin cannot be passed where ISiNCPDocument or IOdgovor is expected.
    /// </summary>
    public interface ISiNCPDispensationPin {
        string PrescriptionId { get; set; }
        string DispensationPin { get; set; }
    }

    /// <summary>
    /// Prescribed and unused repetition counts and the prescribed and dispensed quantities are
    /// independent properties, so nothing in this contract keeps them consistent with each other.
    /// </summary>
    public interface ISiNCPDispensedMedicine : IIzdanoZdravilo, IMedicationItemBase {
        string Id { get; set; }
        string LokalniId { get; set; }
        System.DateTime Datum { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.Zdravila.Zdravilo Zdravilo { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S05TipKolicineZdravila TipKolicineZdravila { get; set; }
        /// <summary>
        /// SteviloOsnovnihEnot is a string, while PredpisanaKolicinaZdravila and
        /// IzdanaKolicinaZdravila are decimal.
        /// </summary>
        string SteviloOsnovnihEnot { get; set; }
        decimal PredpisanaKolicinaZdravila { get; set; }
        string PredpisanaEnotaMere { get; set; }
        string NazivPotiUporabe { get; set; }
        bool InterakcijePreverjene { get; set; }
        string NavodiloPacientu { get; set; }
        string RazlogPresegaNPV { get; set; }
        string ObvestiloZdravniku { get; set; }
        string IdPaketaReceptov { get; set; }
        string IdPredpisaZdravila { get; set; }
        decimal IzdanaKolicinaZdravila { get; set; }
        bool ZamenjavaPredpisanegaZdravila { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S12NacinIzdajeZdravila NacinIzdajeZdravila { get; set; }
        bool IzdajaBrezElektronskegaPredpisa { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S00NacinDoplacila NacinDoplacila { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S02VrstaListine VrstaListine { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S03TipRecepta TipRecepta { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S14RazlogObravnave RazlogObravnave { get; set; }
        int SteviloPredpisanihPonovitev { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.PodatkiPredpisa OstaliPodatkiPredpisa { get; set; }
        int SteviloNeuporabljenihPonovitev { get; set; }
        string OnlineId { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S15TipPredpisa TipPredpisa { get; set; }
        int Frekvenca { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.TipFrekvence TipFrekvence { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.JemanjeGledeNaHrano JemanjeGledeNaHrano { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.DelovniPodatki DelovniPodatki { get; set; }
        string IdPapirnategaRecepta { get; set; }
        int SteviloZdruzenihIzdaj { get; set; }
    }

    /// <summary>
    /// This contract shares its seven string members with ISiNCPPharmacist and adds only
    /// VrstaZdravnika.
    /// </summary>
    public interface ISiNCPDoctor : TALRITIX.eHealth.IK.Model.Vmesniki.EHealthBase.IZdravnik, TALRITIX.eHealth.IK.Model.Vmesniki.EHealthBase.IZdravstveniDelavec {
        string IdBPI { get; set; }
        string Ime { get; set; }
        string Priimek { get; set; }
        string Telefon { get; set; }
        string Email { get; set; }
        string Predpona { get; set; }
        string Pripona { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S04VrstaZdravnika VrstaZdravnika { get; set; }
    }

    /// <summary>
    /// Both ISiNCPDispensation and ISiNCPDispensationDiscard restate these five members, so a
    /// change to a name or type here has to be repeated there, or implementers end up facing two
    /// differing declarations under one name.
    /// </summary>
    public interface ISiNCPDocument {
        TALRITIX.eHealth.IK.Model.Enum.S92SiNCPDocumentType DocumentType { get; set; }
        System.DateTime DocumentDate { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPDocumentHandle DocumentHandle { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPPatient Patient { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPInstitution Institution { get; set; }
    }

    /// <summary>
    /// A handle is three strings with no comparison member, so deciding when two handles match is
    /// left to the code that uses them.
    /// </summary>
    public interface ISiNCPDocumentHandle {
        string HomeCommunityId { get; set; }
        string RepositoryId { get; set; }
        string Id { get; set; }
    }

    public interface ISiNCPInstitution : TALRITIX.eHealth.IK.Model.Vmesniki.EHealthBase.IInstitucija {
        /// <summary>
        /// Id is an int while IdBPI and IdSpecificenBPI are strings, so numeric and textual
        /// identifiers sit side by side.
        /// </summary>
        int Id { get; set; }
        string IdBPI { get; set; }
        string IdSpecificenBPI { get; set; }
        string Naziv { get; set; }
        string SpletnaStranURL { get; set; }
        string KodaLokacije { get; set; }
        string Telefon { get; set; }
        TALRITIX.eHealth.IK.Model.EHealthBase.Naslov Naslov { get; set; }
        /// <summary>
        /// CelotenNaslov has only a getter, so it cannot be set through this interface; an
        /// implementation may derive it from Naslov or store it.
        /// </summary>
        string CelotenNaslov { get; }
        string SifraDejavnosti1 { get; set; }
        string SifraDejavnosti2 { get; set; }
    }

    /// <summary>
    /// SiNCPPatientIds is an array of ClassCode and Id pairs, so one patient can carry several
    /// identifiers in addition to DrugiId.
    /// </summary>
    public interface ISiNCPPatient : IPacient {
        string DrugiId { get; set; }
        string Ime { get; set; }
        string Priimek { get; set; }
        System.DateTime DatumRojstva { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S08Spol Spol { get; set; }
        TALRITIX.eHealth.IK.Model.EHealthBase.Naslov Naslov { get; set; }
        string SifraDrzave { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPPatientId[] SiNCPPatientIds { get; set; }
    }

    public interface ISiNCPPatientId {
        string ClassCode { get; set; }
        string Id { get; set; }
    }

    /// <summary>
    /// The filter forms a tree: it holds an array of identifiers, each identifier holds a Type
    /// string and its own array of SiNCPPatientSearchFilterIdentifierId entries, and a single Media
    /// object sits beside them.
    /// </summary>
    public interface ISiNCPPatientSearchFilter {
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPPatientSearchFilter.SiNCPPatientSearchFilterIdentifier[] Identifier { get; set; }
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPPatientSearchFilter.SiNCPPatientSearchFilterMedia Media { get; set; }
        string FriendlyName { get; set; }
        string Scope { get; set; }
    }

    public interface ISiNCPPatientSearchFilterIdentifier {
        TALRITIX.eHealth.IK.Model.Recepti.SiNCP.SiNCPPatientSearchFilter.SiNCPPatientSearchFilterIdentifierId[] Id { get; set; }
        string Type { get; set; }
    }

    public interface ISiNCPPatientSearchFilterIdentifierId {
        string Domain { get; set; }
        string Label { get; set; }
        string Format { get; set; }
        string ContextualDescription { get; set; }
        string OriginalContextualDescription { get; set; }
        /// <summary>
        /// Mandatory uses the EHealthBase NullableBoolean type rather than bool, unlike the plain
        /// bool flags in the other contracts.
        /// </summary>
        TALRITIX.eHealth.IK.Model.EHealthBase.NullableBoolean Mandatory { get; set; }
    }

    /// <summary>
    /// MediaContent is typed as a string, so content of any kind travels as text in this contract,
    /// next to the name, extension and description strings.
    /// </summary>
    public interface ISiNCPPatientSearchFilterMedia {
        string MediaContent { get; set; }
        string Label { get; set; }
        string MediaName { get; set; }
        string FileExtension { get; set; }
        string Description { get; set; }
    }

    public interface ISiNCPPharmacist : IFarmacevt, TALRITIX.eHealth.IK.Model.Vmesniki.EHealthBase.IZdravstveniDelavec {
        string IdBPI { get; set; }
        string Ime { get; set; }
        string Priimek { get; set; }
        string Telefon { get; set; }
        string Email { get; set; }
        string Predpona { get; set; }
        string Pripona { get; set; }
    }
}
