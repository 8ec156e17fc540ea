/*
 * Serializable pair of health activity codes, marked for COM access only through its interface.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;
using TALRITIX.eHealth.IK.Model.Vmesniki.EHealthBase;

namespace TALRITIX.eHealth.IK.Model.EHealthBase
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "88D217B6-1EB9-4E61-9DBB-AE5567F1C118" )]
    public class ZdravstvenaDejavnost : IZdravstvenaDejavnost
    {
        public String SifraZdravstveneDejavnosti1 { get; set; }
        public String SifraZdravstveneDejavnosti2 { get; set; }
        /// <summary>
        /// Joins both codes with a dot and puts "?" in place of a null code. For example, "302" and
        /// null give "ZdravstvenaDejavnost: 302.?". An empty string stays empty rather than
        /// becoming "?".
        /// </summary>
        public override string ToString()
        {
            return String.Format( "ZdravstvenaDejavnost: {0}.{1}", ( SifraZdravstveneDejavnosti1 == null ? "?" : SifraZdravstveneDejavnosti1 ), ( SifraZdravstveneDejavnosti2 == null ? "?" : SifraZdravstveneDejavnosti2 ) );
        }
    }
}
