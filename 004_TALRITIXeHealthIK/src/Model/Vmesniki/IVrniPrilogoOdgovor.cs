/*
 * Response contract returning one attachment as raw bytes, along with its Tip and Naslov strings,
 * plus operation status and messages.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IVrniPrilogoOdgovor : IOdgovor
    {
        Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        Byte[] Priloga { get; set; }
        String Tip { get; set; }
        String Naslov { get; set; }

    }
}
