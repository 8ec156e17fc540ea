/*
 * Serializable Type/Value string pair; Authorizer uses it for its three communication entries, and
 * nothing here checks the Type string.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("67F0285A-21C2-4329-BF54-045D0968F588")]
    public class IdentifierTypeValue : IIdentifierTypeValue
    {
        public string Type { get; set; }

        public string Value { get; set; }
    }
}
