/*
 * Response contract returning a Napotnica document with Podpis and Dokument strings, a date range,
 * a VZS string and the status of the Napotnica.
 */
using System;

using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IVrniNapotnicoOdgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        Napotnica Napotnica { get; set; }
        string Podpis { get; set; }
        string Dokument { get; set; }

        /// <summary>
        /// Both bounds use the model's own NullableDateTime type rather than DateTime?, so either
        /// end of the range can be absent.
        /// </summary>
        TALRITIX.eHealth.IK.Model.EHealthBase.NullableDateTime DatumOd { get; set; }
        TALRITIX.eHealth.IK.Model.EHealthBase.NullableDateTime DatumDo { get; set; }

        string VZS { get; set; }

        /// <summary>
        /// StatusNapotnice is a separate S26 enum that describes the Napotnica itself, unlike
        /// Status, which reports the call.
        /// </summary>
        TALRITIX.eHealth.IK.Model.Enum.S26StatusNapotnice StatusNapotnice { get; set; }
    }
}
