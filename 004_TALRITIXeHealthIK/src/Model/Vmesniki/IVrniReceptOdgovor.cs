/*
 * Response contract pairing operation status and messages with one PredpisanoZdravilo object from
 * the Recepti.Zdravila namespace.
 */
using System;

using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IVrniReceptOdgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        PredpisanoZdravilo PredpisanoZdravilo { get; set; }
    }
}
