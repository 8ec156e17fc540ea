/*
 * Daily timing given as a FrequencyDaily or an IntervalData; both members can be set at once.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.ZVemConnect;

    public interface ITimingDaily
    {
        FrequencyDaily DailyFrequency { get; set; }

        IntervalData DailyInterval { get; set; }
    }
}
