/*
 * Odgovor subclass, marked for COM access only through its interface, that wraps a single
 * KontaktniPodatki object from the ZVemConnect model namespace.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "C8DB09D2-947D-4555-A16C-07A8ADC678F7" )]
    public class ZVemConnectKontaktniPodatkiOdgovor : Odgovor, Vmesniki.IZVemConnectKontaktniPodatkiOdgovor
    {
        public KontaktniPodatki KontaktniPodatki { get; set; }
    }
}
