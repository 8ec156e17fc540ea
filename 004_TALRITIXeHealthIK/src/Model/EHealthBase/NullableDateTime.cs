/*
 * Holds a DateTime in a class whose reference may be null. ToString prints day.month.year and then
 * hours:minutes:seconds on a 24-hour clock after "Vrednost: ".
 */
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.EHealthBase
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "335F2FE8-60EA-4AF2-B28F-684092F492A8" )]
    public class NullableDateTime : INullableDateTime
    {
        public DateTime Vrednost { get; set; }

        public override string ToString()
        {
            return string.Format( "Vrednost: {0}", Vrednost.ToString( "dd.MM.yyyy HH:mm:ss" ) );
        }
    }
}
