/*
 * Response contract extending IOdgovor with an operation status, processing messages and an array
 * of InfoTerminNapotnica records, all settable.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki {
    using TALRITIX.eHealth.IK.Model.Napotnice;
    using TALRITIX.eHealth.IK.Model.Enum;

    public interface ITerminIzvedenOdgovor : IOdgovor {
        S11StatusOperacije Status { get; set; }

        Sporocilo[] SeznamSporocil { get; set; }

        InfoTerminNapotnica[] SeznamInfoTerminNapotnica { get; set; }
    }
}
