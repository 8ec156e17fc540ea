/*
 * Odgovor subclass, marked for COM access only through its interface, that returns
 * RevizijskaSledRezultatIskanja results as an array, which stays null until it is assigned.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Recepti;

namespace TALRITIX.eHealth.IK.Model
{
    [Serializable]
    [ClassInterface( ClassInterfaceType.None )]
    [Guid( "4A1AD5A4-09BE-4E3E-A8B7-0385B99D1291" )]
    public class PregledRevizijskeSlediOdgovor : Odgovor, Vmesniki.IPregledRevizijskeSlediOdgovor
    {
        public RevizijskaSledRezultatIskanja[] Rezultati { get; set; }
    }
}
