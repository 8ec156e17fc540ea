/*
 * Lists the reasons an order can be cancelled, pairing each enum member with a Slovenian
 * Description for display and an XmlValue string for the exchanged code. Members run from 0 to 23
 * with no gaps, and from 1 upward each XmlValue is the member's own integer written as text.
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S37RazlogRazveljavitveNarocila
    {
        /// <summary>
        /// The zero default carries only a Description and no XmlValue, so an unset field of this
        /// type has no code of its own among these attributes.
        /// </summary>
        [Description("Ni določeno")]
        NiDoloceno = 0,

        /// <summary>
        /// Keep the numeric value and the XmlValue text equal when editing. Every member from here
        /// to the end agrees, for example NepricakovanaHospitalizacija with 12 and "12", so the
        /// integer and the attribute give the same code.
        /// </summary>
        [XmlValue(Value = "1"), Description("Zaradi sprememb medicinskih indikacij storitev za pacienta ni več potrebna")]
        NiVecPotrebno = 1,

        [XmlValue(Value = "2"), Description("Pacient bo opravil storitev drugje")]
        BoOpravilDrugje = 2,

        [XmlValue(Value = "3"), Description("Pacient je opravil storitev drugje")]
        OpravilDrugje = 3,

        [XmlValue(Value = "4"), Description("Pacient odpovedal storitev na lastno željo")]
        NaLastnoZeljo = 4,

        [XmlValue(Value = "5"), Description("Pacient ni odpovedal termina")]
        NiOdpovedalTermina = 5,

        [XmlValue(Value = "6"), Description("Storitev opravljena kot nujna")]
        OpravljenoKotNujno = 6,

        [XmlValue(Value = "7"), Description("Smrt pacienta")]
        SmrtPacienta = 7,

        [XmlValue(Value = "8"), Description("Ostalo")]
        Ostalo = 8,

        [XmlValue(Value = "9"), Description("Uvrstitev napotnice v napačno čakalno knjigo, urnik, seznam (napačen vnos)")]
        NapacenVnos = 9,

        [XmlValue(Value = "10"), Description("Samodejna odpoved naročila")]
        SamodejniPotek = 10,

        [XmlValue(Value = "11"), Description("Brez navedbe razlogov")]
        BrezRazlogov = 11,

        [XmlValue(Value = "12"), Description("Nepričakovana hospitalizacija pacienta ali ožjega družinskega člana, ki onemogoča prihod pacienta na termin ali izvedbo zdravstvene storitve")]
        NepricakovanaHospitalizacija = 12,

        [XmlValue(Value = "13"), Description("Nenadna bolezen, poškodba ali zdravstveno stanje pacienta ali ožjega družinskega člana, ki onemogoča prihod pacienta na termin ali izvedbo zdravstvene storitve")]
        NenadnaBolezen = 13,

        [XmlValue(Value = "14"), Description("Smrt ožjega družinskega člana pacienta")]
        SmrtDruzinskegaClana = 14,

        [XmlValue(Value = "15"), Description("Želja pacienta po črtanju s čakalnega seznama")]
        ZeljaPacienta = 15,

        [XmlValue(Value = "16"), Description("Pacientova zavrnitev izvedbe zdravstvene storitve")]
        PacientovaZavrnitev = 16,

        [XmlValue(Value = "17"), Description("Zdravstveno stanje pacienta ne omogoča izvedbe zdravstvene storitve, zaradi katere je uvrščen na čakalni seznam")]
        ZdravstvenoStanje = 17,

        [XmlValue(Value = "18"), Description("Neopravičena odsotnost od termina")]
        NeopravicenaOdsotnost = 18,

        [XmlValue(Value = "19"), Description("Druga ali katera koli naslednja uvrstitev na čakalni seznam za isto zdravstveno storitev")]
        NaslednjaUvrstitev = 19,

        /// <summary>
        /// The 35 in the member name repeats the 35-day limit stated in its Description.
        /// </summary>
        [XmlValue(Value = "20"), Description("Reaktivacija napotnice znotraj 35 dni od datuma termina in v primeru neupravičenega razloga za preklic naročila")]
        ReaktivacijaNapotnice35 = 20,

        /// <summary>
        /// The member name keeps its spelling as written. Renaming it breaks every reference by
        /// name, even though its value and XmlValue stay 21.
        /// </summary>
        [XmlValue(Value = "21"), Description("Preklicano, ker je bilo eno naročilo preklicano iz neopravičenega razloga ali z indikatorjem, da kontrola ni potrebna")]
        NeoporavicenRazlogAliKontrolaNiPotrebna = 21,

        [XmlValue(Value = "22"), Description("Preklic zaradi NR")]
        PreklicZaradiNR = 22,

        /// <summary>
        /// This is the last member, so a new reason takes value 24 with XmlValue "24" to keep the
        /// sequence gapless.
        /// </summary>
        [XmlValue(Value = "23"), Description("Naročilo je odpovedano zaradi prekinitve izvajanja storitve pri izvajalcu")]
        PrekinitevIzvajanjaStoritvePriIzvajalcu = 23
    }
}
