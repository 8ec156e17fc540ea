using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;

namespace TALRITIX.eHealth.IK.Model.Recepti.Zdravila
{
    /// <summary>
    /// Dispensed medicine. The public parameterless constructor serves XmlSerializer and COM
    /// creation, and leaves pripravaZdravila false.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("186643E2-0409-4030-B3DB-CCE074DE7154")]
    public class IzdanoZdravilo : MedicationItemBase, IIzdanoZdravilo
    {
        /// <summary>
        /// No setter exists, so this flag can only be set through the internal constructor, from
        /// within this assembly.
        /// </summary>
        bool pripravaZdravila;
        internal IzdanoZdravilo(bool pripravaZdravila)
        {
            this.pripravaZdravila = pripravaZdravila;
        }

        public IzdanoZdravilo()
        {
        }

        /* Razlog preseganja NPV */
        public string RazlogPresegaNPV { get; set; }

        /* Obvestilo zdravniku */
        public string ObvestiloZdravniku { get; set; }

        /* ID paketa receptov */
        public string IdPaketaReceptov { get; set; }

        /* ID predpisa zdravila */
        public string IdPredpisaZdravila { get; set; }

        /* Izdana kolicina zdravila */
        public decimal IzdanaKolicinaZdravila { get; set; }

        /* Ali je predpisano zdravilo bilo zamenjano */
        public bool ZamenjavaPredpisanegaZdravila { get; set; }

        /* Nacin izdaje zdravila */
        public S12NacinIzdajeZdravila NacinIzdajeZdravila { get; set; }

        /* Izdaja brez elektronskega predpisa */
        public bool IzdajaBrezElektronskegaPredpisa { get; set; }

        /* Ostali podatki predpisa */
        public PodatkiPredpisa OstaliPodatkiPredpisa {get; set;}

        /* Število neuporabljenih ponovitev */
        public int SteviloNeuporabljenihPonovitev { get; set; }

        /* Online identifikator */
		public string OnlineId { get; set; }

        /* Identifikator papirnatega recepta */
        public string IdPapirnategaRecepta { get; set; }

        /* Števec zdruzenih izdaj */
        public int SteviloZdruzenihIzdaj { get; set; }

        public NullableDateTime PredvidenDatumNaslednjeIzdaje { get; set; }

        /// <summary>
        /// A method rather than a property, so XmlSerializer does not write it. Binary
        /// serialization still carries the private field.
        /// </summary>
        public bool GetPripravaZdravila()
        {
            return pripravaZdravila;
        }
    }
}
