using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;

namespace TALRITIX.eHealth.IK.Model.Recepti
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("A8C4BC2E-6D41-41EB-9482-F11FB7BF3894")]
    public class PodatkiPredpisa : IPodatkiPredpisa
    {
        /// <summary>
        /// TipFrekvence and JemanjeGledeNaHrano start as Ostalo and NeodvisnoOdHrane rather than
        /// the enum's zero value, so a prescription built without them still carries these two
        /// values.
        /// </summary>
        public PodatkiPredpisa()
        {
            TipFrekvence = TipFrekvence.Ostalo;
            JemanjeGledeNaHrano = JemanjeGledeNaHrano.NeodvisnoOdHrane;
        }

        /* Zdravnik, ki je predpisal zdravilo */
        public Zdravnik Zdravnik { get; set; }

        /* Predpisano zdravilo */
        public Zdravilo Zdravilo { get; set; }

        /* Institucija, v kateri je zdravilo predpisano */
        public Institucija Institucija { get; set; }
        
        /* Tip predpisa */
        public S15TipPredpisa TipPredpisa { get; set; }

        /* Podatki o predpisani kolicini zdravila */
        public decimal PredpisanaKolicinaZdravila { get; set; }
        public string PredpisanaEnotaMere { get; set; }

        /* Podatki o frekvenci predpisanega zdravila */
        public int Frekvenca { get; set; }
        public TipFrekvence TipFrekvence { get; set; }
        
        /* Podatek ali se zdravilo jemlje glede na hrano */
        public JemanjeGledeNaHrano JemanjeGledeNaHrano { get; set; }

        public override string ToString()
        {
            // Zdravilo may be null; the concatenation then ends with ": " followed by nothing,
            // rather than throwing.
            return TipPredpisa.GetDescription() + ": " + Zdravilo?.ToString();
        }
    }
}
