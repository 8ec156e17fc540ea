/*
 * Response contract pairing operation status and messages with a single PaketReceptov document
 * from the Recepti.Dokumenti namespace.
 */
using System;

using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IPripraviPaketReceptovOdgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        PaketReceptov PaketReceptov { get; set; }
    }
}
