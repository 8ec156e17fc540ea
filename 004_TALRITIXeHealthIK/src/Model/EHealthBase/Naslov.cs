/*
 * Serializable address record, marked for COM access only through its interface, that combines
 * street data with nested Posta and Drzava objects and with municipality and region values.
 * Institucija and Pacient read the street, house number, Posta and Drzava to build their one-line
 * address text.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Vmesniki.EHealthBase;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;

namespace TALRITIX.eHealth.IK.Model.EHealthBase
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "CF820F43-D7AE-409C-8647-3BA98C671DD9" )]
    public class Naslov : Vmesniki.EHealthBase.INaslov
    {
        public S25TipNaslova TipNaslova { get; set; }
        public String Ulica { get; set; }
        public String HisnaStevilka { get; set; }
        public Posta Posta { get; set; }
        public Drzava Drzava { get; set; }
        public String SifraObcine { get; set; }
        public String NazivObcine { get; set; }
        public S34Regija Regija { get; set; }
    }
}
