/*
 * Odgovor subclass, marked for COM access only through its interface, that carries the signed PDF
 * as a string, unlike the byte-array PodpisiPdfDokumentOdgovor.
 */
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "C520296A-CAB7-4479-94E9-5381DFD1F500" )]
    public class PodpisiPdfDokumentB64Odgovor : Odgovor, Vmesniki.IPodpisiPdfDokumentB64Odgovor
    {
        public string PodpisanPdfDokumentB64 { get; set; }
    }
}
