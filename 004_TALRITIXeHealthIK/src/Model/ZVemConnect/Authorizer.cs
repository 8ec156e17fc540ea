/*
 * Serializable holder of a name, a System/Value person identifier and three Type/Value pairs named
 * for mobile, telephone and e-mail. The three pairs share one type, so only the property name
 * tells them apart.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;
using TALRITIX.eHealth.IK.Model.EHealthBase;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B2EC00B6-15C0-48EA-A8D8-1C2CAF0FA1D5")]
    public class Authorizer : IAuthorizer
    {
        public string Name { get; set; }

        public IdentifierSystemValue PersonIdentifier { get; set; }

        public IdentifierTypeValue MobileCommunication { get; set; }

        public IdentifierTypeValue TelephoneCommunication { get; set; }

        public IdentifierTypeValue EmailCommunication { get; set; }
    }
}
