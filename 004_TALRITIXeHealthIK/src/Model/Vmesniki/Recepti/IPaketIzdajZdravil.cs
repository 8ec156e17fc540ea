using System;
using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Recepti
{
    /// <summary>
    /// Vsebuje podatke o izdaji predpisanih zdravil, ki se izvajajo izven Združene kartice in CEZIH-a.
    /// </summary>
    public interface IPaketIzdajZdravil
    {
        /// <summary>
        /// Vsebuje podatke o posameznih izdajah predpisanih zdravil.
        /// </summary>
        IzdajaZdravila[] IzdajeZdravil { get; set; }

        /// <summary>
        /// Datum paketa izdaj.
        /// </summary>
        /// <remarks>
        /// Datum in čas (zapis kot v UTC - [Letnica]-[Mesec]-[Dan]T[Ura]:[Minute]:[Sekunde] - 2011-06-29T09:00:00+01:00) spremljanja paketa dokumentov tipa "Izdaja predpisanih zdravil".
        /// </remarks>
        DateTime DatumPaketa { get; set; }
    }
}
