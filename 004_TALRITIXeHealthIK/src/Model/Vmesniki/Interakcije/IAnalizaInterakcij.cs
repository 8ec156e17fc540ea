/*
 * Contract for an analysis result: the interactions found, their monographs, the unrecognized
 * Zdravilo entries, an error text, a transaction id, and a status.
 */
using System;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
    public interface IAnalizaInterakcij
    {
        Model.Interakcije.Interakcija[] Interakcije { get; set; }
        Model.Interakcije.Monografija[] Monografije { get; set; }
        String Napaka { get; set; }
        Zdravilo[] NeznanaZdravila { get; set; }
        String IdTransakcije { get; set; }

        Model.Interakcije.Status Status { get; set; }

        /// <summary>
        /// This is the only method declared in these interfaces. How it chooses a Monografija for
        /// the given Interakcija, and what it returns when none matches, is left to the
        /// implementer.
        /// </summary>
        Model.Interakcije.Monografija PoisciMonografijo(Model.Interakcije.Interakcija interakcija);
    }
}
