/*
 * Groups data about an issuing organization: its name, level of service and identifier, an
 * Authorizer, a CoordinationDoctor, an approval date and a NullableBoolean flag.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.EHealthBase;
    using TALRITIX.eHealth.IK.Model.ZVemConnect;
    
    
    public interface IAdministrativeDataOfIssuerOrganization
    {
        string LevelOfService { get; set; }

        string OrganizationName { get; set; }

        IdentifierSystemValue OrganizationIdentifier { get; set; }

        Authorizer Authorizer { get; set; }

        CoordinationDoctor CoordinationDoctor { get; set; }

        NullableDateTime ApprovedDate { get; set; }

        NullableBoolean SeamlessCare { get; set; }

        /// <summary>
        /// VzdTierOneCode is kept as an opaque string.
        /// </summary>
        string VzdTierOneCode { get; set; }
    }
}
