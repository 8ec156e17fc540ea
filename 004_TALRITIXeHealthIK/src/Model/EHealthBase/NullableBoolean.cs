/*
 * Holds a bool in a class so the value can be missing as a null reference, which a plain bool
 * cannot be. ToString gives "Vrednost: True" or "Vrednost: False".
 */
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.EHealthBase
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "8FAFC028-A24B-4190-B764-910928C5F527" )]
    public class NullableBoolean : INullableBoolean
    {
        public bool Vrednost { get; set; }

        public override string ToString()
        {
            return string.Format( "Vrednost: {0}", Vrednost.ToString() );
        }
    }
}
