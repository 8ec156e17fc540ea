/*
 * An interval with optional minimum and maximum as NullableDecimal and a free-text unit;
 * ITimingDaily and ITimingNonDaily both refer to it.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.EHealthBase;
    
    public interface IIntervalData
    {
        NullableDecimal Interval { get; set; }

        NullableDecimal MinInterval { get; set; }

        NullableDecimal MaxInterval { get; set; }

        string IntervalUnit { get; set; }
    }
}
