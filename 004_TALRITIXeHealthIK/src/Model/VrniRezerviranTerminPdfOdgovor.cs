/*
 * Odgovor subclass, marked for COM access only through its interface, that returns the
 * RezerviranTerminPdf bytes along with the RezerviranTerminId string.
 */
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "1F8DE72F-B2E6-407C-B0AB-326812981072" )]
    public class VrniRezerviranTerminPdfOdgovor : Odgovor, Vmesniki.IVrniRezerviranTerminPdfOdgovor
    {
        public byte[] RezerviranTerminPdf { get; set; }
        public String RezerviranTerminId { get; set; }
    }
}
