/*
 * Non-daily timing expressed as an IntervalData or as activities per time period.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.ZVemConnect;

    public interface ITimingNonDaily
    {
        IntervalData Interval { get; set; }

        ActivitiesPerTimePeriodData ActivitiesPerTimePeriod { get; set; }
    }
} 
