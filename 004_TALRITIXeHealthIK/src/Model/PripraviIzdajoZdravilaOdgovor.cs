/*
 * Odgovor subclass whose payload is one IzdajaZdravila beside the inherited Status and messages;
 * COM clients use IPripraviIzdajoZdravilaOdgovor.
 */
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Model
{
    [System.Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("BBD1FBC2-1120-49FC-87DE-CE6AF1DD387F")]
    public class PripraviIzdajoZdravilaOdgovor : Odgovor, IPripraviIzdajoZdravilaOdgovor
    {
        public IzdajaZdravila IzdajaZdravila { get; set; }
    }
}
