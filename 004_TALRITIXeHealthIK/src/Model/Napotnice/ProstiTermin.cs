/*
 * Data for a free appointment slot, exposed to COM through its interface. Because Datum and
 * DatumBlokTermina are non-nullable, the flags DatumDolocen and DatumBlokTerminaDolocen record
 * whether each date was set, and ToString reads DatumDolocen before printing the date.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Napotnice
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("FF78DB17-5A55-4811-8AB0-388C8921A448")]
    public class ProstiTermin : Vmesniki.Napotnice.IProstiTermin
    {
        #region IProstiTermin Members

        /// <summary>
        /// New slots start with Nujnost set to Redno, and a derived constructor can change it
        /// afterwards.
        /// </summary>
        public ProstiTermin()
        {
            this.Nujnost = S22StopnjaNujnosti.Redno;
        }

        public EHealthBase.Institucija Institucija { get; set; }
        public Pisarna Pisarna { get; set; }
        public string SifraStoritve { get; set; }
        public string NazivStoritve { get; set; }
        public S22StopnjaNujnosti Nujnost { get; set; }
        public DateTime Datum { get; set; }
        public bool DatumDolocen { get; set; }
        public DateTime DatumBlokTermina { get; set; }
        public bool DatumBlokTerminaDolocen { get; set; }
        public string Regija { get; set; }
        public string Opombe { get; set; }
        public string HOSId { get; set; }
        public string Opis { get; set; }
        public S23StatusTermina Status { get; set; }

        /// <summary>
        /// Prints "/" when DatumDolocen is false. When Institucija is null the institution field is
        /// empty, because String.Format renders null as empty. The service code and name are joined
        /// by a space, e.g. "A1 Pregled".
        /// </summary>
        public override string ToString()
        {
            return String.Format("Storitev: {0}, Datum: {1}, HOSId: {2}, Opis: {3}, Institucija: {4}", 
                                (SifraStoritve + " " + NazivStoritve),
                                (DatumDolocen ? Datum.ToString("dd.MM.yyyy HH:mm:ss") : "/"),
                                HOSId,
                                Opis,
                                (Institucija != null ? Institucija.IdBPI : null));
        }

        #endregion
    }
}
