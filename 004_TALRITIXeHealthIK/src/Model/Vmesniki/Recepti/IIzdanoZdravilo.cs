using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Recepti;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using System;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Recepti
{
    /// <summary>
    /// One dispensing of a medicine, extending IMedicationItemBase. It holds several distinct
    /// identifiers: Id, LokalniId, OnlineId, IdPaketaReceptov, IdPredpisaZdravila and
    /// IdPapirnategaRecepta. None is derived from another, so fill each from its own source.
    /// PredpisanaKolicinaZdravila and IzdanaKolicinaZdravila are separate decimals and can differ,
    /// for example 2 prescribed and 1 dispensed. ZamenjavaPredpisanegaZdravila marks that the
    /// prescribed medicine was substituted. SteviloOsnovnihEnot is a string, so callers parse it.
    /// SteviloPredpisanihPonovitev, SteviloNeuporabljenihPonovitev and SteviloZdruzenihIzdaj are
    /// plain ints with no range check here, so keep them consistent when setting them.
    /// </summary>
    public interface IIzdanoZdravilo: IMedicationItemBase
    {
        /// <summary>
        /// Id izdaje zdravila
        /// </summary>
        string Id
        { get; set; }

        /// <summary>
        /// Lokalni id izdaje zdravila
        /// </summary>
        string LokalniId
        { get; set; }

        /// <summary>
        /// Datum izdaje zdravila
        /// </summary>
        DateTime Datum
        { get; set; }

        /// <summary>
        /// Izdano zdravilo
        /// </summary>
        Zdravilo Zdravilo
        { get; set; }

        // Šifra vrste količine zdravila
        S05TipKolicineZdravila TipKolicineZdravila
        { get; set; }

        
        // Število osnovnih enot v vhodnih enotah
        string SteviloOsnovnihEnot
        { get; set; }

        /// <summary>
        /// Predpisana količina zdravila
        /// </summary>
        decimal PredpisanaKolicinaZdravila
        { get; set; }

        /// <summary>
        /// Predpisana enota mere
        /// </summary>
        string PredpisanaEnotaMere
        { get; set; }

        /// <summary>
        /// Naziv poti uporabe
        /// </summary>
        string NazivPotiUporabe
        { get; set; }

        /// <summary>
        /// Preverjanje interakcij
        /// </summary>
        bool InterakcijePreverjene
        { get; set; }

        /// <summary>
        /// Navodilo pacientu
        /// </summary>
        string NavodiloPacientu
        { get; set; }

        /// <summary>
        /// Opis zakaj je bil presežen omejitveni kriterij
        /// </summary>
        string RazlogPresegaNPV
        { get; set; }

        /// <summary>
        /// Obvestilo farmacevta zdravniku
        /// </summary>
        string ObvestiloZdravniku
        { get; set; }

        /// <summary>
        /// ID SOPS paketa recepta
        /// </summary>
        string IdPaketaReceptov
        { get; set; }

        /// <summary>
        /// Id predpisa zdravila s portala
        /// </summary>
        string IdPredpisaZdravila
        { get; set; }

        /// <summary>
        /// Izdana količina zdravila
        /// </summary>
        decimal IzdanaKolicinaZdravila
        { get; set; }

        /// <summary>
        /// Zamenjava zdravila
        /// </summary>
        bool ZamenjavaPredpisanegaZdravila
        { get; set; }

        /// <summary>
        /// Način izdaje zdravila
        /// </summary>
        S12NacinIzdajeZdravila NacinIzdajeZdravila
        { get; set; }

        /// <summary>
        /// Informacija ali je bilo zdravilo izdano brez elektronskega predpisa
        /// </summary>
        bool IzdajaBrezElektronskegaPredpisa
        { get; set; }

        /// <summary>
        /// Način doplačila 
        /// </summary>
        S00NacinDoplacila NacinDoplacila
        { get; set; }

        /// <summary>
        /// Šifra vrste listine
        /// </summary>
        S02VrstaListine VrstaListine
        { get; set; }

        /// <summary>
        /// Šifra tipa Recepta
        /// </summary>
        S03TipRecepta TipRecepta
        { get; set; }

        /// <summary>
        /// Šifra razloga obravnave
        /// </summary>
        S14RazlogObravnave RazlogObravnave
        { get; set; }

        /// <summary>
        /// Število predpisanih ponovitev
        /// </summary>
        int SteviloPredpisanihPonovitev
        { get; set; }

        /// <summary>
        /// Ostali podatki predpisa
        /// </summary>
        Model.Recepti.PodatkiPredpisa OstaliPodatkiPredpisa
        { get; set; }

        /// <summary>
        /// Število neporabljenih ponovitev
        /// </summary>
        int SteviloNeuporabljenihPonovitev
        { get; set; }

        /// <summary>
        /// SOPS ID
        /// </summary>
        string OnlineId
        { get; set; }

        /// <summary>
        /// Tip predpisa
        /// </summary>
        S15TipPredpisa TipPredpisa
        { get; set; }

        /// <summary>
        /// Frekvenca
        /// </summary>
        int Frekvenca
        { get; set; }

        /// <summary>
        /// TIp frekvence
        /// </summary>
        TipFrekvence TipFrekvence
        { get; set; }

        /// <summary>
        /// No doc comment of its own. It sits with Frekvenca and TipFrekvence. Like TipFrekvence,
        /// its type has no S-number prefix, unlike the other coded fields in this interface.
        /// </summary>
        JemanjeGledeNaHrano JemanjeGledeNaHrano
        { get; set; }

        /// <summary>
        /// Delovni podatki
        /// </summary>
        Model.Recepti.DelovniPodatki DelovniPodatki
        { get; set; }

        /// <summary>
        /// ID papirnatega recepta
        /// </summary>
        string IdPapirnategaRecepta
        { get; set; }

        /// <summary>
        /// Število združenih izdaj (v primeru ponovitev)
        /// </summary>
        int SteviloZdruzenihIzdaj
        { get; set; }

        /// <summary>
        /// Predviden datum naslednje izdaje
        /// </summary>
        NullableDateTime PredvidenDatumNaslednjeIzdaje
        { get; set; }
    }
}
