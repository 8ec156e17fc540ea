namespace TALRITIX.eHealth.IK.Model.External {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mz.gov.si/eprescription")]
    public partial class PrescriptionQueryRecordType {
        
        private string tipReceptaField;
        
        private string vrstaListineField;
        
        private string idPaketaReceptovField;
        
        private string idPredpisaZdravilaField;
        
        private string idIzdajeZdravilaField;
        
        private string idIzdanegaZdravilaField;
        
        private string statusPredpisaZdravilaField;
        
        private System.DateTime datumPredpisaField;
        
        private System.DateTime datumIzdajeField;
        
        private bool datumIzdajeFieldSpecified;
        
        private string nacionalnaSifraZdravilaField;
        
        private string kratkoPoimenovanjeZdravilaField;
        
        private string tipKolicineZdravilaField;
        
        private string nacinIzdajeZdravilaField;
        
        private ulong steviloPredpisanihPonovitevField;
        
        private bool steviloPredpisanihPonovitevFieldSpecified;
        
        private ulong steviloPreostalihPonovitevField;
        
        private bool steviloPreostalihPonovitevFieldSpecified;
        
        private ulong steviloPreostalihIzdajField;
        
        private bool steviloPreostalihIzdajFieldSpecified;
        
        private string predpisanoSteviloOsnovnihEnotField;
        
        private string izdanoSteviloOsnovnihEnotField;
        
        private bool zamenjavaPredpisanegaZdravilaField;

        private string obvestiloZdravnikuField;
                
        private string tipTerapijeField;
        
        private string zdravnikIdBPIField;
        
        private string institucijaPredpisaIdBPIField;
        
        private string institucijaIzdajeIdBPIField;
        
        private System.DateTime datumVeljavnostiField;
        
        private bool datumVeljavnostiFieldSpecified;
        
        private string nacionalnaSifraPredpisanegaZdravilaField;
        
        private string kratkoPoimenovanjePredpisanegaZdravilaField;
        
        private string nacinDoplacilaField;
        
        private string razlogObravnaveField;
        
        private bool nujnoField;
        
        private bool nujnoFieldSpecified;
        
        private bool nujnoZdravljenjeField;
        
        private bool nujnoZdravljenjeFieldSpecified;
        
        private bool neZamenjujField;
        
        private bool neZamenjujFieldSpecified;
        
        private string navodiloFaramcevtuField;
        
        private string navodiloPacientuField;
        
        private bool vRokeZdravnikuField;
        
        private bool vRokeZdravnikuFieldSpecified;
        
        private string farmacevtIdBPIField;
        
        private string predpisanaEnotaMereField;
        
        private string predpisanaKolicinaZdravilaField;
        
        private string klasifikacijaReceptaField;
        
        private string patientIdField;
        
        private PrescriptionQueryRecordTypeKonzultacija konzultacijaField;
        
        private bool konzultacijaFieldSpecified;
        
        private PrescriptionQueryRecordTypeSistemskoSporocilo sistemskoSporociloField;
        
        private bool sistemskoSporociloFieldSpecified;
        
        private string frekvencaField;
        
        private string tipFrekvenceField;
        
        private string gledeNaHranoField;
        
        private bool izdanoBrezPredpisaField;
        
        private bool izdanoBrezPredpisaFieldSpecified;
        
        private string zdravnikNazivField;
        
        private string farmacevtNazivField;
        
        private string institucijaPredpisaNazivField;
        
        private string institucijaIzdajeNazivField;
        
        private string zdravnikTelefonField;
        
        private string izbranaLekarnaField;
        
        private System.DateTime datumZadnjeIzdajeField;
        
        private bool datumZadnjeIzdajeFieldSpecified;
        
        private string idPapirnategaReceptaField;
        
        private ulong zdruzeneIzdajeField;
        
        private bool zdruzeneIzdajeFieldSpecified;
        
        private bool dodatnaSkatlicaIzdanaField;
        
        private bool dodatnaSkatlicaIzdanaFieldSpecified;
        
        private bool prekoracitevOdmerkaField;
        
        private bool prekoracitevOdmerkaFieldSpecified;
        
        private string nacinPlacilaField;
        
        private string recepturaField;
        
        private System.DateTime predvidenDatumNaslednjeIzdajeField;
        
        private bool predvidenDatumNaslednjeIzdajeFieldSpecified;
        
        private string izdajaRecepturaField;
        
        private bool izdajaVTujiniField;
        
        private bool izdajaVTujiniFieldSpecified;
        
        private string izdajaVTujiniIdField;
        
        private string izdajaVTujiniSifraDrzaveField;
        
        public string TipRecepta {
            get {
                return this.tipReceptaField;
            }
            set {
                this.tipReceptaField = value;
            }
        }
        
        public string VrstaListine {
            get {
                return this.vrstaListineField;
            }
            set {
                this.vrstaListineField = value;
            }
        }
        
        public string IdPaketaReceptov {
            get {
                return this.idPaketaReceptovField;
            }
            set {
                this.idPaketaReceptovField = value;
            }
        }
        
        public string IdPredpisaZdravila {
            get {
                return this.idPredpisaZdravilaField;
            }
            set {
                this.idPredpisaZdravilaField = value;
            }
        }
        
        public string IdIzdajeZdravila {
            get {
                return this.idIzdajeZdravilaField;
            }
            set {
                this.idIzdajeZdravilaField = value;
            }
        }
        
        public string IdIzdanegaZdravila {
            get {
                return this.idIzdanegaZdravilaField;
            }
            set {
                this.idIzdanegaZdravilaField = value;
            }
        }
        
        public string StatusPredpisaZdravila {
            get {
                return this.statusPredpisaZdravilaField;
            }
            set {
                this.statusPredpisaZdravilaField = value;
            }
        }
        
        public System.DateTime DatumPredpisa {
            get {
                return this.datumPredpisaField;
            }
            set {
                this.datumPredpisaField = value;
            }
        }
        
        public System.DateTime DatumIzdaje {
            get {
                return this.datumIzdajeField;
            }
            set {
                this.datumIzdajeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DatumIzdajeSpecified {
            get {
                return this.datumIzdajeFieldSpecified;
            }
            set {
                this.datumIzdajeFieldSpecified = value;
            }
        }
        
        public string NacionalnaSifraZdravila {
            get {
                return this.nacionalnaSifraZdravilaField;
            }
            set {
                this.nacionalnaSifraZdravilaField = value;
            }
        }
        
        public string KratkoPoimenovanjeZdravila {
            get {
                return this.kratkoPoimenovanjeZdravilaField;
            }
            set {
                this.kratkoPoimenovanjeZdravilaField = value;
            }
        }
        
        public string TipKolicineZdravila {
            get {
                return this.tipKolicineZdravilaField;
            }
            set {
                this.tipKolicineZdravilaField = value;
            }
        }
        
        public string NacinIzdajeZdravila {
            get {
                return this.nacinIzdajeZdravilaField;
            }
            set {
                this.nacinIzdajeZdravilaField = value;
            }
        }
        
        public ulong SteviloPredpisanihPonovitev {
            get {
                return this.steviloPredpisanihPonovitevField;
            }
            set {
                this.steviloPredpisanihPonovitevField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SteviloPredpisanihPonovitevSpecified {
            get {
                return this.steviloPredpisanihPonovitevFieldSpecified;
            }
            set {
                this.steviloPredpisanihPonovitevFieldSpecified = value;
            }
        }
        
        public ulong SteviloPreostalihPonovitev {
            get {
                return this.steviloPreostalihPonovitevField;
            }
            set {
                this.steviloPreostalihPonovitevField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SteviloPreostalihPonovitevSpecified {
            get {
                return this.steviloPreostalihPonovitevFieldSpecified;
            }
            set {
                this.steviloPreostalihPonovitevFieldSpecified = value;
            }
        }
        
        public ulong SteviloPreostalihIzdaj {
            get {
                return this.steviloPreostalihIzdajField;
            }
            set {
                this.steviloPreostalihIzdajField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SteviloPreostalihIzdajSpecified {
            get {
                return this.steviloPreostalihIzdajFieldSpecified;
            }
            set {
                this.steviloPreostalihIzdajFieldSpecified = value;
            }
        }
        
        public string PredpisanoSteviloOsnovnihEnot {
            get {
                return this.predpisanoSteviloOsnovnihEnotField;
            }
            set {
                this.predpisanoSteviloOsnovnihEnotField = value;
            }
        }
        
        public string IzdanoSteviloOsnovnihEnot {
            get {
                return this.izdanoSteviloOsnovnihEnotField;
            }
            set {
                this.izdanoSteviloOsnovnihEnotField = value;
            }
        }
        
        public bool ZamenjavaPredpisanegaZdravila {
            get {
                return this.zamenjavaPredpisanegaZdravilaField;
            }
            set {
                this.zamenjavaPredpisanegaZdravilaField = value;
            }
        }

        public string ObvestiloZdravniku {
            get {
                return this.obvestiloZdravnikuField;
            }
            set {
                this.obvestiloZdravnikuField = value;
            }
        }

        public string TipTerapije {
            get {
                return this.tipTerapijeField;
            }
            set {
                this.tipTerapijeField = value;
            }
        }
        
        public string ZdravnikIdBPI {
            get {
                return this.zdravnikIdBPIField;
            }
            set {
                this.zdravnikIdBPIField = value;
            }
        }
        
        public string InstitucijaPredpisaIdBPI {
            get {
                return this.institucijaPredpisaIdBPIField;
            }
            set {
                this.institucijaPredpisaIdBPIField = value;
            }
        }
        
        public string InstitucijaIzdajeIdBPI {
            get {
                return this.institucijaIzdajeIdBPIField;
            }
            set {
                this.institucijaIzdajeIdBPIField = value;
            }
        }
        
        public System.DateTime DatumVeljavnosti {
            get {
                return this.datumVeljavnostiField;
            }
            set {
                this.datumVeljavnostiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DatumVeljavnostiSpecified {
            get {
                return this.datumVeljavnostiFieldSpecified;
            }
            set {
                this.datumVeljavnostiFieldSpecified = value;
            }
        }
        
        public string NacionalnaSifraPredpisanegaZdravila {
            get {
                return this.nacionalnaSifraPredpisanegaZdravilaField;
            }
            set {
                this.nacionalnaSifraPredpisanegaZdravilaField = value;
            }
        }
        
        public string KratkoPoimenovanjePredpisanegaZdravila {
            get {
                return this.kratkoPoimenovanjePredpisanegaZdravilaField;
            }
            set {
                this.kratkoPoimenovanjePredpisanegaZdravilaField = value;
            }
        }
        
        public string NacinDoplacila {
            get {
                return this.nacinDoplacilaField;
            }
            set {
                this.nacinDoplacilaField = value;
            }
        }
        
        public string RazlogObravnave {
            get {
                return this.razlogObravnaveField;
            }
            set {
                this.razlogObravnaveField = value;
            }
        }
        
        public bool Nujno {
            get {
                return this.nujnoField;
            }
            set {
                this.nujnoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NujnoSpecified {
            get {
                return this.nujnoFieldSpecified;
            }
            set {
                this.nujnoFieldSpecified = value;
            }
        }
        
        public bool NujnoZdravljenje {
            get {
                return this.nujnoZdravljenjeField;
            }
            set {
                this.nujnoZdravljenjeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NujnoZdravljenjeSpecified {
            get {
                return this.nujnoZdravljenjeFieldSpecified;
            }
            set {
                this.nujnoZdravljenjeFieldSpecified = value;
            }
        }
        
        public bool NeZamenjuj {
            get {
                return this.neZamenjujField;
            }
            set {
                this.neZamenjujField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NeZamenjujSpecified {
            get {
                return this.neZamenjujFieldSpecified;
            }
            set {
                this.neZamenjujFieldSpecified = value;
            }
        }
        
        public string NavodiloFaramcevtu {
            get {
                return this.navodiloFaramcevtuField;
            }
            set {
                this.navodiloFaramcevtuField = value;
            }
        }
        
        public string NavodiloPacientu {
            get {
                return this.navodiloPacientuField;
            }
            set {
                this.navodiloPacientuField = value;
            }
        }
        
        public bool VRokeZdravniku {
            get {
                return this.vRokeZdravnikuField;
            }
            set {
                this.vRokeZdravnikuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VRokeZdravnikuSpecified {
            get {
                return this.vRokeZdravnikuFieldSpecified;
            }
            set {
                this.vRokeZdravnikuFieldSpecified = value;
            }
        }
        
        public string FarmacevtIdBPI {
            get {
                return this.farmacevtIdBPIField;
            }
            set {
                this.farmacevtIdBPIField = value;
            }
        }
        
        public string PredpisanaEnotaMere {
            get {
                return this.predpisanaEnotaMereField;
            }
            set {
                this.predpisanaEnotaMereField = value;
            }
        }
        
        public string PredpisanaKolicinaZdravila {
            get {
                return this.predpisanaKolicinaZdravilaField;
            }
            set {
                this.predpisanaKolicinaZdravilaField = value;
            }
        }
        
        public string KlasifikacijaRecepta {
            get {
                return this.klasifikacijaReceptaField;
            }
            set {
                this.klasifikacijaReceptaField = value;
            }
        }
        
        public string PatientId {
            get {
                return this.patientIdField;
            }
            set {
                this.patientIdField = value;
            }
        }
        
        public PrescriptionQueryRecordTypeKonzultacija konzultacija {
            get {
                return this.konzultacijaField;
            }
            set {
                this.konzultacijaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool konzultacijaSpecified {
            get {
                return this.konzultacijaFieldSpecified;
            }
            set {
                this.konzultacijaFieldSpecified = value;
            }
        }
        
        public PrescriptionQueryRecordTypeSistemskoSporocilo sistemskoSporocilo {
            get {
                return this.sistemskoSporociloField;
            }
            set {
                this.sistemskoSporociloField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sistemskoSporociloSpecified {
            get {
                return this.sistemskoSporociloFieldSpecified;
            }
            set {
                this.sistemskoSporociloFieldSpecified = value;
            }
        }
        
        public string Frekvenca {
            get {
                return this.frekvencaField;
            }
            set {
                this.frekvencaField = value;
            }
        }
        
        public string TipFrekvence {
            get {
                return this.tipFrekvenceField;
            }
            set {
                this.tipFrekvenceField = value;
            }
        }
        
        public string GledeNaHrano {
            get {
                return this.gledeNaHranoField;
            }
            set {
                this.gledeNaHranoField = value;
            }
        }
        
        public bool IzdanoBrezPredpisa {
            get {
                return this.izdanoBrezPredpisaField;
            }
            set {
                this.izdanoBrezPredpisaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IzdanoBrezPredpisaSpecified {
            get {
                return this.izdanoBrezPredpisaFieldSpecified;
            }
            set {
                this.izdanoBrezPredpisaFieldSpecified = value;
            }
        }
        
        public string ZdravnikNaziv {
            get {
                return this.zdravnikNazivField;
            }
            set {
                this.zdravnikNazivField = value;
            }
        }
        
        public string FarmacevtNaziv {
            get {
                return this.farmacevtNazivField;
            }
            set {
                this.farmacevtNazivField = value;
            }
        }
        
        public string InstitucijaPredpisaNaziv {
            get {
                return this.institucijaPredpisaNazivField;
            }
            set {
                this.institucijaPredpisaNazivField = value;
            }
        }
        
        public string InstitucijaIzdajeNaziv {
            get {
                return this.institucijaIzdajeNazivField;
            }
            set {
                this.institucijaIzdajeNazivField = value;
            }
        }
        
        public string ZdravnikTelefon {
            get {
                return this.zdravnikTelefonField;
            }
            set {
                this.zdravnikTelefonField = value;
            }
        }
        
        public string IzbranaLekarna {
            get {
                return this.izbranaLekarnaField;
            }
            set {
                this.izbranaLekarnaField = value;
            }
        }
        
        public System.DateTime DatumZadnjeIzdaje {
            get {
                return this.datumZadnjeIzdajeField;
            }
            set {
                this.datumZadnjeIzdajeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DatumZadnjeIzdajeSpecified {
            get {
                return this.datumZadnjeIzdajeFieldSpecified;
            }
            set {
                this.datumZadnjeIzdajeFieldSpecified = value;
            }
        }
        
        public string IdPapirnategaRecepta {
            get {
                return this.idPapirnategaReceptaField;
            }
            set {
                this.idPapirnategaReceptaField = value;
            }
        }
        
        public ulong ZdruzeneIzdaje {
            get {
                return this.zdruzeneIzdajeField;
            }
            set {
                this.zdruzeneIzdajeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZdruzeneIzdajeSpecified {
            get {
                return this.zdruzeneIzdajeFieldSpecified;
            }
            set {
                this.zdruzeneIzdajeFieldSpecified = value;
            }
        }
        
        public bool DodatnaSkatlicaIzdana {
            get {
                return this.dodatnaSkatlicaIzdanaField;
            }
            set {
                this.dodatnaSkatlicaIzdanaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DodatnaSkatlicaIzdanaSpecified {
            get {
                return this.dodatnaSkatlicaIzdanaFieldSpecified;
            }
            set {
                this.dodatnaSkatlicaIzdanaFieldSpecified = value;
            }
        }
        
        public bool PrekoracitevOdmerka {
            get {
                return this.prekoracitevOdmerkaField;
            }
            set {
                this.prekoracitevOdmerkaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrekoracitevOdmerkaSpecified {
            get {
                return this.prekoracitevOdmerkaFieldSpecified;
            }
            set {
                this.prekoracitevOdmerkaFieldSpecified = value;
            }
        }
        
        public string NacinPlacila {
            get {
                return this.nacinPlacilaField;
            }
            set {
                this.nacinPlacilaField = value;
            }
        }
        
        public string Receptura {
            get {
                return this.recepturaField;
            }
            set {
                this.recepturaField = value;
            }
        }
        
        public System.DateTime PredvidenDatumNaslednjeIzdaje {
            get {
                return this.predvidenDatumNaslednjeIzdajeField;
            }
            set {
                this.predvidenDatumNaslednjeIzdajeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PredvidenDatumNaslednjeIzdajeSpecified {
            get {
                return this.predvidenDatumNaslednjeIzdajeFieldSpecified;
            }
            set {
                this.predvidenDatumNaslednjeIzdajeFieldSpecified = value;
            }
        }
        
        public string IzdajaReceptura {
            get {
                return this.izdajaRecepturaField;
            }
            set {
                this.izdajaRecepturaField = value;
            }
        }
        
        public bool IzdajaVTujini {
            get {
                return this.izdajaVTujiniField;
            }
            set {
                this.izdajaVTujiniField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IzdajaVTujiniSpecified {
            get {
                return this.izdajaVTujiniFieldSpecified;
            }
            set {
                this.izdajaVTujiniFieldSpecified = value;
            }
        }
        
        public string IzdajaVTujiniId {
            get {
                return this.izdajaVTujiniIdField;
            }
            set {
                this.izdajaVTujiniIdField = value;
            }
        }
        
        public string IzdajaVTujiniSifraDrzave {
            get {
                return this.izdajaVTujiniSifraDrzaveField;
            }
            set {
                this.izdajaVTujiniSifraDrzaveField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mz.gov.si/eprescription")]
    public partial class QueryResultType {
        
        private PrescriptionQueryRecordType[] recordField;
        
        [System.Xml.Serialization.XmlElementAttribute("record")]
        public PrescriptionQueryRecordType[] record {
            get {
                return this.recordField;
            }
            set {
                this.recordField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Podatki {
        
        private PodatkiPripravek[] pripravekField;
        
        [System.Xml.Serialization.XmlElementAttribute("Pripravek")]
        public PodatkiPripravek[] Pripravek {
            get {
                return this.pripravekField;
            }
            set {
                this.pripravekField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class PodatkiPripravek {
        
        private byte farmacevtskaOblikaIDField;
        
        private bool farmacevtskaOblikaIDFieldSpecified;
        
        private string farmacevtskaOblikaField;
        
        private PodatkiPripravekUcinkovina[] ucinkovineField;
        
        private string zdraviloField;
        
        private bool zdraviloFieldSpecified;
        
        public byte FarmacevtskaOblikaID {
            get {
                return this.farmacevtskaOblikaIDField;
            }
            set {
                this.farmacevtskaOblikaIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FarmacevtskaOblikaIDSpecified {
            get {
                return this.farmacevtskaOblikaIDFieldSpecified;
            }
            set {
                this.farmacevtskaOblikaIDFieldSpecified = value;
            }
        }
        
        public string FarmacevtskaOblika {
            get {
                return this.farmacevtskaOblikaField;
            }
            set {
                this.farmacevtskaOblikaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Ucinkovina", IsNullable=false)]
        public PodatkiPripravekUcinkovina[] Ucinkovine {
            get {
                return this.ucinkovineField;
            }
            set {
                this.ucinkovineField = value;
            }
        }
        
        public string Zdravilo {
            get {
                return this.zdraviloField;
            }
            set {
                this.zdraviloField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZdraviloSpecified {
            get {
                return this.zdraviloFieldSpecified;
            }
            set {
                this.zdraviloFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class PodatkiPripravekUcinkovina {
        
        private ushort ucinkovinaIDField;
        
        private string ucinkovinaNazivField;
        
        public ushort UcinkovinaID {
            get {
                return this.ucinkovinaIDField;
            }
            set {
                this.ucinkovinaIDField = value;
            }
        }
        
        public string UcinkovinaNaziv {
            get {
                return this.ucinkovinaNazivField;
            }
            set {
                this.ucinkovinaNazivField = value;
            }
        }
    }
}
