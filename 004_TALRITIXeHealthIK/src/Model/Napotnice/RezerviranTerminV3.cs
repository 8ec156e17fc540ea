/*
 * Booked appointment built on ProstiTerminV3. It adds the appointment and referral IDs, the
 * patient, the referral diagnosis, booking conditions, status, health activities and team data for
 * COM clients.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Napotnice
{
    /// <summary>
    /// The bool flags KontrolniPregled, ZahtevanZdravnik and SeznanjenZDrugimiTermini are hidden in
    /// SpremenjenTerminV3 by NullableBoolean members of the same names, and its XML overrides make
    /// the serializer skip the bool versions declared here.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("7CE6B023-086A-4C60-A8C8-194D7FB54C9C")]
    public class RezerviranTerminV3 : ProstiTerminV3, Vmesniki.Napotnice.IRezerviranTerminV3
    {
        #region IRezerviranTermin Members

        public string TerminId { get; set; }
		public Pacient Pacient { get; set; }
        public string NapotnicaId { get; set; }
        public string NapotnicaDiagnoza { get; set; }

        //1-40
        public bool KontrolniPregled { get; set; }
        //1-40-2
        public bool ZahtevanZdravnik { get; set; }
        //1-40-3
        public bool SeznanjenZDrugimiTermini { get; set; }
        
        //1-40-4
        public NullableBoolean TerminPoPotekuZakonskihRokov { get; set; }
        //1-40-5
        public S38ZeljePacienta ZahtevaPacienta { get; set; }
        //1-40-6
        public S39MedicinskoPogojeno MedicinskoPogojeno { get; set; }
        //1-40-7
        public string PisarnaOpombe { get; set; }
		//1-40-8
		public string LokacijaOpis { get; set; }
		//1-40-9
		public NullableDateTime ZahtevanDatum { get; set; }

        //1-44-1
        public S46RezerviranTerminStatus StatusTermina { get; set; }

		public ZdravstvenaDejavnost[] ZdravstveneDejavnosti { get; set; }

        //1-51-1
        public string ZahtevanZdravnikIdBpi { get; set; }
        
        //1-53-1
        public string ZdravstveniTimId { get; set; }

        /// <summary>
        /// Unlike RezerviranTermin, the date is printed without any flag check. The ID comes from
        /// TerminId through placeholder {5}, and HosId and Datum come from ProstiTerminV3.
        /// </summary>
        public override string ToString()
        {
            return String.Format("ID: {5}, Storitev: {0}, Datum: {1}, HOSId: {2}, Opis: {3}, Institucija: {4}",
                                (SifraStoritve + " " + NazivStoritve),
                                Datum.ToString("dd.MM.yyyy HH:mm:ss"),
                                HosId,
                                Opis,
                                (Institucija != null ? Institucija.IdBPI : null),
                                TerminId);
        }

        #endregion
    }
}
