/*
 * Holds a single array of EHealthCatalogValue entries, FizioterapevtskiPostopki, reachable from
 * COM only through IVsebinaFizioterapevtskeObravnave.
 */
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.Napotnice
{
	[Serializable()]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("3437DBE7-A413-45FE-9132-DF2786D3B544")]
    public class VsebinaFizioterapevtskeObravnave: IVsebinaFizioterapevtskeObravnave
	{
		public EHealthCatalogValue[] FizioterapevtskiPostopki { get; set; }
	}
}
