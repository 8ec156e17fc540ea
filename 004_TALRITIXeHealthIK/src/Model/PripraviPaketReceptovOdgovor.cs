/*
 * Odgovor subclass holding a PaketReceptov in addition to the inherited Status and messages,
 * exposed to COM through IPripraviPaketReceptovOdgovor.
 */
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Model
{
    [System.Serializable,ClassInterface(ClassInterfaceType.None)]
    [Guid("B9957440-280F-4558-9797-FA78A4BE1091")]
    public class PripraviPaketReceptovOdgovor : Odgovor, IPripraviPaketReceptovOdgovor
    {
        public PaketReceptov PaketReceptov { get; set; }
    }
}
