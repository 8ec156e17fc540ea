/*
 * Response contract returning operation status, messages and the visualization content as a single
 * string.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IVizualizacijaOdgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        string Vizualizacija { get; set; }
    }
}
