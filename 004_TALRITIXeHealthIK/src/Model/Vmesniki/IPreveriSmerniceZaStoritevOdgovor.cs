/*
 * Response contract pairing operation status and messages with a SmernicaId string and a text
 * description, Opis.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IPreveriSmerniceZaStoritevOdgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        string SmernicaId { get; set; }
        string Opis { get; set; }
    }
}
