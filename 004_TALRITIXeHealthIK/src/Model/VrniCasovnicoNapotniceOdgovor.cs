/*
 * Odgovor subclass, marked for COM access only through its interface, that returns
 * NapotnicaCasovnica text next to the NapotnicaId string.
 */
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "8C9706EB-1C05-484C-9859-870F4A6A31CA" )]
    public class VrniCasovnicoNapotniceOdgovor : Odgovor, Vmesniki.IVrniCasovnicoNapotniceOdgovor
    {
        public string NapotnicaCasovnica { get; set; }
        public string NapotnicaId { get; set; }
    }
}
