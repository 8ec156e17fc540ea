/*
 * Odgovor subclass, marked for COM access only through its interface, that carries the signed PDF
 * as a raw byte array.
 */
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "4BD5F14E-484D-4C13-81E3-FD787E2C0F05" )]
    public class PodpisiPdfDokumentOdgovor : Odgovor, Vmesniki.IPodpisiPdfDokumentOdgovor
    {
        public byte[] PodpisanPdfDokument { get; set; }
    }
}
