/*
 * Response contract returning a PaketReceptov document together with Podpis and Dokument strings,
 * in addition to operation status and messages.
 */
using System;

using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IVrniPaketReceptovOdgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        PaketReceptov PaketReceptov { get; set; }
        String Podpis { get; set; }
        String Dokument { get; set; }
    }
}
