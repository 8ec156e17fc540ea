/*
 * A name together with a system and value pair; IMedicationItem uses it as its Identifier.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    public interface IIdentifierNameSystemValue
    {
        string Name { get; set; }

        string System { get; set; }

        string Value { get; set; }
    }
}
