/*
 * Response contract carrying operation status, messages and the returned document as an HTML
 * string.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IPridobiDokumentZaIdOdgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        String HtmlDokument { get; set; }
    }
}
