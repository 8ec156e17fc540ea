using System;
using System.Runtime.InteropServices;
using System.Xml.Schema;
using System.Xml.Serialization;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Recepti;

namespace TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti
{
    /// <summary>
    /// A referral document. The fixed Guid keeps registered COM clients bound to this class. The
    /// public constructor sets every default, and the internal constructor chains to it before
    /// adding the identification.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("DDC69199-77ED-48EE-9EF3-E5960643ED9A")]
    public class Napotnica : Model.Dokumenti.EHealthDocumentBase, Vmesniki.Napotnice.INapotnica
    {
		/// <summary>
		/// verzija napotnice
		/// </summary>
		public readonly string VerzijaNapotnice;

        #region constructor's
		/// <summary>
		/// Inicializira nov objekt ključnih podatkov
		/// </summary>
        public Napotnica()
            :base()
        {
			// Set once in the constructor and readonly afterwards, so every referral built here
			// reports version 1.0. After the version and document type, the constructor creates
			// Kartoteka and Kontakt so neither is null after construction, makes regular urgency
			// the default, and fixes the referral document type.
			this.VerzijaNapotnice = "1.0";

			// Marks the document as a referral for shared EHealthDocumentBase code, so changing it
			// changes how the document is classified. NapotniDokumentTip, set a few lines below,
			// is get-only. This constructor is the only place it can be assigned, so every
			// instance stays at Napotitev, and callers cannot change it afterwards.
			this.TipDokumenta = S01TipDokumenta.Napotnica;

            //custodian
            this.Kartoteka = new Kartoteka();
			
			//performer
			this.Kontakt = new Kontakt();
			
            //urgency
            this.Nujnost = S22StopnjaNujnosti.Redno;
			
			//1-23, tip napotitve
			this.NapotniDokumentTip = S51NapotniDokumentTip.Napotitev;

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Napotnica" /> class.
        /// </summary>
        /// <param name="ihEnolicnaIdentifikacija">The ih enolicna identifikacija.</param>
        internal Napotnica(IHIdentifikacija ihEnolicnaIdentifikacija)
            : this()
        {
            // Chaining to this() applies all defaults before the identification is stored. Only
            // this constructor can set it because the setter is private. It is marked XmlIgnore,
            // so it is never serialized and must be supplied again when an object is rebuilt from
            // XML.
            this.IHEnolicnaIdentifikacija = ihEnolicnaIdentifikacija;
        }
        #endregion

        #region INapotnica Members

        /// <summary>
        /// 1-23, napotni dokument, vedno je Napotitev
        /// </summary>
        public S51NapotniDokumentTip NapotniDokumentTip { get; }

        /// <summary>
        /// enolična identifikacija napotnice
        /// </summary>
        [XmlIgnore]
        public IHIdentifikacija IHEnolicnaIdentifikacija { get; private set; }

        /// <summary>
        /// 1-18, interna identifikacija
        /// </summary>
        public string InternaIdentifikacija { get; set; }

        /// <summary>
        /// 1-20
        /// </summary>
        public Napotovalec Napotovalec { get; set; }

        /// <summary>
        /// 1-21, izvajalec na katerega se nanaša napotnica
        /// </summary>
        public Izvajalec Izvajalec { get; set; }

        /// <summary>
        /// 1-22, Pacient
        /// </summary>
        public Pacient Pacient { get; set; }

        /// <summary>
        /// IH enolična identifkacija prejšnje napotnice
        /// </summary>
        public string PrejsnjaEnolicnaIdentifikacija { get; set; }

        /// <summary>
        /// 1-25, status napotnice
        /// </summary>
        public S26StatusNapotnice Status { get; set; }

        /// <summary>
        /// 1-28, medij napotnice
        /// </summary>
        public S27Medij Medij { get; set; }

        /// <summary>
        /// 1-29, datum hospitalizacije
        /// </summary>
        public NullableDateTime DatumHospitalizacije { get; set; }

		/// <summary>
		/// 1-30, datum nastanka
		/// </summary>
		public NullableDateTime DatumNastanka { get; set; }

		/// <summary>
		/// 1-33, koda storitve
		/// </summary>
		public string SifraStoritve { get; set; }

        /// <summary>
        /// 1-35, stran storitve
        /// </summary>
        public S28StranStoritve StranStoritve { get; set; }

        /// <summary>
        /// 1-36, obseg preiskav potrebnih v obravnavi
        /// </summary>
        public bool ObsegPreiskava { get; set; }

        /// <summary>
        /// 1-36, obseg preiskav potrebnih v obravnavi
        /// </summary>
        public bool ObsegObravnava { get; set; }

        /// <summary>
        /// 1-36, obseg preiskav potrebnih v obravnavi
        /// </summary>
        public bool ObsegSpecialist { get; set; }

        /// <summary>
        /// 1-37, razlog obravnave
        /// </summary>
        public S14RazlogObravnave RazlogObravnave { get; set; }

        /// <summary>
        /// 1-38, nujnost naročanja
        /// </summary>
        public S22StopnjaNujnosti Nujnost { get; set; }

        /// <summary>
        /// 1-38-1, prednost nosečnost, v primeru da obstaja obrazložitev prednosti
        /// </summary>
        public Opcija PrednostNosecnost { get; set; }

        /// <summary>
        /// 1-38-3, prednost dojenje
        /// </summary>
        public Opcija PrednostDojenje { get; set; }

        /// <summary>
        /// 1-38-5, prednost preventiva
        /// </summary>
        public Opcija PrednostPreventiva { get; set; }

        /// <summary>
        /// 1-38-7, prednost nezmožnost
        /// </summary>
        public Opcija PrednostNezmoznost { get; set; }

        /// <summary>
        /// 1-39, z opcijo veljavnost določimo časovno obdobje veljavnosti napotnice, npr. čez 10 dni od datuma, ko je napotnica izdana je napotnica veljavna
        /// </summary>
        public S31VeljavnostNapotnice TipVeljavnosti { get; set; }

        /// <summary>
        /// 1-40-1, v primeru, če v "Veljavnost" izberemo možnost "Datum", apliciramo veljavnost napotnice do tega datuma
        /// </summary>
        public string Veljavnost { get; set; }

        /// <summary>
        /// 1-41, datum podanega termina
        /// </summary>
        public NullableDateTime ZahtevaniDatumTermina { get; set; }
        
        /// <summary>
        /// 1-41-1
        /// </summary>
        public NullableDateTime DatumTermina { get; set; }

        /// <summary>
        /// 1-42-1, kontakt, na telefonsko številko na kateri je bolnik dosegljiv, izvajalec kontaktira bolnika, npr. da mu sporoči kateri datum za termin mu je ponujen
        /// </summary>
        public Kontakt Kontakt { get; set; }

        /// <summary>
        /// 1-42-3
        /// </summary>
        public string PoskodbaSifraZavarovalca { get; set; }

        /// <summary>
        /// 1-42-4
        /// </summary>
        public NullableDateTime DatumPoskodbe { get; set; }

        /// <summary>
        /// 1-42-5
        /// </summary>
        public string RazlogNapotitve { get; set; }

        /// <summary>
        /// 1-18-5
        /// </summary>
        public string SifraRazlogaNapotitve { get; set; }

        /// <summary>
        /// 1-51, razlog za ponovitev - ponovno napotujemo istega bolnika z isto napotnico (narocnina)
        /// </summary>
        public Kartoteka Kartoteka { get; set; }

        /// <summary>
        /// 1-57, šifra razloga razveljavitve napotnice, uveljavi se v primeru, če želimo razveljaviti napotnico preden smo za njo prejeli termin
        /// </summary>
        public S36RazlogRazveljavitveNapotnice RazlogRazveljavitveSifra { get; set; }

        /// <summary>
        /// 1-57-1
        /// </summary>
        public string RazlogRazveljavitve { get; set; }
        #endregion
    }
}
