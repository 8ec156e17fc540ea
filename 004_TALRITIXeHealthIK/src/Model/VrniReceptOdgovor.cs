/*
 * Odgovor subclass carrying one PredpisanoZdravilo, exposed to COM through IVrniReceptOdgovor
 * instead of a generated class interface.
 */
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Model
{
    [System.Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("8FCF3130-5BEC-4C35-87E7-E1F7085D0449")]
    public class VrniReceptOdgovor : Odgovor,IVrniReceptOdgovor
    {
        public PredpisanoZdravilo PredpisanoZdravilo { get; set; }
    }
}
