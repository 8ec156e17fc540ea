/*
 * Changed-appointment data that adds a new date, new referral ID, rebooking reason and coefficient
 * to a booked appointment. It redeclares three inherited flags as NullableBoolean and supplies XML
 * attribute overrides so that serialization uses only these new members.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Helpers;

namespace TALRITIX.eHealth.IK.Model.Napotnice
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("96E54C16-C173-4D7F-9FDC-503F28633B94")]
    public class SpremenjenTerminV3 : RezerviranTerminV3, Vmesniki.Napotnice.ISpremenjenTerminV3
    {
        /// <summary>
        /// Built once in the static constructor and shared by every instance. It marks the
        /// RezerviranTerminV3 bool flags that this class hides as XmlIgnore.
        /// </summary>
        private static readonly XmlAttributeOverridesHelper attrOverrides;
        
        static SpremenjenTerminV3()
        {
            attrOverrides = new XmlAttributeOverridesHelper();
			XmlAttributes ignore = new XmlAttributes { XmlIgnore = true };
			
            attrOverrides.Add(typeof(RezerviranTerminV3), "KontrolniPregled", ignore);
            attrOverrides.Add(typeof(RezerviranTerminV3), "ZahtevanZdravnik", ignore);
            attrOverrides.Add(typeof(RezerviranTerminV3), "SeznanjenZDrugimiTermini", ignore);
        }

        /// <summary>
        /// Runs after the base constructors, so Nujnost starts as NiDoloceno in place of any
        /// default set there.
        /// </summary>
        public SpremenjenTerminV3()
        {
            this.Nujnost = S22StopnjaNujnosti.NiDoloceno;
        }

        //1-31-1
        public NullableDateTime DatumNov { get; set; }

        //1-34-1
        public string NapotnicaNovId { get; set; }

        //1-40-1
        public NullableBoolean KontrolniPregled { get; set; }

        //1-41-1
        public NullableBoolean ZahtevanZdravnik { get; set; }

		//1-42-1
        public NullableBoolean SeznanjenZDrugimiTermini { get; set; }
        
        //1-45-1
        public S48RazlogZaPrenarocanje RazlogZaPrenarocanje { get; set; }
        
        //1-46-1
        public NullableDecimal KoeficientZaPrenarocanje { get; set; }

        public string RazlogZaSprememboStopnjeNujnosti { get; set; }

        /// <summary>
        /// The new modifier hides any inherited method with this name, so a caller must go through
        /// SpremenjenTerminV3 to get these overrides.
        /// </summary>
        internal static new XmlAttributeOverridesHelper GetSerializationXmlAttributeOverrides()
        {
            return attrOverrides;
        }

        /// <summary>
        /// Prints "/" for a null DatumNov and for an empty or null NapotnicaId or NapotnicaNovId.
        /// For example, with DatumNov null the text contains "Nov datum: /".
        /// </summary>
        public override string ToString()
        {
            return String.Format("ID: {5}, Storitev: {0}, Datum: {1}, Nov datum: {6}, HOSId: {2}, Opis: {3}, Institucija: {4}, Napotnica: {7}, Nova napotnica: {8}",
                                (SifraStoritve + " " + NazivStoritve),
                                Datum.ToString("dd.MM.yyyy HH:mm:ss"),
                                HosId,
                                Opis,
                                (Institucija != null ? Institucija.IdBPI : null),
                                TerminId,
                                ((DatumNov != null) ? DatumNov.Vrednost.ToString("dd.MM.yyyy HH:mm:ss") : "/"),
                                (!String.IsNullOrEmpty(NapotnicaId) ? NapotnicaId : "/"),
                                (!String.IsNullOrEmpty(NapotnicaNovId) ? NapotnicaNovId : "/"));
                                
        }
    }
}
