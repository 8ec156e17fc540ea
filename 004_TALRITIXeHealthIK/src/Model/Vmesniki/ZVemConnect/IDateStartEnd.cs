/*
 * A pair of NullableDateTime values; nothing here requires the start to come before the end.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.EHealthBase;

    public interface IDateStartEnd
    {
        NullableDateTime StartDate { get; set; }

        NullableDateTime EndDate { get; set; }
    }
}
