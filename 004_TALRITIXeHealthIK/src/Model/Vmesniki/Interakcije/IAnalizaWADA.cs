/*
 * Contract for a WADA analysis result: the WADAZdravilo entries, the unknown items as plain
 * strings rather than Zdravilo objects, an error text, a transaction id, and a status.
 */
using System;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
    public interface IAnalizaWADA
    {
        Model.Interakcije.WADAZdravilo[] Zdravila { get; set; }
        String [] NeznanaZdravila { get; set; }
        String Napaka { get; set; }
        String IdTransakcije { get; set; }
        Model.Interakcije.Status Status { get; set; }
    }
}
