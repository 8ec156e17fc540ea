/*
 * Response contract extending IOdgovor with an operation status, processing messages and a single
 * KontaktniPodatki object from the ZVemConnect model.
 */
using TALRITIX.eHealth.IK.Model.ZVemConnect;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IZVemConnectKontaktniPodatkiOdgovor : IOdgovor
    {
        S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        KontaktniPodatki KontaktniPodatki { get; set; }
    }
}
