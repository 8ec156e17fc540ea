/*
 * Serializable aggregate of strings, an identifier pair, nested Authorizer and CoordinationDoctor
 * objects, a NullableDateTime and a NullableBoolean. It holds only references, so each nested part
 * stays null until a caller assigns it.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("88952BF4-3FE5-41B2-8D72-1E2AA795A887")]
    public class AdministrativeDataOfIssuerOrganization : IAdministrativeDataOfIssuerOrganization
    {
        public string LevelOfService { get; set; }

        public string OrganizationName { get; set; }

        public IdentifierSystemValue OrganizationIdentifier { get; set; }

        public Authorizer Authorizer { get; set; }

        public CoordinationDoctor CoordinationDoctor { get; set; }

        /// <summary>
        /// Uses the wrapper type, unlike PodatkiOkz.UpdatedAt, which is a plain DateTime.
        /// </summary>
        public NullableDateTime ApprovedDate { get; set; }

        public NullableBoolean SeamlessCare { get; set; }

        public string VzdTierOneCode { get; set; }
    }
}
