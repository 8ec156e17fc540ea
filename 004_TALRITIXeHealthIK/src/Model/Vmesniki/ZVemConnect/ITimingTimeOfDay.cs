/*
 * Holds the time of day as a single free-text string.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    public interface ITimingTimeOfDay
    {
        string TimeOfDay { get; set; }
    }
}
