/*
 * Response contract returning an IzdajaZdravila document together with two strings, Podpis and
 * Dokument, in addition to operation status and messages.
 */
using System;

using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;


namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IVrniIzdajoZdravilaOdgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        IzdajaZdravila IzdajaZdravila { get; set; }
        string Podpis { get; set; }
        string Dokument { get; set; }
    }
}
