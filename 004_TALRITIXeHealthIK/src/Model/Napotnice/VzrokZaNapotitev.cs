/*
 * Pairs an array of EHealthCatalogValue diagnosis entries with a free-text field, exposed to COM
 * only through IVzrokZaNapotitev.
 */
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.Napotnice
{
	[Serializable()]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("B3361BA7-07CE-4304-8B51-AD6895F1B22B")]
    public class VzrokZaNapotitev: IVzrokZaNapotitev
	{
		public EHealthCatalogValue[] Diagnoze { get; set; }
		public string DodatnaPojasnila { get; set; }
	}
}
