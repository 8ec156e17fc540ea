/*
 * Odgovor subclass carrying two strings, Dokument and Podpis, exposed to COM through
 * IPodpisOdgovor; Odgovor's XmlInclude names it for XML serialization.
 */
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki;

namespace TALRITIX.eHealth.IK.Model
{
    [System.Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("DD3B2831-BE1D-428D-A758-708CB6163545")]
    public class PodpisOdgovor : Odgovor, IPodpisOdgovor
    {
        public string Dokument { get; set; }
        public string Podpis { get; set; }
    }
}
