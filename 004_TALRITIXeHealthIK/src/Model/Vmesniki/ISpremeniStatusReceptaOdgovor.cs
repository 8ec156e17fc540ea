/*
 * Response contract returning operation status, messages and the IzdajaZdravilaId string for the
 * affected record.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface ISpremeniStatusReceptaOdgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        String IzdajaZdravilaId { get; set; }
    }
}
