/*
 * Serializable Code/Label string pair; both dosage classes use it for DoseUnit, so a code and its
 * label travel together.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D4B7BE62-3FC3-4CE1-A831-78A280C85C6D")]
    public class IdentifierCodeLabel : IIdentifierCodeLabel
    {
        public string Code { get; set; }

        public string Label { get; set; }
    }
}
