/*
 * Serializable post office record with a code and a name, marked for COM access only through its
 * interface. Both values appear side by side, code first, in the address text built by Institucija
 * and Pacient.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;
using TALRITIX.eHealth.IK.Model.Vmesniki.EHealthBase;

namespace TALRITIX.eHealth.IK.Model.EHealthBase
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "A6A8103E-193C-4562-8582-394F227ED066" )]
    public class Posta : Vmesniki.EHealthBase.IPosta
    {
        public String Sifra { get; set; }
        public String Naziv { get; set; }
    }
}
