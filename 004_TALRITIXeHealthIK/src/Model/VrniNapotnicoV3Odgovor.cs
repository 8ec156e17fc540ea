using System;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Vmesniki;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.EHealthBase;

namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// Odgovor po imenu 'VrniNapotnicoV3'
    /// 
    /// <para>
    /// Opis: Vrne dokumentacijo evidenčnega primera skupaj z digitalnim podpisom spoštevajoč XMLDsig standard.
    /// V primeru če je s strani pacienta unesena v UMS lahko z digitalnim podpisom preverite tudi pravnost samega dokumenta.
    /// V primeru neuspešne avtentikacije ali avtorizacije vrne 401 Unauthorized.
    /// V primeru napake vrne opis napake s statusno kodo.
    /// </para>
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B35A8212-70EC-4BAD-9B18-A3A86873E355")]
    public class VrniNapotnicoV3Odgovor : Odgovor, IVrniNapotnicoV3Odgovor
    {
        /// <summary>
        /// Instanca objekta Napotnica.
        /// </summary>
        public Napotnica Napotnica { get; set; }

        /// <summary>
        /// Instanca objekta DelovniNalog.
        /// </summary>
        public DelovniNalog DelovniNalog { get; set; }

        /// <summary>
        /// Digitalni podpis (XmlDsig) dokumentacije evidenčnega primera
        /// </summary>
        public string Podpis { get; set; }

        /// <summary>
        /// Dokumentacija evidenčnega primera
        /// </summary>
        public string Dokument { get; set; }

        /// <summary>
        /// Datum od kdaj je zaupanja vredna dokumentacija veljavna.
        /// </summary>
        public NullableDateTime DatumPrvegaSprejema { get; set; }

        /// <summary>
        /// Datum do kdaj je zaupanja vredna dokumentacija veljavna.
        /// </summary>
        public NullableDateTime DatumVeljavnostiDo { get; set; }

        /// <summary>
        /// VZS od iniciatorja
        /// </summary>
        public string Vzs { get; set; }
        
        /// <summary>
        /// Status napotnice.
        /// </summary>
        public S26StatusNapotnice StatusNapotnice { get; set; }

        /// <summary>
        /// Kode Razloga za ukinitev napotnice.
        /// Definirane Razveljavitve
        /// 01 - Pregled izveden
        /// 02 - Poteka od datuma, do katerega je napotnica veljavna
        /// 03 - Od izdaje te napotnice izveden drug pregled
        /// 04 - Opuščeno
        /// 05 - Poteka validnost napotnice in zahtevana dodatna obvestila
        /// 06 - Prenesena na drugo specializacijo
        /// 07 - Zdravnik nima želje za zdravljenje
        /// 08 - Pritožba zoper storitev na drugi napotnici tega pacienta
        /// 10 - Drugo (opišite v opomba preklica)
        /// 14 - odsotnost pacienta
        /// 15 - spletni termini VZG
        /// 00 - Brez preklica
        /// 11 - revizija preventivne preiskave
        /// </summary>
        public S36RazlogRazveljavitveNapotnice RazlogPreklica { get; set; }

        /// <summary>
        /// Opomba preklica napotnice.
        /// </summary>
        public string OpombaPreklica { get; set; }

        /// <summary>
        /// Enolično ime uporabnika, ki je napotnico prekinil.
        /// </summary>
        public string PreklicalBpi { get; set; }

        /// <summary>
        /// Datum kdaj je bila napotnice prekinjena.
        /// </summary>
        public NullableDateTime DatumPreklica { get; set; }

        /// <summary>
        /// Šifra brez kontrolnega pregleda.
        /// </summary>
        public NullableBoolean BrezKontrolnegaPregleda { get; set; }

        /// <summary>
        /// ID prejsnje napotnice.
        /// </summary>
        public string PrejsnjiId { get; set; }

        /// <summary>
        /// Ce je true je naročanje na V3 napotnico dovoljeno.
        /// </summary>
        public NullableBoolean NarocanjeDovoljenoPacient { get; set; }

        /// <summary>
        /// Ce je true je naročanje na V3 napotnico dovoljeno.
        /// </summary>
        public NullableBoolean NarocanjeDovoljenoUstanova { get; set; }

        /// <summary>
        /// Rok znotraj katerega je ustanova za naročanje dolžna stopiti v kontakt s pacientom.
        /// </summary>
        public NullableDateTime RokZaNarocanjePacient { get; set; }

        /// <summary>
        /// Rok znotraj do takrat naročanje lahko izvede UMS/OID.
        /// </summary>
        public NullableDateTime RokZaNarocanjeUstanova { get; set; }

        /// <summary>
        /// tip dokumenta (R naročilni proces)
        /// </summary>
        public S51NapotniDokumentTip NapotniDokumentTip { get; set; }

        /// <summary>
        /// stopnja nujnosti napotnice (R naročilni proces)
        /// </summary>
        public S22StopnjaNujnosti Nujnost { get; set; }

        /// <summary>
        /// razlog za spremembo stopnje nujnosti napotnice (R naročilni proces)
        /// </summary>
        public string RazlogZaSprememboStopnjeNujnosti { get; set; }
    }
}
