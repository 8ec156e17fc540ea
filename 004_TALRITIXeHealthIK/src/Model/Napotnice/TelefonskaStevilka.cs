/*
 * Plain phone-number data for COM clients: a Stevilka string, a SifraDrzave string, a TipTelefona
 * value and a Dodatna string, with no checks or formatting.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Napotnice
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2D80081A-E812-4D4A-B394-F3B9C5F3F05A")]
    public class TelefonskaStevilka : Vmesniki.Napotnice.ITelefonskaStevilka
    {
        #region ITelefonskaStevilka Members

        public string Stevilka { get; set; }
        public string SifraDrzave { get; set; }
        public S24TipTelefona TipTelefona { get; set; }
        public string Dodatna { get; set; }

        #endregion
    }
}
