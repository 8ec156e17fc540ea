/*
 * Odgovor subclass with a PaketReceptov plus the same Podpis and Dokument string pair that
 * VrniIzdajoZdravilaOdgovor carries; COM sees it through IVrniPaketReceptovOdgovor.
 */
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Model
{
    [System.Serializable,ClassInterface(ClassInterfaceType.None)]
    [Guid("D88BD5E1-8E0A-497D-AD52-F519BF0CE73F")]
    public class VrniPaketReceptovOdgovor : Odgovor, IVrniPaketReceptovOdgovor
    {
        public PaketReceptov PaketReceptov { get; set; }
        public string Podpis { get; set; }
        public string Dokument { get; set; }
    }
}
