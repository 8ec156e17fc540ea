/*
 * Serializable message, marked for COM access only through its interface, with an identifier,
 * code, description, operation status and an optional array of error detail strings.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "8F5667A0-DB7A-406F-B4B5-5645A9B3D5B1" )]
    public class Sporocilo : Vmesniki.ISporocilo
    {
        public string Id { get; set; }
        public string Sifra { get; set; }
        public string Opis { get; set; }

        public S11StatusOperacije Status { get; set; }

        public string[] SeznamPodrobnostiNapake { get; set; }
    }
}
