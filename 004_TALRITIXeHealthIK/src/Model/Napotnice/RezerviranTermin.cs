/*
 * Extends the free slot with the booked appointment's ID, patient, referral ID and health
 * activities, and overrides ToString to lead with IdTermina.
 */
using System;
using System.Runtime.InteropServices;

namespace TALRITIX.eHealth.IK.Model.Napotnice
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8D67A544-CFF0-4721-AA12-DB477B0614B4")]
    public class RezerviranTermin : ProstiTermin, Vmesniki.Napotnice.IRezerviranTermin
    {
        #region IRezerviranTermin Members

        public string IdTermina { get; set; }
		public EHealthBase.Pacient Pacient { get; set; }
        public string napotnicaId { get; set; }
		public EHealthBase.ZdravstvenaDejavnost[] ZdravstveneDejavnosti { get; set; }

        /// <summary>
        /// Placeholder {5} is passed last but printed first, so the string starts with "ID: " and
        /// IdTermina. The date still depends on the DatumDolocen flag and prints "/" when the flag
        /// is false.
        /// </summary>
        public override string ToString()
        {
            return String.Format("ID: {5}, Storitev: {0}, Datum: {1}, HOSId: {2}, Opis: {3}, Institucija: {4}", 
                                (SifraStoritve + " " + NazivStoritve),
                                (DatumDolocen ? Datum.ToString("dd.MM.yyyy HH:mm:ss") : "/"),
                                HOSId,
                                Opis,
                                (Institucija != null ? Institucija.IdBPI : null),
                                IdTermina);
        }

        #endregion
    }
}
