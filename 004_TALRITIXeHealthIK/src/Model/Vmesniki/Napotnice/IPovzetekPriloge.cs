/*
 * Summary of an attachment: creation date, title, four metadata code strings, and the id of its
 * referral plus an IHIdentifikacija object.
 */
using System;

using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    public interface IPovzetekPriloge
    {
        DateTime DatumNastanka { get; set; }
        string MetadataClassCode { get; set; }
        string MetadataTypeCode { get; set; }
        string HealthcareFacilityTypeCode { get; set; }
        string PracticeSettingCode { get; set; }
        string IdNapotnice { get; set; }
        IHIdentifikacija IHIdentifikacija { get; set; }
        string Naslov { get; set; }
    }
}
