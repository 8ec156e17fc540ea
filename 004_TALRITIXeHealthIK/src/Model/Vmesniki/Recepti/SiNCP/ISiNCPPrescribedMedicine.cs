/*
 * Declares the settable data of one prescribed medicine in the SiNCP part of the model. It adds
 * its own identifiers, quantities, flags and coded S-enum classifications to the members it
 * inherits from IPredpisanoZdravilo and IMedicationItemBase.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP
{
    using System;
    using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
    using TALRITIX.eHealth.IK.Model.Enum;
    using TALRITIX.eHealth.IK.Model.Recepti;
    using TALRITIX.eHealth.IK.Model.Vmesniki;
    
    
    public interface ISiNCPPrescribedMedicine : IPredpisanoZdravilo, IMedicationItemBase
    {
        string Id { get; set; }

        string LokalniId { get; set; }

        /// <summary>
        /// Datum is a non-nullable DateTime, so an unset value reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        System.DateTime Datum { get; set; }

        Zdravilo Zdravilo { get; set; }

        S05TipKolicineZdravila TipKolicineZdravila { get; set; }

        /// <summary>
        /// SteviloOsnovnihEnot is a string while PredpisanaKolicinaZdravila is a decimal, so the
        /// type enforces no numeric range on this count.
        /// </summary>
        string SteviloOsnovnihEnot { get; set; }

        decimal PredpisanaKolicinaZdravila { get; set; }

        string PredpisanaEnotaMere { get; set; }

        string NazivPotiUporabe { get; set; }

        bool InterakcijePreverjene { get; set; }

        string NavodiloPacientu { get; set; }

        string IdPaketaReceptov { get; set; }

        S14RazlogObravnave RazlogObravnave { get; set; }

        string NavodiloFarmacevtu { get; set; }

        /// <summary>
        /// A plain int, so nothing in the contract rejects a negative value.
        /// </summary>
        int SteviloPredpisanihPonovitev { get; set; }

        bool Nujno { get; set; }

        bool NujnoZdravljenje { get; set; }

        bool NeZamenjuj { get; set; }

        bool VRokeZdravniku { get; set; }

        bool PrekoracitevOdmerka { get; set; }

        S00NacinDoplacila NacinDoplacila { get; set; }

        S02VrstaListine VrstaListine { get; set; }

        S03TipRecepta TipRecepta { get; set; }

        S09VrstaRecepta VrstaRecepta { get; set; }

        S13TipTerapije TipTerapije { get; set; }

        S15TipPredpisa TipPredpisa { get; set; }

        /// <summary>
        /// Frekvenca and TipFrekvence are set independently, so the implementer has to keep them
        /// consistent.
        /// </summary>
        int Frekvenca { get; set; }

        TipFrekvence TipFrekvence { get; set; }

        JemanjeGledeNaHrano JemanjeGledeNaHrano { get; set; }

        DelovniPodatki DelovniPodatki { get; set; }

        S16Placnik Placnik { get; set; }
    }
}
