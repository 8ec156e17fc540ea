/*
 * Response contract extending IOdgovor with an operation status, processing messages and a single
 * PodatkiOkz object from the ZVemConnect model.
 */
using TALRITIX.eHealth.IK.Model.ZVemConnect;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IZVemConnectVrniPotrjenOkzOdgovor : IOdgovor
    {
        S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        PodatkiOkz PodatkiOkz { get; set; }
    }
}
