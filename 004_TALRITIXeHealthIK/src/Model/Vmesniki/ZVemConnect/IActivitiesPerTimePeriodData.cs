/*
 * Holds a count of activities per time period with optional minimum and maximum, all as
 * NullableDecimal, and the period as free text.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.EHealthBase;

    public interface IActivitiesPerTimePeriodData
    {
        NullableDecimal ActivitiesPerTimePeriod { get; set; }

        NullableDecimal MinActivitiesPerTimePeriod { get; set; }

        NullableDecimal MaxActivitiesPerTimePeriod { get; set; }

        string TimePeriod { get; set; }
    }
}
