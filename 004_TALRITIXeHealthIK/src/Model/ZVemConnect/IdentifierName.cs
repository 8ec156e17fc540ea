/*
 * Serializable wrapper around one Name string; Medication.Constituent holds an array of these
 * rather than bare strings.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("A3E00658-D390-416B-96FE-D88BF8FF38FD")]
    public class IdentifierName : IIdentifierName
    {
        public string Name { get; set; }
    }
}
