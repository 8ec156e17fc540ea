/*
 * Extends Odgovor with a single SiNCPPrescripton named Recept; COM clients see it only through
 * IPridobiDokumentZaReceptOdgovor.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("a9dd0cea-1f55-4c94-837c-3c2952722b7e")]
    public class PridobiDokumentZaReceptOdgovor : Odgovor, IPridobiDokumentZaReceptOdgovor
    {
        public SiNCPPrescripton Recept { get; set; }
    }
}
