/*
 * Odgovor subclass, marked for COM access only through its interface, that adds one OpraviloId
 * string to the shared response data.
 */
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "9E1278F2-6AB0-489A-BBA1-3381BC06CCB8" )]
    public class NovoOpraviloV3Odgovor : Odgovor, Vmesniki.INovoOpraviloV3Odgovor
    {
        public string OpraviloId { get; set; }
    }
}
