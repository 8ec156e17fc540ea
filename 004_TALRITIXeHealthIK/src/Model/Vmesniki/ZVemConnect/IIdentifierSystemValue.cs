/*
 * A system and value string pair, used for the person, organization and patient identifiers.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    public interface IIdentifierSystemValue
    {
        string System { get; set; }

        string Value { get; set; }
    }
}
