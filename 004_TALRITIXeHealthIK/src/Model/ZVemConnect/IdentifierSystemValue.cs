/*
 * Serializable System/Value string pair used for the identifiers in PodatkiOkz, Authorizer,
 * CoordinationDoctor and AdministrativeDataOfIssuerOrganization.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3B3B5FEE-4194-4BDE-8941-B61A2AB59C29")]
    public class IdentifierSystemValue : IIdentifierSystemValue
    {
        public string System { get; set; }

        public string Value { get; set; }
    }
}
