/*
 * Contract for a contraindication check result: an error text, unknown items, a transaction id, a
 * status, and per-item results.
 */
using System;

using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
    public interface IKontraindikacije
    {
        String Napaka { get; set; }

        /// <summary>
        /// Unlike IAnalizaWADA, unknown items here are full Zdravilo objects rather than strings.
        /// </summary>
        TALRITIX.eHealth.IK.Model.Recepti.Zdravila.Zdravilo[] NeznanaZdravila { get; set; }

        String IdTransakcije { get; set; }

        Model.Interakcije.Status Status { get; set; }

        Model.Interakcije.KontraindikacijaZdravilo[] KontraindikacijeZdravilo { get; set; }
    }
}
