/*
 * Describes one active ingredient by its code and name, together with its Jakost.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;

namespace TALRITIX.eHealth.IK.Model.Recepti.Zdravila
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E1E19D66-71D8-4F66-8B35-9D78B021C864")]
    public class Ucinkovina : IUcinkovina
    {
        public Ucinkovina()
        {
            // Jakost is created up front, so a new instance never has it null unless a caller
            // later sets it to null.
            Jakost = new Jakost();
        }

        public string Sifra { get; set; }
        public string Naziv { get; set; }
        public Jakost Jakost { get; set; }
    }
}
