/*
 * A plain holder for three strings, Sifra, Naziv and Receptura, with no validation or defaults.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;

namespace TALRITIX.eHealth.IK.Model.Recepti.Zdravila
{
	/// <summary>
	/// ClassInterfaceType.None exposes the object to COM only through IMagistralniPripravek.
	/// </summary>
	[Serializable]
	[ClassInterface(ClassInterfaceType.None)]
    [Guid("A49E6489-E5F5-46A6-B170-F6D35578D844")]
    public class MagistralniPripravek : IMagistralniPripravek
    {
        /* Šifra magistralnega pripravka */
        public string Sifra { get; set; }
        /* Naziv magistralnega pripravka */
        public string Naziv { get; set; }
        /* Receptura magistralnega pripravka */
        public string Receptura { get; set; }
    }
}
