using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'NapotnicaPorabljena'
    /// 
    /// <para>
    /// Opis: Metoda sporoči, da se napotnice ne da več rezervirati ali preklicati,
    /// ker je  rezervacija ali preklic neuspešen. V kolikor termin s podanim ID-jem ni najden metoda vrne napako (novo).
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("DF4ABCD1-B6C8-4248-B9A8-623DE9DAB3E5")]
    public class NapotnicaPorabljenaOdgovor : Odgovor, INapotnicaPorabljenaOdgovor
    {
        /// <summary>
        /// Seznam instanc InfoTerminNapotnica,
        /// ki predstavljajo vse termine napotnice.
        /// </summary>
        public InfoTerminNapotnica[] SeznamInfoTerminNapotnica { get; set; }
    }
}
