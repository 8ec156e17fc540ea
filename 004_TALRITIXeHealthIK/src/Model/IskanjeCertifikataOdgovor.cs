/*
 * Certificate search response that adds nothing to IzbiraCertifikataOdgovor apart from its own COM
 * interface and Guid.
 */
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "A717D38C-B47A-411F-926C-529C8D85D058" )]
    public class IskanjeCertifikataOdgovor : IzbiraCertifikataOdgovor, Vmesniki.IIskanjeCertifikataOdgovor
    {
    }
}
