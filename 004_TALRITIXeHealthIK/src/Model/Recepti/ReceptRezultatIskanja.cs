using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;

namespace TALRITIX.eHealth.IK.Model.Recepti
{
    /// <summary>
    /// Extended search result exposed through IReceptRezultatIskanja2. It inherits every field of
    /// ReceptRezultatIskanja. COM clients bind to the Guid, so it has to stay fixed.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B43D7738-34DD-4788-B360-51254C0AD41E")]
    public class ReceptRezultatIskanja2 : ReceptRezultatIskanja, IReceptRezultatIskanja2
    {
        /* Dodatna skatlica izdana */
        public bool DodatnaSkatlicaIzdana { get; set; }

        /* Izdajalec je preko predpisanega odmerka */
        public bool PrekoracitevOdmerka { get; set; }

        /* Placnik */
        public S16Placnik Placnik { get; set; }

        /* *** Podatki o vsebini recepta *** */
        public string Receptura { get; set; }

        /* Receptura ob izdaji */
        public string IzdajaReceptura { get; set; }
    }

    /* Osnovni podatki o rezultatu iskanja */
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("324F1867-E1AD-4FCB-B528-987E337E57C6")]
    public class ReceptRezultatIskanja : IReceptRezultatIskanja
    {
        /* *** Podaki o receptu ** */
        /* ID recepta je za namen elektronskega predpisovanja zdravil ID paketa */
        public string IdPaketaReceptov { get; set; }

        /* ID predpisa zdravila */
        public string IdPredpisaZdravila { get; set; }

        /* ID izdaje zdravila */
        public string IdIzdajeZdravila { get; set; }

        /* ID izdanega zdravila */
        public string IdIzdanegaZdravila { get; set; }

        /* Identifikacija papirnatega recepta */
        public string IdPapirnategaRecepta { get; set; }

        /* Status predpisa zdravila */
        public S07StatusRecepta StatusPredpisaZdravila { get; set; }

        /* Vrsta listine */
        public S02VrstaListine VrstaListine { get; set; }

        /* Tip recepta */
        public S03TipRecepta TipRecepta { get; set; }

        /* Šifra zdravila, ki je bilo ponovljeno/izdano */
        public string NacionalnaSifraZdravila { get; set; }

        /* Naziv zdravila, ki je bilo ponovljeno/izdano */
        public string KratkoPoimenovanjeZdravila { get; set; }

        /* Število predpisanih ponovitev */
        public int SteviloPredpisanihPonovitev { get; set; }
        /* Število preostalih ponovitev */
        public int SteviloPreostalihPonovitev { get; set; }

        /// <summary>
        /// Held separately from SteviloPreostalihPonovitev; nothing here derives one from the
        /// other.
        /// </summary>
        public int SteviloPreostalihIzdaj { get; set; }

        /* Tip kolicine zdravila  */
        public S05TipKolicineZdravila TipKolicineZdravila { get; set; }

        /* Predpisano število osnovnih enot  */
        public string PredpisanoSteviloOsnovnihEnot { get; set; }

        /* Izdano število osnovnih enot  */
        public string IzdanoSteviloOsnovnihEnot { get; set; }


        /* Način izdaje zdravila  */
        public S12NacinIzdajeZdravila NacinIzdajeZdravila { get; set; }

        /* Datum in čas izdaje zdravila  */
        public DateTime DatumIzdaje { get; set; }
        /* PREPREČI NEŽELEN PRENOS V XML */
        public bool ShouldSerializeDatumIzdaje()
        {
            // XmlSerializer calls ShouldSerialize plus the property name and omits the element
            // when this returns false, so an unset DatumIzdaje (MinValue) is not written. Renaming
            // the property needs this method renamed too. DatumPredpisa and DatumVeljavnosti have
            // no such method, so they are always written, MinValue included.
            return (DatumIzdaje != DateTime.MinValue);
        }

        /* Datum in čas predpisa zdravila  */
        public DateTime DatumPredpisa { get; set; }

        /* Ali je predpisano zdravilo bilo zamenjano  */
        public bool ZamenjavaPredpisanegaZdravila { get; set; }

        /* Šifra predpisanega zdravila v primeru, da je bilo zdravilo ob izdaji zamenjano */
        public string NacionalnaSifraPredpisanegaZdravila { get; set; }

        /* Naziv predpisanega zdravila v primeru, da je bilo zdravilo ob izdaji zamenjano */
        public string KratkoPoimenovanjePredpisanegaZdravila { get; set; }

        /* Obvestilo zdravniku */
        public string ObvestiloZdravniku { get; set; }

        /* ID zdravnika, ki je predpisal zdravilo/zdravljenje */
        public string ZdravnikIdBPI { get; set; }

        /* Ime in priimek zdravnika, ki je predpisal zdravilo/zdravljenje */
        public string ZdravnikNaziv { get; set; }
        /* Telefon zdravnika, ki je predpisal zdravilo/zdravljenje */
        public string ZdravnikTelefon { get; set; }

        /* ID farmacevta */
        public string FarmacevtIdBPI { get; set; }

        /* Naziv farmacevta */
        public string FarmacevtNaziv { get; set; }

        /* Institucija, v kateri je zdravilo predpisano */
        public string InstitucijaPredpisaIdBPI { get; set; }
        /// <summary>
        /// Display name that goes with InstitucijaPredpisaIdBPI; nothing here keeps the two
        /// consistent.
        /// </summary>
        public string InstitucijaPredpisaNaziv { get; set; }

        /* Institucija, v kateri je zdravilo izdano */
        public string InstitucijaIzdajeIdBPI { get; set; }
        /// <summary>
        /// Display name that goes with InstitucijaIzdajeIdBPI; nothing here keeps the two
        /// consistent.
        /// </summary>
        public string InstitucijaIzdajeNaziv { get; set; }

        /* Datum veljavnosti recepta */
        public DateTime DatumVeljavnosti { get; set; }

        /* Tip terapije */
        public S13TipTerapije TipTerapije { get; set; }

        /* Način plačila */
        public S00NacinDoplacila NacinDoplacila { get; set; }

        /* Razlog obravnave */
        public S14RazlogObravnave RazlogObravnave { get; set; }

        /* Ali je zdravilo izdano nujno */
        public bool Nujno { get; set; }

        /* Ali gre za nujno zdravljenje */
        public bool NujnoZdravljenje { get; set; }

        /* Ali je zamenjava zdravila prepovedana */
        public bool NeZamenjuj { get; set; }

        /* Vročitev zdravniku */
        public bool VRokeZdravniku { get; set; }

        /* Navodilo farmacevtu */
        public string NavodiloFarmacevtu { get; set; }

        /* Navodilo pacientu */
        public string NavodiloPacientu { get; set; }

        /* Predpisana enota mere */
        public string PredpisanaEnotaMere { get; set; }
        /* Predpisana kolicina zdravila */
        public decimal PredpisanaKolicinaZdravila { get; set; }
        /* Tip predpisa zdravila */
        public S15TipPredpisa TipPredpisa { get; set; }

        /* Tip konzultacije */
        public TipKonzultacije TipKonzultacije { get; set; }

        /* Tip sistemskega sporocila */
        public TipSistemskegaSporocila TipSistemskegaSporocila { get; set; }

        /* Ali je zdravilo izdano brez predpisa */
        public bool IzdanoBrezPredpisa { get; set; }

        /* Pogostost izvajanja zdravljenja */
        public string Frekvenca { get; set; }
        /// <summary>
        /// Frekvenca is a string here but an int in PodatkiPredpisa, so copying between the two
        /// needs a conversion.
        /// </summary>
        public TipFrekvence TipFrekvence { get; set; }

        /* Podatek ali se zdravilo jemlje glede na hrano */
        public JemanjeGledeNaHrano JemanjeGledeNaHrano { get; set; }

        /* ID pacienta */
        public string PacientId { get; set; }

        /* izbrana lekarna */
        public string IzbranaLekarna { get; set; }

        /* Datum zadnje izdaje */
        public DateTime DatumZadnjeIzdaje { get; set; }
        /* PREPREČI NEŽELEN PRENOS V XML */
        public bool ShouldSerializeDatumZadnjeIzdaje()
        {
            // Same XmlSerializer rule as ShouldSerializeDatumIzdaje: a MinValue DatumZadnjeIzdaje
            // is left out of the XML.
            return (DatumZadnjeIzdaje != DateTime.MinValue);
        }

        public int SteviloZdruzenihIzdaj { get; set; }

        /// <summary>
        /// Uses NullableDateTime rather than a MinValue check like the DateTime fields above, so it
        /// needs no ShouldSerialize method.
        /// </summary>
        public NullableDateTime PredvidenDatumNaslednjeIzdaje { get; set; }

        /**Izdaja v tujini **/
        public NullableBoolean IzdajaVTujini { get; set; }

        public string IzdajaVTujiniId { get; set; }

        public string IzdajaVTujiniSifraDrzave { get; set; } 
    }
}
