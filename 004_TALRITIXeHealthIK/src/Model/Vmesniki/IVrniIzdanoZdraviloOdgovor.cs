/*
 * Response contract pairing operation status and messages with one IzdanoZdravilo object from the
 * Recepti.Zdravila namespace.
 */
using System;

using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IVrniIzdanoZdraviloOdgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        IzdanoZdravilo IzdanoZdravilo { get; set; }
    }
}
