/*
 * Contract for one message: an id, a code, a description, its own status value, and an array of
 * error detail strings.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface ISporocilo
    {
        String Id { get; set; }
        String Sifra { get; set; }
        String Opis { get; set; }
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }

        String[] SeznamPodrobnostiNapake { get; set; }
    }
}
