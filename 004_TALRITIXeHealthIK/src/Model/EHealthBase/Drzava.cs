/*
 * Serializable country record with a code and a name, marked for COM access only through its
 * interface; Naziv is printed as the last part of full addresses.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;
using TALRITIX.eHealth.IK.Model.Vmesniki.EHealthBase;

namespace TALRITIX.eHealth.IK.Model.EHealthBase
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "335C35A6-E204-4889-8688-80D9CF62E0A6" )]
    public class Drzava : Vmesniki.EHealthBase.IDrzava
    {
        public String Sifra { get; set; }
        public String Naziv { get; set; }
    }
}
