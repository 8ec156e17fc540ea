/*
 * Serializable holder of a name, a System/Value person identifier and a free-text comment, held by
 * AdministrativeDataOfIssuerOrganization.CoordinationDoctor.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2C30E463-62F6-44E2-A38B-B02F8B0D0910")]
    public class CoordinationDoctor : ICoordinationDoctor
    {
        public string Name { get; set; }

        public IdentifierSystemValue PersonIdentifier { get; set; }

        public string CoordinationComment { get; set; }
    }
}
