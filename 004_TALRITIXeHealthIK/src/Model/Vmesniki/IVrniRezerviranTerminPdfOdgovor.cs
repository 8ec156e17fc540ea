/*
 * Response contract returning operation status, messages, the reserved slot rendered as PDF bytes,
 * and its id string.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IVrniRezerviranTerminPdfOdgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        byte[] RezerviranTerminPdf { get; set; }
        String RezerviranTerminId { get; set; }
    }
}
