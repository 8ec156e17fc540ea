/*
 * Holds a decimal in a class whose reference may be null. ToString prints the value in the current
 * culture's default decimal format after "Vrednost: ".
 */
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.EHealthBase
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "F6591A01-8D80-4029-AFF2-ECD3A5A56742" )]
    public class NullableDecimal : INullableDecimal
    {
        public Decimal Vrednost { get; set; }

        public override string ToString()
        {
            return string.Format( "Vrednost: {0}", Vrednost.ToString() );
        }
    }
}
