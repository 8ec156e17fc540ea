/*
 * A type and value string pair, used by IAuthorizer for each of its three contact channels.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    public interface IIdentifierTypeValue
    {
        string Type { get; set; }

        string Value { get; set; }
    }
}
