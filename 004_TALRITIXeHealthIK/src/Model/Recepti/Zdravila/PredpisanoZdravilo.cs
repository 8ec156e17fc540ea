/*
 * Extends MedicationItemBase with the fields of a medicine on a prescription: the package id,
 * instructions to the pharmacist, two flags, the prescription and therapy kinds, and an
 * Institucija.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;

namespace TALRITIX.eHealth.IK.Model.Recepti.Zdravila
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("A45BB1F9-8632-45BB-B41D-793C9014689E")]
    public class PredpisanoZdravilo : MedicationItemBase, IPredpisanoZdravilo
    {
        public string IdPaketaReceptov { get; set; }
        public string NavodiloFarmacevtu { get; set; }
        public bool VRokeZdravniku { get; set; }
        public bool PrekoracitevOdmerka { get; set; }
        public S09VrstaRecepta VrstaRecepta { get; set; }
        public S13TipTerapije TipTerapije { get; set; }
        /// <summary>
        /// An Institucija reference, the same type that PaketReceptov uses for its issuing
        /// institution.
        /// </summary>
        public Institucija IzbranaLekarnaZaDvig { get; set; }
    }
}
