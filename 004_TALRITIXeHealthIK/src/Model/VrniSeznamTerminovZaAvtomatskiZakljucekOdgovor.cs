/*
 * Odgovor subclass, marked for COM access only through its interface, that returns SeznamTerminov
 * as an array of AvtomatskiZakljucekTermin entries from the Napotnice model.
 */
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "845223B7-9BC9-44C6-A367-F900EEA6B8C3" )]
    public class VrniSeznamTerminovZaAvtomatskiZakljucekOdgovor : Odgovor, Vmesniki.IVrniSeznamTerminovZaAvtomatskiZakljucekOdgovor
    {
        public Napotnice.AvtomatskiZakljucekTermin[] SeznamTerminov { get; set; }
    }
}
