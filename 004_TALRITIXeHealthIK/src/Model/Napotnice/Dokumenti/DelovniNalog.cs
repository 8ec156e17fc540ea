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
    /// Delovni nalog za fizioterapijo
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("37B98FB9-4899-485F-B5AB-F4B3E01337F9")]
    public class DelovniNalog : Model.Dokumenti.EHealthDocumentBase, Vmesniki.Napotnice.IDelovniNalog
    {
		/// <summary>
		/// verzija delovnega naloga
		/// </summary>
		public readonly string DelovniNalogVerzija;

        #region constructor's
		/// <summary>
		/// Inicializira nov objekt ključnih podatkov
		/// </summary>
        public DelovniNalog()
            :base()
        {
			// Fixed when the object is constructed and readonly afterwards, so every work order
			// built here reports version 1.0.
			this.DelovniNalogVerzija = "1.0";

            // Lets shared document code tell a physiotherapy work order apart from other documents
            // built on EHealthDocumentBase. Changing it changes how the document is classified.
            this.TipDokumenta = S01TipDokumenta.DelovniNalog;

            // Created here so Kontakt is not null after construction and callers can fill its
            // fields directly. Setting the property to null later removes that guarantee. The next
            // step makes regular urgency the default, so a new order is never left with an
            // undetermined urgency unless the caller changes it.
            this.Kontakt = new Kontakt();
			
            //urgency
            this.Nujnost = S22StopnjaNujnosti.Redno;	

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DelovniNalog" /> class.
        /// </summary>
        /// <param name="ihEnolicnaIdentifikacija">The ih enolicna identifikacija.</param>
        internal DelovniNalog(IHIdentifikacija ihEnolicnaIdentifikacija)
            : this()
        {
            // Chaining to this() applies the version, type, contact and urgency defaults first.
            // The identification is set only here because its setter is private, and it is marked
            // XmlIgnore, so it never appears in serialized output and has to be supplied again
            // when the object is rebuilt.
            this.IHEnolicnaIdentifikacija = ihEnolicnaIdentifikacija;
        }

        #endregion

        #region IDelovniNalog Members

        /// <summary>
        /// 1-16, tip delovnega naloga
        /// </summary>
        public S51NapotniDokumentTip DelovniNalogTip { get; set; }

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
        /// 1-19, papirnata identifikacija
        /// </summary>
        public string PapirnataIdentifikacija { get; set; }

        /// <summary>
        /// 1-20
        /// </summary>
        public Napotovalec Napotovalec { get; set; }

		/// <summary>
		/// 1-21
		/// </summary>
		public Napotnica Napotnica { get; set; }

        /// <summary>
        /// 1-22, Pacient
        /// </summary>
        public Pacient Pacient { get; set; }

        /// <summary>
        /// 1-25, status napotnice
        /// </summary>
        public S26StatusNapotnice Status { get; set; }

        /// <summary>
        /// 1-28, medij napotnice
        /// </summary>
        public S27Medij Medij { get; set; }

		/// <summary>
		/// 1-29, datum nastanka
		/// </summary>
		public NullableDateTime DatumNastanka { get; set; }

        /// <summary>
        /// 1-30, šifra vrste fizioterapevtske obravnave
        /// </summary>
        public S52VrstaFizioterapevtskeObravnave VrstaFizioterapevtskeObravnave { get; set; }

        /// <summary>
        /// <para>1-35.</para>
        /// Vzrok zaradi katerega se pošlje napotnica
        /// </summary>
        public EHealthCatalogValue Vzs { get; set; }

        /// <summary>
        /// 1-37, razlog obravnave
        /// </summary>
        public S14RazlogObravnave RazlogObravnave { get; set; }

        /// <summary>
        /// 1-38, nujnost naročanja
        /// </summary>
        public S22StopnjaNujnosti Nujnost { get; set; }

        /// <summary>
        /// 1-39, z opcijo veljavnost določimo časovno obdobje veljavnosti napotnice, npr. čez 10 dni od datuma, ko je napotnica izdana je napotnica veljavna
        /// </summary>
        public S31VeljavnostNapotnice TipVeljavnosti { get; set; }

        /// <summary>
        /// 1-40-1, v primeru, če v "Veljavnost" izberemo možnost "Datum", apliciramo veljavnost napotnice do tega datuma
        /// </summary>
        public string Veljavnost { get; set; }

        /// <summary>
        /// 1-41, kontakt, na telefonsko številko na kateri je bolnik dosegljiv, izvajalec kontaktira bolnika, npr. da mu sporoči kateri datum za termin mu je ponujen
        /// </summary>
        public Kontakt Kontakt { get; set; }

        /// <summary>
        /// 1-43, dodatni strukturirani podatki o napotnici, dodatni cenovni modeli za posamezne storitve, ali podatki pomembni za račun
        /// </summary>
        public VzrokZaNapotitev VzrokZaNapotitev { get; set; }

        /// <summary>
        /// 1-44, vsebina fizioterapevtske obravnave
        /// </summary>
        public VsebinaFizioterapevtskeObravnave VsebinaFizioterapevtskeObravnave { get; set; }

        /// <summary>
        /// 1-44-21
        /// </summary>
        public string CiljFizioterapevtskeObravnave { get; set; }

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
