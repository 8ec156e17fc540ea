using System;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Recepti;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Recepti
{
    /// <summary>
    /// Vsebuje dokument s tipom ehealth:PrescriptionMedicationItem (Recept v paketu Recepti).
    /// </summary>
    public interface IPredpisanoZdravilo : IMedicationItemBase
    {
        /// <summary>
        /// Lokalni identifikator paketa s strani IK. Omejitev 60 znakov
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Lokalni identifikator izbranega zdravila pri IK, definiranega s strani referenčne tabele D03 - Šifrant referenčne tabele predpisanih zdravil.
        /// </summary>
        string LokalniId { get; set; }

        /// <summary>
        /// Datum in čas predpisa
        /// </summary>
        DateTime Datum { get; set; }

        /// <summary>
        /// Objekt zdravilo.
        /// </summary>
        /// <remarks>
        /// Vsebuje podatke o zdravilu.
        /// </remarks>
        Zdravilo Zdravilo { get; set; }

        /// <summary>
        /// Tip količine zdravila.
        /// </summary>
        S05TipKolicineZdravila TipKolicineZdravila { get; set; }
        
        /// <summary>
        /// Obvezen podatek o številu osnovnih enot.
        /// </summary>
        /// <remarks>
        /// To polje je vedno izpolnjeno. A) Če je v poljih tipRecepta in vrstaRecepta navedeno, da ta recept ni KZZ/KZVZ (vstavljen je drug tip recepta in druga vrsta recepta), se navede "0.00"; B) Če gre za zdravilo s fiksno količino se navede velikost v osnovnih enotah. PRIMER ZA A): izpolnjevanje recepta LEK (Leroja) v obliki kapsule 840 mg pri predpisovanju 43 kapsul; A) KZZ/KZVZ: V polje kolicinaPakiranja zapišemo "43" izpolnjeno glede na predpisano količino. V poje stevilo OsnovnihEnot zapišemo "0". V polje predpisanaEnotaMere zapišemo velikost osnovne enote "840". V polje predpisanaKolicina ("Št. steklenic/tub/vrečic, itd.") zapišemo "1.00". B) vse ostale vrste recepta: V polje kolicinaPakiranja zapišemo "1" (brez upoštevanja popustov, ter preventiv). V pole stevilo OsnovnihEnot ne zapišemo informacije. V polje predpisanaEnotaMere zapišemo velikost osnovne enote "840". V polje predpisanaKolicina ("Št. osnovnih enot")zapišemo "43".
        /// 
        /// 
        /// PRIMER ZA B): Izpolnitev recepta LEK (Leroja): v obliki kapsule 840 mg, Večkratnik:100. Pri predpisani količini 10 kapsul smo izpolnili:
        /// - Za tip recepta "Delni - F.O." in vrsto recepta "KZZ" izpolnimo v polje kolicinaPakiranja "1.00", v stevilo OsnovnihEnot "0.00", v predpisanaEnotaMere "840,00" in v predpisanaKolicina "1.00"
        /// - Za tip recepta "Lastno" in vrsto recepta "GAL" izpolnimo v polje kolicinaPakiranja "1.00", v stevilo OsnovnihEnot ne navedemo informacije, v predpisanaEnotaMere "840,00" in v predpisanaKolicina "43.00"
        /// </remarks>
        string SteviloOsnovnihEnot { get; set; }

        /// <summary>
        /// Obvezen podatek o skupni količini predpisanega zdravila, ki smo ga izpisali tako, da upoštevamo velikost osnovne enote, število osnovnih enot v posameznem pakiranju ter število pakiranj.
        /// </summary>
        decimal PredpisanaKolicinaZdravila { get; set; }
        
        /// <summary>
        /// Obvezen podatek o enoti mere standardne količine, npr. mg, ml, kosov, ...
        /// </summary>
        /// <remarks>
        /// Teh sistem: Enote.
        /// EDMC: refset SubstanceUnit.
        /// </remarks>
        string PredpisanaEnotaMere { get; set; }

        /// <summary>
        /// Obvezen podatek o opombah zdravnika farmacevtu o predpisu.
        /// </summary>
        string NazivPotiUporabe { get; set; }

        /// <summary>
        /// Obvezen podatek o tem, ali so bile preverjene interakcije.
        /// </summary>
        bool InterakcijePreverjene { get; set; }

        /// <summary>
        /// Obvezen podatek o navodilih zdravnika pacientu za uporabo zdravila.
        /// </summary>
        string NavodiloPacientu { get; set; }

        /// <summary>
        /// Obvezen podatek o identifikatorju paketa receptov
        /// </summary>
        string IdPaketaReceptov { get; set; }

        /// <summary>
        /// Obvezen podatek o razlogu predpisa.
        /// </summary>
        /// <remarks>
        /// Teh sistem: Šifranti.
        /// EDMC: Tabela 14 - Razlogi obravnav.
        /// </remarks>
        S14RazlogObravnave RazlogObravnave { get; set; }

        /// <summary>
        /// Navodilo farmacevtu.
        /// </summary>
        /// <remarks>
        /// Navodilo draga v obliki prostega vnosa.
        /// </remarks>
        string NavodiloFarmacevtu { get; set; }

        /// <summary>
        /// Obvezen podatek o številu predpisanih ponovitev
        /// </summary>
        int SteviloPredpisanihPonovitev { get; set; }

        /// <summary>
        /// Obvezen podatek, ali je zdravilo nujno.
        /// </summary>
        bool Nujno { get; set; }

        /// <summary>
        /// Obvezen podatek, ali je zdravilo nujno zaradi življenjske ogroženosti pacienta.
        /// </summary>
        bool NujnoZdravljenje { get; set; }

        /// <summary>
        /// Obvezen podatek o tem, ali ga je dovoljeno zamenjati z generičnim zdravilom, če obstaja.
        /// </summary>
        bool NeZamenjuj { get; set; }

        /// <summary>
        /// Obvezen podatek, ali je zdravilo v roki.
        /// </summary>
        bool VRokeZdravniku { get; set; }

        /// <summary>
        /// Obvezen podatek, ali presega predpisan odmerek.
        /// </summary>
        bool PrekoracitevOdmerka { get; set; }

        /// <summary>
        /// Način doplačila
        /// </summary>
        /// <remarks>
        /// Teh sistem: Zavarovalnice.
        /// eHealth: CEZIH.
        /// </remarks>
        S00NacinDoplacila NacinDoplacila { get; set; }

        /// <summary>
        /// Vrsta listine.
        /// </summary>
        /// <remarks>
        /// Teh sistem: Šifranti.
        /// EDMC: Tabela 2 - Vrste listin.
        /// </remarks>
        S02VrstaListine VrstaListine { get; set; }

        /// <summary>
        /// Tip recepta.
        /// </summary>
        /// <remarks>
        /// Teh sistem: Šifranti.
        /// EDMC: Tabela 3 - Tipi receptov.
        /// </remarks>
        S03TipRecepta TipRecepta { get; set; }

        /// <summary>
        /// Obvezen podatek o vrsti recepta.
        /// </summary>
        /// <remarks>
        /// Teh sistem: Šifranti.
        /// EDMC: Tabela 9 - Vrste receptov.
        /// </remarks>
        S09VrstaRecepta VrstaRecepta { get; set; }

        /// <summary>
        /// Tip terapije.
        /// </summary>
        /// <remarks>
        /// Teh sistem: Tabela 13 - Tipi terapij.
        /// EDMC: V očitku elementa managedTherapy.
        /// </remarks>
        S13TipTerapije TipTerapije { get; set; }

        /// <summary>
        /// Obvezen podatek o vrsti programa zdravljenja.
        /// </summary>
        /// <remarks>
        /// Teh sistem: Tabela 15 - Tipi programov zdravljenja.
        /// EDMC: Refset -Participation Act Type Value Set.
        /// </remarks>
        S15TipPredpisa TipPredpisa { get; set; }

        /// <summary>
        /// Frekvenca jemanja na dan.
        /// </summary>
        int Frekvenca { get; set; }

        /// <summary>
        /// Tip frekvence (na uro, dan, teden, mesec itd.).
        /// </summary>
        TipFrekvence TipFrekvence { get; set; }

        /// <summary>
        /// Jemanje glede na hrano.
        /// </summary>
        JemanjeGledeNaHrano JemanjeGledeNaHrano { get; set; }

        /// <summary>
        /// Obvezen podatek o delovnih podatkih predpisa.
        /// </summary>
        DelovniPodatki DelovniPodatki { get; set; }

        /// <summary>
        /// Obvezen podatek o plačniku.
        /// </summary>
        S16Placnik Placnik { get; set; }

        /// <summary>
        /// Izbrana lekarna za dvig predpisanega zdravila.
        /// </summary>
        Institucija IzbranaLekarnaZaDvig { get; set; }
    }
}
