/*
 * A dose value with optional minimum and maximum, all NullableDecimal; the contract does not
 * require Value to lie between them.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.EHealthBase;

    public interface IDosageAmount
    {
        NullableDecimal Value { get; set; }

        NullableDecimal MinValue { get; set; }

        NullableDecimal MaxValue { get; set; }
    }
}
