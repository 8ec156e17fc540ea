/*
 * Doctor record that extends ZdravstveniDelavec with a doctor kind. ToString appends ",
 * VrstaZdravnika: " and the enum value to the text from the base worker ToString.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Vmesniki.EHealthBase;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;

namespace TALRITIX.eHealth.IK.Model.EHealthBase
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "B74F4172-8BCC-4140-99BA-9203BC26C537" )]
    public class Zdravnik : ZdravstveniDelavec, Vmesniki.EHealthBase.IZdravnik
    {
        public S04VrstaZdravnika VrstaZdravnika { get; set; }

        public override string ToString()
        {
            return String.Format( "{0}, VrstaZdravnika: {1}", base.ToString(), VrstaZdravnika );
        }
    }
}
