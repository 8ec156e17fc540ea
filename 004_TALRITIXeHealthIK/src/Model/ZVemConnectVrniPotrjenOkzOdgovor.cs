/*
 * Odgovor subclass, marked for COM access only through its interface, that wraps one PodatkiOkz
 * object from the ZVemConnect model namespace.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "87EB54A9-4A61-4244-A37B-8BD9CEE22ECE" )]
    public class ZVemConnectVrniPotrjenOkzOdgovor : Odgovor, Vmesniki.IZVemConnectVrniPotrjenOkzOdgovor
    {
        public PodatkiOkz PodatkiOkz { get; set; }
    }
}
