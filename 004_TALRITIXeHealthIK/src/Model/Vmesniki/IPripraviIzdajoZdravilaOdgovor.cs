/*
 * Response contract pairing operation status and messages with a single IzdajaZdravila document
 * from the Recepti.Dokumenti namespace.
 */
using System;

using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;


namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IPripraviIzdajoZdravilaOdgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        IzdajaZdravila IzdajaZdravila { get; set; }
    }
}
