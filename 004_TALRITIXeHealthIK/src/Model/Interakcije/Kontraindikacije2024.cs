using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
    /// <summary>
    /// Maps each (severity, context) pair to a fixed English description. The table holds all seven
    /// severity levels for each of the four contexts, 28 entries. Several texts repeat word for
    /// word across contexts, but each pair still needs its own entry.
    /// </summary>
    internal static class Kontraindikacije2024KontraindikacijaStopnjaOpisi
    {
        /// <summary>
        /// Returns string.Empty, not null, for any pair missing from the table, such as a new enum
        /// member or an integer cast to the enum. Callers can use the result without a null check.
        /// </summary>
        public static string GetOpis(Kontraindikacije2024KontraindikacijaStopnja stopnja, Kontraindikacije2024PodatkiKontekst kontekst)
        {
            // TryGetValue means a missing pair yields the empty string instead of a
            // KeyNotFoundException.
            if (!_opisi.TryGetValue((stopnja, kontekst), out string opis))
            {
                return string.Empty;
            }

            return opis;
        }

        /// <summary>
        /// The collection initializer calls Add, so a repeated pair throws while the class
        /// initializes, and every later GetOpis call then fails with TypeInitializationException. A
        /// new severity level or context needs an entry for every combination, or GetOpis returns
        /// an empty string for it. The tuple element names are only for reading; lookup compares
        /// the two enum values.
        /// </summary>
        private static readonly Dictionary<(Kontraindikacije2024KontraindikacijaStopnja stopnja, Kontraindikacije2024PodatkiKontekst kontekst), string> _opisi = new()
        {
            { (Kontraindikacije2024KontraindikacijaStopnja.Kontraindicirano, Kontraindikacije2024PodatkiKontekst.Nosecnost), "Drugs with clear evidence of risk to the fetus, which should not be used during pregnancy unless there are no safer alternatives and the drug is essential for the mother’s health." },
            { (Kontraindikacije2024KontraindikacijaStopnja.VisokoTveganje, Kontraindikacije2024PodatkiKontekst.Nosecnost), "Drugs with some evidence of high risk or fatal adverse outcomes in pregnancy, which may be used only if the benefits justify the potential risks (avoid but not contraindicated)." },
            { (Kontraindikacije2024KontraindikacijaStopnja.MoznoTveganje, Kontraindikacije2024PodatkiKontekst.Nosecnost), "Drugs with some evidence of risk or adverse outcomes in pregnancy, which may be used only if the benefits justify the potential risks." },
            { (Kontraindikacije2024KontraindikacijaStopnja.Negotovo, Kontraindikacije2024PodatkiKontekst.Nosecnost), "Drugs with insufficient data to determine safety, requiring healthcare providers to weigh potential benefits against risks." },
            { (Kontraindikacije2024KontraindikacijaStopnja.DomnevnoVarno, Kontraindikacije2024PodatkiKontekst.Nosecnost), "Drugs with limited human data but no known risk, often supported by long-term use without reported problems." },
            { (Kontraindikacije2024KontraindikacijaStopnja.DokazanoVarno, Kontraindikacije2024PodatkiKontekst.Nosecnost), "Drugs with robust evidence supporting safety in pregnancy, typically from multiple controlled studies." },
            { (Kontraindikacije2024KontraindikacijaStopnja.NiPodatka, Kontraindikacije2024PodatkiKontekst.Nosecnost), "No information available." },
            { (Kontraindikacije2024KontraindikacijaStopnja.Kontraindicirano, Kontraindikacije2024PodatkiKontekst.Dojenje), "Drugs with clear evidence of risk to the infant/child, which should not be used during lactation unless there are no safer alternatives and the drug is essential for the mother’s health." },
            { (Kontraindikacije2024KontraindikacijaStopnja.VisokoTveganje, Kontraindikacije2024PodatkiKontekst.Dojenje), "Drugs with some evidence of high risk or fatal adverse outcomes in lactation, which may be used only if the benefits justify the potential risks (avoid but not contraindicated)." },
            { (Kontraindikacije2024KontraindikacijaStopnja.MoznoTveganje, Kontraindikacije2024PodatkiKontekst.Dojenje), "Drugs with some evidence of risk or adverse outcomes in lactation, which may be used only if the benefits justify the potential risks." },
            { (Kontraindikacije2024KontraindikacijaStopnja.Negotovo, Kontraindikacije2024PodatkiKontekst.Dojenje), "Drugs with insufficient data to determine safety, requiring healthcare providers to weigh potential benefits against risks." },
            { (Kontraindikacije2024KontraindikacijaStopnja.DomnevnoVarno, Kontraindikacije2024PodatkiKontekst.Dojenje), "Drugs with limited human data but no known risk, often supported by long-term use without reported problems." },
            { (Kontraindikacije2024KontraindikacijaStopnja.DokazanoVarno, Kontraindikacije2024PodatkiKontekst.Dojenje), "Drugs with robust evidence supporting safety in lactation, typically from multiple controlled studies." },
            { (Kontraindikacije2024KontraindikacijaStopnja.NiPodatka, Kontraindikacije2024PodatkiKontekst.Dojenje), "No information available." },
            { (Kontraindikacije2024KontraindikacijaStopnja.Kontraindicirano, Kontraindikacije2024PodatkiKontekst.Starost), "Use of the drug in a specific age range is contraindicated in the source information." },
            { (Kontraindikacije2024KontraindikacijaStopnja.VisokoTveganje, Kontraindikacije2024PodatkiKontekst.Starost), "Use in the specified age range is not recommended in the source information. For geriatric patients, information from the Beers' Criteria recommends the medication should be avoided in elderly patients." },
            { (Kontraindikacije2024KontraindikacijaStopnja.MoznoTveganje, Kontraindikacije2024PodatkiKontekst.Starost), "Not recommended." },
            { (Kontraindikacije2024KontraindikacijaStopnja.Negotovo, Kontraindikacije2024PodatkiKontekst.Starost), "Source information indicates the drug should be used with extreme caution in the specific age range. This severity level is also used for pediatric age ranges when the source information indicates the safety and efficacy has not been established. Child-bearing aged female precautions are usually added at this severity level. In geriatric patients, information from the Beers' Criteria recommends the medication should be avoided in elderly patients with a specific disease state." },
            { (Kontraindikacije2024KontraindikacijaStopnja.DomnevnoVarno, Kontraindikacije2024PodatkiKontekst.Starost), "Source information indicates medication should be used cautiously in the specific age range." },
            { (Kontraindikacije2024KontraindikacijaStopnja.DokazanoVarno, Kontraindikacije2024PodatkiKontekst.Starost), "Source information indicates no evidence of caution in specific age ranges. This precaution is added to provide information concerning the use of this medication in a particular age range." },
            { (Kontraindikacije2024KontraindikacijaStopnja.NiPodatka, Kontraindikacije2024PodatkiKontekst.Starost), "No information available." },
            { (Kontraindikacije2024KontraindikacijaStopnja.Kontraindicirano, Kontraindikacije2024PodatkiKontekst.Spol), "Use of the drug in a male or female patient is contraindicated in the source information." },
            { (Kontraindikacije2024KontraindikacijaStopnja.VisokoTveganje, Kontraindikacije2024PodatkiKontekst.Spol), "Use in male or female patients is not recommended in the source information." },
            { (Kontraindikacije2024KontraindikacijaStopnja.MoznoTveganje, Kontraindikacije2024PodatkiKontekst.Spol), "Not recommended." },
            { (Kontraindikacije2024KontraindikacijaStopnja.Negotovo, Kontraindikacije2024PodatkiKontekst.Spol), "Source information indicates medication should be used with extreme caution in males or females. Medications that might adversely affect male fertility are also added at this level." },
            { (Kontraindikacije2024KontraindikacijaStopnja.DomnevnoVarno, Kontraindikacije2024PodatkiKontekst.Spol), "Information indicates medication should be used cautiously in males or females." },
            { (Kontraindikacije2024KontraindikacijaStopnja.DokazanoVarno, Kontraindikacije2024PodatkiKontekst.Spol), "Source information indicates no evidence of harm in males or females. This precaution is added to provide information concerning the use of this medication in a specific gender." },
            { (Kontraindikacije2024KontraindikacijaStopnja.NiPodatka, Kontraindikacije2024PodatkiKontekst.Spol), "No information available." },
        };
    }

    /// <summary>
    /// Opisuje stopnjo tveganja glede na spol.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("BCFE389C-3AA6-40F0-92AD-C3D39ED41B2E")]
    public class Kontraindikacije2024PodatkiSpol : IKontraindikacije2024PodatkiSpol
    {
        /// <summary>
        /// Govori ali je bil preverjen ali je na voljo informacija.
        /// </summary>
        public bool Preverjeno { get;set; }

        /// <summary>
        /// Sporočilo.
        /// </summary>
        public string Sporocilo { get; set; }

        /// <summary>
        /// Stopnja tveganja glede na spol.
        /// </summary>
        public Kontraindikacije2024KontraindikacijaStopnja Stopnja { get; set; }

        /// <summary>
        /// Naziv programa Stopnja.
        /// </summary>
        public string StopnjaNaziv { get; set; }

        /// <summary>
        /// Opomba programa Stopnja.
        /// </summary>
        public string StopnjaOpomba { get; set; }

        /// <summary>
        /// Tekstovna obrazložitev.
        /// </summary>
        public string Opozorilo { get; set; }

        /// <summary>
        /// Dodatna opozorila.
        /// </summary>
        public string PosebnaOpozorila { get; set; }

        /// <summary>
        /// Spol.
        /// </summary>
        public S08Spol Spol { get; set; }

        /// <summary>
        /// Naziv programa spol.
        /// </summary>
        public string SpolNaziv { get; set; }

        /// <summary>
        /// Tabela odvisnosti.
        /// </summary>
        public Kontraindikacije2024Odvisnost[] Odvisnosti { get;set; }

        /// <summary>
        /// Nazivi odvisnosti.
        /// </summary>
        public string[] OdvisnostiNazivi { get; set; }
        
        /// <summary>
        /// Sklic na vire.
        /// </summary>
        public string Reference { get; set; }
        
        /// <summary>
        /// ClassInterfaceType.None exposes only the members of the implemented interface to COM, so
        /// a property added here must also be added to that interface to be visible to COM clients.
        /// The Guid is the identity COM clients use to find this class, so changing it breaks them.
        /// A COM client can only create the class through this public parameterless constructor.
        /// String and array properties start as null and Stopnja starts as the enum member with
        /// value zero until they are set.
        /// </summary>
        public Kontraindikacije2024PodatkiSpol()
        { }
    }

    /// <summary>
    /// Opisuje stopnjo tveganja glede na starost.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("43D94AB2-272D-468F-90EF-A8E716260BA1")]
    public class Kontraindikacije2024PodatkiStarost : IKontraindikacije2024PodatkiStarost
    {
        /// <summary>
        /// Govori ali je bil preverjen ali je na voljo informacija.
        /// </summary>
        public bool Preverjeno { get;set; }

        /// <summary>
        /// Sporočilo.
        /// </summary>
        public string Sporocilo { get; set; }

        /// <summary>
        /// Stopnja tveganja glede na starost.
        /// </summary>
        public Kontraindikacije2024KontraindikacijaStopnja Stopnja { get; set; }

        /// <summary>
        /// Naziv programa Stopnja.
        /// </summary>
        public string StopnjaNaziv { get; set; }

        /// <summary>
        /// Opomba programa Stopnja.
        /// </summary>
        public string StopnjaOpomba { get; set; }

        /// <summary>
        /// Tekstovna obrazložitev.
        /// </summary>
        public string Opozorilo { get; set; }

        /// <summary>
        /// Dodatna opozorila.
        /// </summary>
        public string PosebnaOpozorila { get; set; }

        /// <summary>
        /// Starostna skupina.
        /// </summary>
        public Kontraindikacije2024StarostStarostnaSkupina StarostnaSkupina { get; set; }

        /// <summary>
        /// Naziv programa starostne skupine.
        /// </summary>
        public string StarostnaSkupinaNaziv { get; set; }

        /// <summary>
        /// Opomba programa starostne skupine.
        /// </summary>
        public string StarostnaSkupinaOpomba { get; set; }

        /// <summary>
        /// Tabela odvisnosti.
        /// </summary>
        public Kontraindikacije2024Odvisnost[] Odvisnosti { get;set; }

        /// <summary>
        /// Nazivi odvisnosti.
        /// </summary>
        public string[] OdvisnostiNazivi { get; set; }
        
        /// <summary>
        /// Sklic na vire.
        /// </summary>
        public string Reference { get; set; }

        /// <summary>
        /// The same COM rules as for Kontraindikacije2024PodatkiSpol apply. Keep this constructor
        /// and the Guid, and mirror new members in the interface. Unset strings and arrays are
        /// null.
        /// </summary>
        public Kontraindikacije2024PodatkiStarost()
        { }
    }

    /// <summary>
    /// Opisuje stopnjo tveganja glede na dojenje.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1A27AD94-CD5B-4DF6-9C87-954DDDC7B2FE")]
    public class Kontraindikacije2024PodatkiDojenje : IKontraindikacije2024PodatkiDojenje
    {
        /// <summary>
        /// Govori ali je bil preverjen ali je na voljo informacija.
        /// </summary>
        public bool Preverjeno { get; set; }

        /// <summary>
        /// Sporočilo.
        /// </summary>
        public string Sporocilo { get; set; }

        /// <summary>
        /// Stopnja tveganja glede na dojenje.
        /// </summary>
        public Kontraindikacije2024KontraindikacijaStopnja Stopnja { get; set; }

        /// <summary>
        /// Naziv programa Stopnja.
        /// </summary>
        public string StopnjaNaziv { get; set; }

        /// <summary>
        /// Opomba programa Stopnja.
        /// </summary>
        public string StopnjaOpomba { get; set; }

        /// <summary>
        /// Kategorija dojenja.
        /// </summary>
        public Kontraindikacije2024DojenjeKategorija Kategorija { get; set; }

        /// <summary>
        /// Naziv programa Kategorija.
        /// </summary>
        public string KategorijaNaziv { get; set; }

        /// <summary>
        /// Opomba programa Kategorija.
        /// </summary>
        public string KategorijaOpomba { get; set; }

        /// <summary>
        /// Kategorija AAP.
        /// </summary>
        public Kontraindikacije2024DojenjeKategorijaAap KategorijaAap { get; set; }

        /// <summary>
        /// Naziv programa KategorijaAAP.
        /// </summary>
        public string KategorijaAapNaziv { get; set; }

        /// <summary>
        /// Opomba programa KategorijaAAP.
        /// </summary>
        public string KategorijaAapOpomba { get; set; }

        /// <summary>
        /// Tekstovna obrazložitev.
        /// </summary>
        public string Opozorilo { get; set; }

        /// <summary>
        /// Povzetek in priporočila.
        /// </summary>
        public string PovzetekInPriporocilla { get; set; }

        /// <summary>
        /// Izločanje zdravila v mleko.
        /// </summary>
        public Kontraindikacije2024DojenjeIzlocanjeVMleko IzlocanjeVMleko { get; set; }

        /// <summary>
        /// Naziv programa IzlocanjeVMleko.
        /// </summary>
        public string IzlocanjeVMlekoNaziv { get; set; }

        /// <summary>
        /// Tabela odvisnosti.
        /// </summary>
        public Kontraindikacije2024Odvisnost[] Odvisnosti { get;set; }

        /// <summary>
        /// Nazivi odvisnosti.
        /// </summary>
        public string[] OdvisnostiNazivi { get; set; }
        
        /// <summary>
        /// Sklic na vire.
        /// </summary>
        public string Reference { get; set; }

        /// <summary>
        /// The same COM rules as for Kontraindikacije2024PodatkiSpol apply. Keep this constructor
        /// and the Guid, and mirror new members in the interface. Unset strings and arrays are
        /// null, and each enum property starts at its zero value.
        /// </summary>
        public Kontraindikacije2024PodatkiDojenje()
        { }
    }

    /// <summary>
    /// Opisuje stopnjo tveganja glede na nosečnost.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("FD10DF60-DAD8-4003-B37C-291FAC408325")]
    public class Kontraindikacije2024PodatkiNosecnost : IKontraindikacije2024PodatkiNosecnost
    {
        /// <summary>
        /// Govori ali je bil preverjen ali je na voljo informacija.
        /// </summary>
        public bool Preverjeno { get; set; }

        /// <summary>
        /// Sporočilo.
        /// </summary>
        public string Sporocilo { get; set; }

        /// <summary>
        /// Stopnja tveganja glede na nosečnost.
        /// </summary>
        public Kontraindikacije2024KontraindikacijaStopnja Stopnja { get; set; }

        /// <summary>
        /// Naziv programa Stopnja.
        /// </summary>
        public string StopnjaNaziv { get; set; }

        /// <summary>
        /// Opomba programa Stopnja.
        /// </summary>
        public string StopnjaOpomba { get; set; }

        /// <summary>
        /// Tekstovna obrazložitev.
        /// </summary>
        public string Opozorilo { get; set; }

        /// <summary>
        /// Kategorija FDA (ZDA).
        /// </summary>
        public Kontraindikacije2024NosecnostKategorijaFdaZda KategorijaFdaZda { get; set; }

        /// <summary>
        /// Naziv programa FdaZda.
        /// </summary>
        public string KategorijaFdaZdaNaziv { get; set; }

        /// <summary>
        /// Opomba programa FdaZda.
        /// </summary>
        public string KategorijaFdaZdaOpomba { get; set; }

        /// <summary>
        /// Kategorija TGA (Avstralija).
        /// </summary>
        public Kontraindikacije2024NosecnostKategorijaTgaAus KategorijaTgaAus { get; set; }

        /// <summary>
        /// Naziv programa TgaAus.
        /// </summary>
        public string KategorijaTgaAusNaziv { get; set; }

        /// <summary>
        /// Opomba programa TgaAus.
        /// </summary>
        public string KategorijaTgaAusOpomba { get; set; }

        /// <summary>
        /// Prehod zdravila skozi posteljico.
        /// </summary>
        public Kontraindikacije2024NosecnostPrehodPosteljice PrehodPosteljice { get; set; }

        /// <summary>
        /// Naziv programa PrehodPosteljice.
        /// </summary>
        public string PrehodPosteljiceNaziv { get; set; }

        /// <summary>
        /// Tabela odvisnosti.
        /// </summary>
        public Kontraindikacije2024Odvisnost[] Odvisnosti { get;set; }

        /// <summary>
        /// Nazivi odvisnosti.
        /// </summary>
        public string[] OdvisnostiNazivi { get; set; }
        
        /// <summary>
        /// Sklic na vire.
        /// </summary>
        public string Reference { get; set; }

        /// <summary>
        /// The same COM rules as for Kontraindikacije2024PodatkiSpol apply. Keep this constructor
        /// and the Guid, and mirror new members in the interface. Unset strings and arrays are
        /// null.
        /// </summary>
        public Kontraindikacije2024PodatkiNosecnost()
        { }
    }

    /// <summary>
    /// Vsebuje podatke za znano zdravilo.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("CEB9B33D-8A70-4B6C-B135-4E1CCE076409")]
    public class Kontraindikacije2024Zdravilo : IKontraindikacije2024Zdravilo
    {
        /// <summary>
        /// ID zdravila.
        /// </summary>
        public string ZdraviloId { get; set; }

        /// <summary>
        /// Naziv zdravila.
        /// </summary>
        public string ZdraviloNaziv { get; set; }

        /// <summary>
        /// No constructor creates any of these four objects, so each stays null until assigned and
        /// must be checked before use.
        /// </summary>
        public Kontraindikacije2024PodatkiNosecnost PodatkiNosecnost { get; set; }

        public Kontraindikacije2024PodatkiDojenje PodatkiDojenje { get; set; }

        public Kontraindikacije2024PodatkiStarost PodatkiStarost { get; set; }

        public Kontraindikacije2024PodatkiSpol PodatkiSpol { get; set; }
    }

    /// <summary>
    /// Rezultat preverjanja kontraindikacij.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D1B38501-2AE6-4F31-A29A-16615F816FCE")]
    public class Kontraindikacije2024 : IKontraindikacije2024
    {
        /// <summary>
        /// Neznana zdravila.
        /// </summary>
        public Zdravilo[] NeznanaZdravila { get; set; }

        /// <summary>
        /// Podatki za identificirana zdravila.
        /// </summary>
        public Kontraindikacije2024Zdravilo[] KontraindikacijeZdravilo { get; set; }
    }

    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("524686F6-734F-40A0-B857-D6B2977F0885")]
    public class Kontraindikacije2024Filter : IKontraindikacije2024Filter
    {
        /// <summary>
        /// Filtiranje na nosečnost true/false.
        /// </summary>
        public bool Nosecnost { get; set; }

        /// <summary>
        /// Stopnja za nosečnost.
        /// </summary>
        public Kontraindikacije2024KontraindikacijaStopnja NosecnostStopnja { get; set; }

        /// <summary>
        /// Filtiranje na dojenje true/false.
        /// </summary>
        public bool Dojenje { get; set; }

        /// <summary>
        /// Stopnja za dojenje.
        /// </summary>
        public Kontraindikacije2024KontraindikacijaStopnja DojenjeStopnja { get; set; }

        /// <summary>
        /// Ali naj vrne podatke glede na starostno skupino true/false.
        /// </summary>
        public bool VkljuciStarost { get; set; }

        /// <summary>
        /// Datum rojstva.
        /// </summary>
        public DateTime DatumRojstva
        {
            get
            {
                return datumRojstva;
            }
            // Any assignment, even default(DateTime), marks the date as given. The flag has no
            // setter, so once set it cannot be cleared on this instance.
            set
            {
                datumRojstva = value;
                datumRojstvaSpecified = true;
            }
        }
        private System.DateTime datumRojstva;
        
        /// <summary>
        /// Read-only. Only the DatumRojstva setter turns it on.
        /// </summary>
        public bool DatumRojstvaSpecified
        {
            get
            {
                return this.datumRojstvaSpecified;
            }
        }
        private bool datumRojstvaSpecified;

        /// <summary>
        /// Stopnja za starost.
        /// </summary>
        public Kontraindikacije2024KontraindikacijaStopnja StarostStopnja { get; set; }

        /// <summary>
        /// Ali naj vrnjeni podatki upoštevajo spol true/false.
        /// </summary>
        public bool VkljuciSpol { get; set; }

        /// <summary>
        /// Spol.
        /// </summary>
        public S08Spol Spol { get; set; }

        /// <summary>
        /// Stopnja za spol.
        /// </summary>
        public Kontraindikacije2024KontraindikacijaStopnja SpolStopnja { get; set; }

        /// <summary>
        /// Builds a one-line summary joined with ", ", with enums printed by member name. For
        /// example, with pregnancy on, lactation off and a birth date of 14 March 1990, it starts
        /// "Nosečnost: DA (Stopnja: …), Dojenje: NE (Stopnja: …), Datum rojstva: 1990-03-14".
        /// VkljuciStarost and VkljuciSpol are not printed, and the Spol part appears whatever
        /// VkljuciSpol holds.
        /// </summary>
        public override string ToString()
        {
            List<string> besedilo = new List<string>();

            besedilo.Add($"Nosečnost: {(Nosecnost ? "DA" : "NE")} (Stopnja: {NosecnostStopnja})");
            besedilo.Add($"Dojenje: {(Dojenje ? "DA" : "NE")} (Stopnja: {DojenjeStopnja})");
            // Skipped when no birth date was assigned, so an unset date does not print as
            // 0001-01-01.
            if (DatumRojstvaSpecified)
            {
                // In the custom format yyyy-MM-dd, "-" is a literal separator, so the layout is
                // always year-month-day with zero padding, such as 1990-03-14.
                besedilo.Add($"Datum rojstva: {DatumRojstva:yyyy-MM-dd}");
            }
            besedilo.Add($"Starostna stopnja: {StarostStopnja}");
            besedilo.Add($"Spol: {Spol} (Stopnja: {SpolStopnja})");

            return string.Join(", ", besedilo);
        }
    }
}
