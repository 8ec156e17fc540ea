/*
 * Common fields of a medication line: ids and date, the Zdravilo object, quantity type and amount,
 * route and patient instructions, repeat count, payment, form and prescription codes, urgency and
 * substitution flags, dosing frequency, and a DelovniPodatki object for its working state.
 */
using System;

using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Recepti;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Recepti
{
    public interface IMedicationItemBase
    {
        string Id { get; set; }
        string LokalniId { get; set; }
        DateTime Datum { get; set; }
        Zdravilo Zdravilo { get; set; }
        S05TipKolicineZdravila TipKolicineZdravila { get; set; }
        /// <summary>
        /// The count of base units is a string, while the prescribed amount below is a decimal.
        /// </summary>
        string SteviloOsnovnihEnot { get; set; }
        decimal PredpisanaKolicinaZdravila { get; set; }
        string PredpisanaEnotaMere { get; set; }
        string NazivPotiUporabe { get; set; }
        bool InterakcijePreverjene { get; set; }
        string NavodiloPacientu { get; set; }
        S14RazlogObravnave RazlogObravnave { get; set; }
        int SteviloPredpisanihPonovitev { get; set; }
        S00NacinDoplacila NacinDoplacila { get; set; }
        S02VrstaListine VrstaListine { get; set; }
        S03TipRecepta TipRecepta { get; set; }
        bool Nujno { get; set; }
        bool NujnoZdravljenje { get; set; }
        bool NeZamenjuj { get; set; }
        S15TipPredpisa TipPredpisa { get; set; }
        S16Placnik Placnik { get; set; }
        /// <summary>
        /// The int carries no unit here, so read it together with TipFrekvence.
        /// </summary>
        int Frekvenca { get; set; }
        TipFrekvence TipFrekvence { get; set; }
        JemanjeGledeNaHrano JemanjeGledeNaHrano { get; set; }
        DelovniPodatki DelovniPodatki { get; set; }
    }
}
