/*
 * A daily frequency with optional minimum and maximum as NullableDecimal and a free-text unit;
 * IIntervalData uses the same layout.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.EHealthBase;

    public interface IFrequencyDaily
    {
        NullableDecimal Frequency { get; set; }

        NullableDecimal MinFrequency { get; set; }

        NullableDecimal MaxFrequency { get; set; }

        string FrequencyUnit { get; set; }
    }
}
