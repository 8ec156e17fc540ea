/*
 * Response contract carrying operation status, a message list and the PDF document as raw bytes.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IPodpisiPdfDokumentOdgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        byte[] PodpisanPdfDokument { get; set; }
    }
}
