/*
 * Extends Odgovor with an array of SiNCPPrescriptionSummary entries, each describing one
 * prescription document by its handle, with COM access only through its interface.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("21f1084a-d21a-4ae4-a252-e20160b57774")]
    public class PridobiSeznamReceptovOdgovor: Odgovor, IPridobiSeznamReceptovOdgovor
    {
        public SiNCPPrescriptionSummary[] SeznamReceptov { get; set; }
    }
}
