/*
 * Odgovor subclass, marked for COM access only through its interface, that returns the
 * NapotnicaPdf bytes together with the NapotnicaId string.
 */
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "64197D38-C484-43AE-B313-C614F4B0198C" )]
    public class VrniNapotnicoPdfOdgovor : Odgovor, Vmesniki.IVrniNapotnicoPdfOdgovor
    {
        public byte[] NapotnicaPdf { get; set; }
        public String NapotnicaId { get; set; }
    }
}
