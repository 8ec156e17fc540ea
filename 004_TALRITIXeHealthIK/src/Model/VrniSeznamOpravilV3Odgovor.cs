/*
 * Odgovor subclass, marked for COM access only through its interface, that returns an array of
 * Opravilo objects from the Napotnice model.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Model
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "3B398EDC-AA3C-4097-A80F-69ED75E8A757" )]
    public class VrniSeznamOpravilV3Odgovor : Odgovor, Vmesniki.IVrniSeznamOpravilV3Odgovor
    {
        public Opravilo[] Opravila { get; set; }
    }
}
