using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using System.Collections.Generic;
using System.Reflection;

namespace TALRITIX.eHealth.IK.Validation
{
    /// <summary>
    /// Razred z metodami za validacijo objektov pomembnih za multilateralne interakcije.
    /// </summary>
    public class InteractionValidator
    {
        private static readonly log4net.ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Validira seznam zdravil in učinkovin za namene poizvedbe po interakcijah (<see cref="prepareAndPrescribe.checkPrescriptions"/>).
        /// </summary>
        /// <param name="zdravila">Seznam <see cref="Zdravilo"/></param>
        /// <param name="cbzOnly">Ali se poizvedba izvaja samo po zdraviluh. Če je true, potem se ne sme podati tudi učinkovine.</param>
        public static void Validate(Zdravilo[] zdravila, bool cbzOnly)
        {
            // This overload always rejects a null or empty list.
            Validate(zdravila, cbzOnly, true);
        }

        /// <summary>
        /// Validira seznam zdravil in učinkovin za namene poizvedbe po interakcijah (<see cref="prepareAndPrescribe.checkPrescriptions"/>).
        /// </summary>
        /// <param name="zdravila">Seznam <see cref="Zdravilo"/></param>
        /// <param name="cbzOnly">Ali se poizvedba izvaja samo po zdraviluh. Če je true, potem se ne sme podati tudi učinkovine.</param>
        /// <param name="checkNullOrEmpty">Ali se generira napaka v primeru, da parameter zdravila ni podan.</param>
        public static void Validate(Zdravilo[] zdravila, bool cbzOnly, bool checkNullOrEmpty)
        {
            if (zdravila == null || zdravila.Length == 0)
            {
                // When checkNullOrEmpty is false, a null or empty list passes without any check.
                if (checkNullOrEmpty)
                    throw new SplosnaIzjema("Seznam zdravil za preverjanje interakcij ni podan.");
                return;
            }

            List<Zdravilo> lista = new List<Zdravilo>();
            foreach (var z in zdravila)
                lista.Add(z);

            lista.ForEach(zdravilo =>
            {
                // Each drug needs either a national code or at least one active substance.
                if (string.IsNullOrEmpty(zdravilo.NacionalnaSifra))
                {
                    if (zdravilo.Ucinkovine == null || zdravilo.Ucinkovine.Length == 0)
                        throw new SplosnaIzjema("Zdravilo v seznamu za preverjanje interakcij nima podane niti šifre zdravila, niti učinkovin.");
                }

                // When cbzOnly is true, any non-null substance array is rejected, even an empty
                // one.
                if (zdravilo.Ucinkovine != null)
                {
                    if (cbzOnly)
                        throw new SplosnaIzjema("Učinkovine niso dovoljene.");

                    List<Ucinkovina> ucList = new List<Ucinkovina>();
                    foreach (var u in zdravilo.Ucinkovine)
                        ucList.Add(u);

                    ucList.ForEach(ucinkovina =>
                    {
                        // Every substance that is given must carry a code, even when the drug also
                        // has a national code.
                        if (string.IsNullOrEmpty(ucinkovina.Sifra))
                            throw new SplosnaIzjema("V seznamu zdravil je podana učinkovina brez šifre.");
                    });
                }
            });
        }
    }
}
