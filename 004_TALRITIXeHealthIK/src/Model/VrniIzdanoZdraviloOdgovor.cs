/*
 * Odgovor subclass carrying one IzdanoZdravilo beside the inherited Status and messages, exposed
 * to COM through IVrniIzdanoZdraviloOdgovor.
 */
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Model
{
    [System.Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("FDAE0869-57DE-49B5-9659-75924C5629B8")]
    public class VrniIzdanoZdraviloOdgovor : Odgovor, IVrniIzdanoZdraviloOdgovor
    {
        public IzdanoZdravilo IzdanoZdravilo { get; set; }
    }
}
