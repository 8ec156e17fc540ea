/*
 * Serializable identifier of three strings, the System/Value pair of IdentifierSystemValue plus a
 * Name, used for MedicationItem.Identifier. It does not inherit from IdentifierSystemValue.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("937CDBFE-DEEB-4A20-A1D7-B2AE0FB3ED79")]
    public class IdentifierNameSystemValue : IIdentifierNameSystemValue
    {
        public string Name { get; set; }

        public string System { get; set; }

        public string Value { get; set; }
    }
}
