/*
 * Serializable wrapper whose only member is an array of IdentifierName; the array stays null until
 * it is assigned.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("244C74F1-878F-4640-9374-E3068D85038E")]
    public class Medication : IMedication
    {
        public IdentifierName[] Constituent { get; set; }
    }
}
