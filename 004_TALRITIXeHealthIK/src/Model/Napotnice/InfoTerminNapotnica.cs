/*
 * Carries a description and two arrays of identifiers, and renders all three as one line of text.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice;

namespace TALRITIX.eHealth.IK.Model.Napotnice
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E8D06958-1260-4B34-9A26-A298297419B5")]
    public class InfoTerminNapotnica : IInfoTerminNapotnica
    {
        public string Opis { get; set; }
        public string[] SeznamNapotnicaId { get; set; }
        public string[] SeznamTerminId { get; set; }

		 /// <summary>
        /// Metoda vrací kompletně formátovaný text o napotnici napotitve, která obsahuje všechny
        /// vlastnosti třídy ve formátu jménovaného pole.
        /// </summary>
        public override string ToString()
        {
            // A null array prints as the word null, while an empty one prints as [], so the two
            // cases stay distinguishable; {"7","9"} becomes [7, 9].
            var napotnice = (SeznamNapotnicaId == null) ? "null" : "[" + string.Join(", ", SeznamNapotnicaId) + "]";
			var termini = (SeznamTerminId == null) ? "null" : "[" + string.Join(", ", SeznamTerminId) + "]";
			// A null Opis adds nothing to the text, because string concatenation treats null as
			// empty.
			return "Opis: " + Opis + ", SeznamNapotnicaId: " + napotnice + ", SeznamTerminId: " + termini;
		}
	}
}
