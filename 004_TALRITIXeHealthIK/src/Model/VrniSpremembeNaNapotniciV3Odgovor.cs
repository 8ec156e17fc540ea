using System;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'VrniSpremembeNaNapotniciV3'
    /// 
    /// <para>
    /// Opis: Metoda vrne seznam dogodkov na napotnici. Trenutno vrne podatke o podpisu in
    /// potrdilu napotnice, preklicu ter spremembi datuma od do. Če napotnica še ni bila
    /// podpisana ali ni bilo nobenih sprememb, se ob K2 v XML oknu vrne tekst: "No
    /// referral events found". Pri K1 se podatki vrnejo brez sporočila.
    /// V primeru neuspešne avtentikacije ali avtorizacije vrne 401 Unauthorized.
    /// V primeru napake vrne opis napake s statusno kodo.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D967FD1A-439F-4B31-8B5A-7E67E2E83728")]
    public class VrniSpremembeNaNapotniciV3Odgovor : Odgovor, IVrniSpremembeNaNapotniciV3Odgovor
    {
        /// <summary>
        /// Instanca SpremembaNaNapotnici,
        /// ki predstavljajo vse spremembe na napotnice.
        /// </summary>
        public SpremembaNaNapotniciV3[] SpremembeNaNapotnici { get; set; }
    }
}
