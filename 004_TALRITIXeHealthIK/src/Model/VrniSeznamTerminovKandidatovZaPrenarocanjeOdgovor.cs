/*
 * Odgovor subclass, marked for COM access only through its interface, that returns SeznamTerminov
 * as an array of KandidatZaPrenarocanjeTermin entries from the Napotnice model.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Model
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "093BF9DE-93BE-4D34-9AA1-FDA8970D7AD8" )]
    public class VrniSeznamTerminovKandidatovZaPrenarocanjeOdgovor : Odgovor, Vmesniki.IVrniSeznamTerminovKandidatovZaPrenarocanjeOdgovor
    {
        public KandidatZaPrenarocanjeTermin[] SeznamTerminov { get; set; }
    }
}
