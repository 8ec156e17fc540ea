/*
 * Holds the fields shared by medicine items: identifiers, the Zdravilo, quantity and unit, route
 * of use, instructions to the patient, repeat count, dosing frequency, and payment and
 * prescription classification codes. PredpisanoZdravilo builds on it, and SiNCPPrescribedMedicine
 * builds on that in turn. Unlike its subclasses it carries no Guid or ClassInterface attribute.
 */
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;
using System;

namespace TALRITIX.eHealth.IK.Model.Recepti.Zdravila
{
    [Serializable]
    public class MedicationItemBase : IMedicationItemBase
    {
        /// <summary>
        /// Only TipFrekvence and JemanjeGledeNaHrano get explicit defaults here; every other enum
        /// property starts at its zero value and every reference property at null.
        /// </summary>
        public MedicationItemBase()
        {
            TipFrekvence = TipFrekvence.Ostalo;
            JemanjeGledeNaHrano = JemanjeGledeNaHrano.NeodvisnoOdHrane;
        }

        public string Id { get; set; }
        public string LokalniId { get; set; }
        public DateTime Datum { get; set; }
        public Zdravilo Zdravilo { get; set; }
        public S05TipKolicineZdravila TipKolicineZdravila { get; set; }
        public string SteviloOsnovnihEnot { get; set; }
        /// <summary>
        /// Status is protected, so only subclasses can read or set it, while every other property
        /// here is public.
        /// </summary>
        protected S07StatusRecepta Status { get; set; }
        public decimal PredpisanaKolicinaZdravila { get; set; }
        public string PredpisanaEnotaMere { get; set; }
        public string NazivPotiUporabe { get; set; }
        public bool InterakcijePreverjene { get; set; }
        public string NavodiloPacientu { get; set; }
        public S14RazlogObravnave RazlogObravnave { get; set; }
        public int SteviloPredpisanihPonovitev { get; set; }
        public bool Nujno { get; set; }
        public bool NujnoZdravljenje { get; set; }
        public bool NeZamenjuj { get; set; }
        public S00NacinDoplacila NacinDoplacila { get; set; }
        public S02VrstaListine VrstaListine { get; set; }
        public S03TipRecepta TipRecepta { get; set; }
        public S15TipPredpisa TipPredpisa { get; set; }
        public S16Placnik Placnik { get; set; }
        /// <summary>
        /// Frekvenca is read together with TipFrekvence and defaults to zero when not set.
        /// </summary>
        public int Frekvenca { get; set; }
        public TipFrekvence TipFrekvence { get; set; }
        public JemanjeGledeNaHrano JemanjeGledeNaHrano { get; set; }
        public DelovniPodatki DelovniPodatki { get; set; }
    }
}
