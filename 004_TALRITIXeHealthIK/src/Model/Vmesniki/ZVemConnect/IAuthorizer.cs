/*
 * Describes an authorizing person by name and IdentifierSystemValue. Each of its three contact
 * channels reuses IdentifierTypeValue as a type and value pair.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.ZVemConnect;

    public interface IAuthorizer
    {
        string Name { get; set; }

        IdentifierSystemValue PersonIdentifier { get; set; }

        IdentifierTypeValue MobileCommunication { get; set; }

        IdentifierTypeValue TelephoneCommunication { get; set; }

        IdentifierTypeValue EmailCommunication { get; set; }
    }
}
