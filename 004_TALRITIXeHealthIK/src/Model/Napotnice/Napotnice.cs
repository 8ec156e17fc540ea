/*
 * Plain data records for referrals, appointments, tasks and their summaries. Each is marked
 * Serializable and carries a fixed Guid, and with ClassInterfaceType.None no class interface is
 * generated, so COM clients reach members only through the interface each class implements.
 * Besides storing properties, most classes override ToString to build a one-line diagnostic text.
 * That text formats DateTime values as dd.MM.yyyy HH:mm:ss and usually prints "/" for a null array
 * or a null NullableDateTime. Nested records are rendered through their items' own ToString.
 * DetajliTerminaV3 extends RazveljavljenTerminV3 and keeps a static set of XML attribute
 * overrides, built once and handed out by GetSerializationXmlAttributeOverrides.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using TALRITIX.eHealth.IK.Model.Helpers;
using TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice;

namespace TALRITIX.eHealth.IK.Model.Napotnice
{
    /// <summary>  
    /// Zapis univerzalnega tipov
    /// </summary>
    [System.Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("EB0E9AA4-B8F7-4FD9-A1B6-1B1986697660")]
    public class AvtomatskiZakljucekPovezanTermin : IAvtomatskiZakljucekPovezanTermin
    {
        #region IAvtomatskiZakljucekPovezanTermin
        /// <summary>
        /// Holds only the appointment id, and ToString prints it as "TerminId: x".
        /// AvtomatskiZakljucekTermin joins these texts when printing its PovezaniTermini list.
        /// </summary>
        public string TerminId { get; set; }
        #endregion

        public override string ToString()
        {
            return string.Format("TerminId: {0}", TerminId);
        }
    }

    /// <summary>  
    /// Zapis univerzalnega tipov
    /// </summary>
    [System.Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D323DFED-7B2C-457C-84FB-6DEC3103469B")]
    public class KandidatZaPrenarocanjeTermin : IKandidatZaPrenarocanjeTermin
    {
        #region IKandidatZaPrenarocanjeTermin
        public string TerminId { get; set; }
        public DateTime TerminDatumKreiranja { get; set; }
        public DateTime TerminDatum { get; set; }
        public string PacientZzzsId { get; set; }
        /// <summary>
        /// A decimal keeps its exact digits, but ToString below formats it with the current
        /// culture, so 1.5 prints as 1,5 under a culture that uses a decimal comma.
        /// </summary>
        public decimal KoeficientZaPrenarocanje { get; set; }
        public string NapotnicaId { get; set; }
        #endregion

        public override string ToString()
        {
            // The arguments are passed in a different order from the property declarations, and
            // NapotnicaId fills placeholder 1, right after TerminId. In the pattern dd.MM.yyyy
            // HH:mm:ss the dots are literal, but the colon is replaced by the culture's time
            // separator. An unset DateTime property prints DateTime.MinValue in this pattern.
            return string.Format("TerminId: {0}, NapotnicaId: {1}, TerminDatumKreiranja: {2}, TerminDatum: {3}, PacientZzzsId: {4}, KoeficientZaPrenarocanje: {5}",
                                 TerminId,
                                 NapotnicaId,
                                 TerminDatumKreiranja.ToString("dd.MM.yyyy HH:mm:ss"),
                                 TerminDatum.ToString("dd.MM.yyyy HH:mm:ss"),
                                 PacientZzzsId,
                                 KoeficientZaPrenarocanje.ToString());
        }
    }

    /// <summary>  
    /// Zapis univerzalnega tipov
    /// </summary>
    [System.Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("9D37BAF2-9244-4343-8E38-4FF9F097EB9C")]
    public class AvtomatskiZakljucekTermin : IAvtomatskiZakljucekTermin
    {
        #region IAvtomatskiZakljucekTermin
        public string NapotnicaId { get; set; }
        public string TerminId { get; set; }
        public DateTime TerminDatumPoteka { get; set; }
        /// <summary>
        /// ToString tells null from empty here: a null array prints as [/] and an empty array as
        /// [].
        /// </summary>
        public AvtomatskiZakljucekPovezanTermin[] PovezaniTermini { get; set; }
        public string PacientZzzsId { get; set; }
        public string PacientId { get; set; }
        public DateTime TerminDatum { get; set; }
        public DateTime TerminDatumKreiranja { get; set; }
        public string Vzs { get; set; }
        #endregion

        public override string ToString()
        {
            // The value labelled "Datum" is TerminDatumPoteka; TerminDatum appears later under its
            // own label. Entries are joined with ", " through each item's ToString, so two entries
            // with ids a and b give "[TerminId: a, TerminId: b]". A null entry inside the array
            // adds an empty string.
            return string.Format("NapotnicaId: {0}, TerminId: {1} Datum: {2}, PovezaniTermini: [{3}], PacientZzzsId: {4}, PacientId: {5}, TerminDatum: {6}, TerminDatumKreiranja: {7}, Vzs: {8}",
                NapotnicaId, TerminId, TerminDatumPoteka.ToString("dd.MM.yyyy HH:mm:ss"), PovezaniTermini == null ? "/" : string.Join<AvtomatskiZakljucekPovezanTermin>(", ", PovezaniTermini), PacientZzzsId, PacientId, TerminDatum.ToString("dd.MM.yyyy HH:mm:ss"), TerminDatumKreiranja.ToString("dd.MM.yyyy HH:mm:ss"), Vzs);
        }
    }

    /// <summary>  
    /// Zapis univerzalnega tipov
    /// </summary>
    [System.Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("A948A53D-0664-4E68-B314-D6F0895791DD")]
    public class OpraviloSporocilo : IOpraviloSporocilo
    {
        #region IOpraviloSporocilo
        public string PosiljateljBpi { get; set; }
        public string Sporocilo { get; set; }
        /// <summary>
        /// Datum is a plain DateTime, so an unset value stays DateTime.MinValue and is printed in
        /// full, not replaced by "/".
        /// </summary>
        public DateTime Datum { get; set; }
        #endregion

        public override string ToString()
        {
            // Opravilo.ToString calls this for each entry of Sporocila, so this text appears
            // inside the brackets of that output.
            return string.Format("PosiljateljBpi: {0}, Sporocilo: {1}, Datum: {2}", PosiljateljBpi, Sporocilo, Datum.ToString("dd.MM.yyyy HH:mm:ss"));
        }
    }

    /// <summary>  
    /// Zapis univerzalnega tipov
    /// </summary>
    [System.Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E58A3694-A562-472F-9A30-E92E65E62D9E")]
    public class Opravilo : IOpravilo
    {
        #region IOpravilo
        public string Id { get; set; }
        public DateTime Datum { get; set; }
        /// <summary>
        /// Tip and Status are enums, and ToString prints their member names. A numeric value that
        /// has no named member prints as the number.
        /// </summary>
        public Enum.S42TipOpravila Tip { get; set; }
        public Enum.S44StatusOpravila Status { get; set; }
        public string NapotnicaId { get; set; }
        public string PacientZzzsId { get; set; }
        public OpraviloSporocilo[] Sporocila { get; set; }
        #endregion

        public override string ToString()
        {
            // A null Sporocila prints as "[/]". Otherwise each OpraviloSporocilo is rendered
            // through its own ToString and joined with ", ".
            return string.Format("ID: {0}, Datum: {1}, Tip: {2}, Status: {3}, NapotnicaId: {4}, PacientZzzsId: {5}, Sporocila: [{6}]",
                Id, Datum.ToString("dd.MM.yyyy HH:mm:ss"), Tip.ToString(), Status.ToString(), NapotnicaId, PacientZzzsId, Sporocila == null ? "/" : string.Join<OpraviloSporocilo>(", ", Sporocila));
        }
    }

    /// <summary>
    /// Zapis univerzalnega tipa, ki ga lahko naslovi obe sporočili tipa v2 in v3 (DetajliTerminaV2 in DetajliTerminaV3)
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D0DAB305-2D3F-441F-8C2A-74467421F009")]
    public class DetajliTerminaV3 : RazveljavljenTerminV3, IDetajliTerminaV3
    {
        // Redefiniramo Datum iz ProstiTermin(V2 in V3), zato da je lahko null (XMLIgnore)
        private static readonly XmlAttributeOverridesHelper attrOverrides;

        #region IDetajliTerminaV3

        /// <summary>
        /// Nullable je določen, ker je to lahko nedoločen podatek
        /// </summary>
        public EHealthBase.NullableDateTime Datum { get; set; }

        /// <summary>
        /// The nullable Datum declared above hides the DateTime Datum inherited through the base
        /// chain. The overrides returned by GetSerializationXmlAttributeOverrides set XmlIgnore on
        /// ProstiTerminV3's Datum, which under XmlSerializer drops that member, so only the
        /// nullable Datum here is written and read.
        /// </summary>
        public string NapotnicaStarId { get; set; }

        public EHealthBase.NullableBoolean StoritevNr { get; set; }

        /// <summary>
        /// Datum dejanske izvedbe
        /// </summary>
        public EHealthBase.NullableDateTime DatumIzvedbe { get; set; }

        /// <summary>
        /// As a plain enum this cannot be null. When it is not set it keeps the enum's zero value,
        /// and ToString prints that value's name or number.
        /// </summary>
        public Enum.S51NapotniDokumentTip NapotniDokumentTip { get; set; }

        public string RazlogZaSprememboStopnjeNujnosti { get; set; }

        /// <summary>
        /// Returns the single static helper built by the static constructor, so every caller gets
        /// the same instance, and a change made through one caller is seen by all later
        /// serializations. The runtime runs the static constructor before this executes, so the
        /// result is not null.
        /// </summary>
        internal static XmlAttributeOverridesHelper GetSerializationXmlAttributeOverrides()
        {
            return attrOverrides;
        }

        /// <summary>
        /// Runs once, before the first use of the type. The member is named by the string "Datum",
        /// so renaming that property on ProstiTerminV3 without changing this string leaves the
        /// override keyed on a name that no longer exists.
        /// </summary>
        static DetajliTerminaV3()
        {
            attrOverrides = new XmlAttributeOverridesHelper();

            XmlAttributes attrs = new XmlAttributes();
            // Setting XmlIgnore to true is the only attribute placed in this XmlAttributes. The
            // other attributes stay at their defaults.
            attrs.XmlIgnore = true;
            attrOverrides.Add(typeof(ProstiTerminV3), "Datum", attrs);
        }
        #endregion

        public override string ToString()
        {
            // The placeholders are out of order: TerminId fills {5} but is printed first as "ID:".
            // A null Datum prints "/", and a null Institucija passes null, which string.Format
            // prints as empty. SifraStoritve and NazivStoritve are joined with a space, so when
            // both are null a single space is printed.
            return string.Format("ID: {5}, Storitev: {0}, Datum: {1}, HOSId: {2}, Opis: {3}, Institucija: {4}, NapotniDokumentTip: {6}",
                SifraStoritve + " " + NazivStoritve, Datum != null ? Datum.Vrednost.ToString("dd.MM.yyyy HH:mm:ss") : "/", HosId, Opis, Institucija != null ? Institucija.IdBPI : null, TerminId, NapotniDokumentTip.ToString());
        }
    }

    /// <summary>  
    /// Zapis univerzalnega tipov
    /// </summary>
    [System.Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("BE15846D-8545-42D2-ACAD-2D0CFB4F9A72")]
    public class ProstiTerminHOSEnota : IProstiTerminHOSEnota
    {
        #region IProstiTerminHOSEnota
        public string Naziv { get; set; }
        /// <summary>
        /// Three parallel groups, suffixed Redno, Hitro and ZeloHitro, each pair a status with a
        /// nullable date. The pairs are set independently, and nothing here keeps a status
        /// consistent with its date.
        /// </summary>
        public Enum.S23StatusTermina StatusTerminaRedno { get; set; }
        public Enum.S23StatusTermina StatusTerminaHitro { get; set; }
        public Enum.S23StatusTermina StatusTerminaZeloHitro { get; set; }
        public EHealthBase.NullableDateTime DatumTerminaRedno { get; set; }
        public EHealthBase.NullableDateTime DatumTerminaHitro { get; set; }
        public EHealthBase.NullableDateTime DatumTerminaZeloHitro { get; set; }
        public string Opombe { get; set; }
        #endregion

        public override string ToString()
        {
            // Each of the three dates is checked on its own. With only DatumTerminaHitro set, the
            // Redno and ZeloHitro dates print "/" and the Hitro date is formatted.
            return string.Format("Naziv: {0}, StatusTerminaRedno: {1}, StatusTerminaHitro: {2}, StatusTerminaZeloHitro: {3}, DatumTerminaRedno: {4}, DatumTerminaHitro: {5}, DatumTerminaZeloHitro: {6}, Opombe: {7}",
                Naziv, StatusTerminaRedno.ToString(), StatusTerminaHitro.ToString(), StatusTerminaZeloHitro.ToString(), DatumTerminaRedno != null ? DatumTerminaRedno.Vrednost.ToString("dd.MM.yyyy HH:mm:ss") : "/", DatumTerminaHitro != null ? DatumTerminaHitro.Vrednost.ToString("dd.MM.yyyy HH:mm:ss") : "/", DatumTerminaZeloHitro != null ? DatumTerminaZeloHitro.Vrednost.ToString("dd.MM.yyyy HH:mm:ss") : "/", Opombe);
        }
    }

    /// <summary>  
    /// Zapis univerzalnega tipov
    /// </summary>
    [System.Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C67DF634-6461-4EB6-BD63-69B7EE36A0A0")]
    public class ProstiTerminHOS : IProstiTerminHOS
    {
        #region IProstiTerminHOS
        /// <summary>
        /// Either array may be null independently of the other.
        /// </summary>
        public ProstiTerminV3[] ProstiTerminiHOS { get; set; }
        public ProstiTerminHOSEnota[] ProstiTerminiHOSEnote { get; set; }
        #endregion

        public override string ToString()
        {
            // Each element is rendered by its own ToString, so the result nests those texts. A
            // null array prints "[/]", so with a null enote array the text ends in
            // "ProstiTerminiHOSEnote: [/]".
            return string.Format("ProstiTerminiHOS: [{0}], ProstiTerminiHOSEnote: [{1}]", ProstiTerminiHOS == null ? "/" : string.Join<ProstiTerminV3>(", ", ProstiTerminiHOS), ProstiTerminiHOSEnote == null ? "/" : string.Join<ProstiTerminHOSEnota>(", ", ProstiTerminiHOSEnote));
        }
    }

    /// <summary>
    /// Zapis univerzalnega tipa, ki ga lahko naslovi obe sporočili tipa v2 in v3 (RezerviranTerminV2 in RezerviranTerminV3)
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8C1E3546-B5FC-4EBB-9C7B-B67CD43E1E83")]
    public class RazveljavljenTerminV3 : RezerviranTerminV3, IRazveljavljenTerminV3
    {
        #region IRazveljavljenTerminV3

        /// <summary>
        /// Kdo je razveljavil termin
        /// </summary>
        public string RazveljaviteljBpi
        {
            // The canceller fields of this class are plain strings with no format check, and any
            // value, including null, is stored as given.
            get; set;
        }

        /// <summary>
        /// Ustanova, ki je razveljavila termin
        /// </summary>
        public string RazveljaviteljInstitucijaBpi { get; set; }

        /// <summary>
        /// Set separately from RazveljaviteljInstitucijaBpi; neither property reads or updates the
        /// other.
        /// </summary>
        public string RazveljaviteljInstitucijaSpecificenBpi { get; set; }

        /// <summary>
        /// Razlog razveljavitve
        /// </summary>
        public Enum.S37RazlogRazveljavitveNarocila RazlogRazveljavitveSifra { get; set; }

        /// <summary>
        /// Razlog razveljavitve v prostem besedilu
        /// </summary>
        public string RazlogRazveljavitve
        {
            get; set;
        }

        /// <summary>
        /// Datum, ko je bilo naročilo razveljavljeno
        /// </summary>
        public EHealthBase.NullableDateTime DatumRazveljavitve { get; set; }
        #endregion

        /// <summary>
        /// Datum here is the inherited DateTime and is always formatted, with no null branch.
        /// DetajliTerminaV3 overrides this method and prints its own nullable Datum instead. None
        /// of the canceller fields declared in this class appear in the output.
        /// </summary>
        public override string ToString()
        {
            return string.Format("ID: {5}, Storitev: {0}, Datum: {1}, HOSId: {2}, Opis: {3}, Institucija: {4}",
                SifraStoritve + " " + NazivStoritve, Datum.ToString("dd.MM.yyyy HH:mm:ss"), HosId, Opis, Institucija != null ? Institucija.IdBPI : null, TerminId);
        }
    }

    /// <summary>  
    /// Zapis univerzalnega tipov
    /// </summary>
    [System.Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D36A877C-34DE-4FCB-8553-54FF5301A615")]
    public class SpremembaNaNapotniciV3 : ISpremembaNaNapotniciV3
    {
        #region ISpremembaNaNapotnici
        /// <summary>
        /// Napotnica, če je bila sprememba napotnice
        /// </summary>
        public string IdNapotnice { get; set; }

        /// <summary>
        /// Informacija, če je bilo opravilo na napotnici
        /// </summary>
        public Enum.S42TipOpravila Tip { get; set; }

        /// <summary>
        /// Datum spremembe
        /// </summary>
        public EHealthBase.NullableDateTime Datum { get; set; }

        /// <summary>
        /// S kakšne stopnje nujnosti
        /// </summary>
        public Enum.S22StopnjaNujnosti PredhodnaNujnost { get; set; }

        /// <summary>
        /// Na katero stopnjo nujnosti
        /// </summary>
        public Enum.S22StopnjaNujnosti Nujnost { get; set; }

        /// <summary>
        /// Preklical po BPI
        /// </summary>
        public string PreklicalBpi { get; set; }

        /// <summary>
        /// Razlog preklica napotnice
        /// </summary>
        public Enum.S36RazlogRazveljavitveNapotnice RazlogPreklica { get; set; }

        /// <summary>
        /// Preklic napotnice - opomba
        /// </summary>
        public string OpombaPreklica { get; set; }
        #endregion

        /// <summary>
        /// Here a null Datum prints the word "null" rather than "/". PredhodnaNujnost and Nujnost
        /// print as member names next to each other, so the change between the two levels can be
        /// read from the text.
        /// </summary>
        public override string ToString()
        {
            return String.Format("ID: {0}, Tip: {1}, Datum: {2}, Predhodna nujnost: {3}, Nujnost: {4}, Preklical (BPI): {5}, Razlog preklica: {6}, Opomba preklica: {7}",
                IdNapotnice, Tip.ToString(), Datum == null ? "null" : Datum.Vrednost.ToString("dd.MM.yyyy HH:mm:ss"), PredhodnaNujnost.ToString(), Nujnost.ToString(), PreklicalBpi, RazlogPreklica.ToString(), OpombaPreklica);
        }
    }

    /// <summary>  
    /// Zapis univerzalnega tipov
    /// </summary>
    [System.Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("516EB25D-206E-43D4-BCF3-B330934F0F87")]
    public class DelovniPodatki : IDelovniPodatki
    {
        #region IDelovniPodatki
        /// <summary>
        /// string.Format prints the enum through its ToString, so the member name appears, or the
        /// number if the value has no name.
        /// </summary>
        public Enum.S26StatusNapotnice Status { get; set; }
        #endregion

        public override string ToString()
        {
            return string.Format("Status: {0}", Status);
        }
    }

    /// <summary>  
    /// Zapis univerzalnega tipov
    /// </summary>
    [System.Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("916400CD-2FA1-4E56-970B-3E4BFCEEA5EE")]
    public class IHIdentifikacija : IIHIdentifikacija
    {
        #region IIHIdentifikacija
        /// <summary>
        /// Has no ToString override, so its text is the type name. PovzetekPriloge holds one
        /// instance in its IHIdentifikacija property.
        /// </summary>
        public string Id { get; set; }
        public string EnolicniId { get; set; }
        public string RepozitorijEnolicniId { get; set; }
        #endregion
    }

    /// <summary>  
    /// Zapis univerzalnega tipov
    /// </summary>
    [System.Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B93F083B-1286-42EF-BCB6-56E0BA089175")]
    public class Izvajalec : IIzvajalec
    {
        #region IIzvajalec
        /// <summary>
        /// Napotovalec has the same four properties plus Vloga, but has no ToString override.
        /// </summary>
        public EHealthBase.Zdravnik Zdravnik { get; set; }
        public EHealthBase.Institucija Institucija { get; set; }
        public Enum.S32VrstaNapotitve VrstaNapotitve { get; set; }
        public bool JavnaMreza { get; set; }
        #endregion

        public override string ToString()
        {
            // Institucija takes precedence: when both are set only the institution's text is
            // returned. Zdravnik is used only when Institucija is null, and "Nedoločen" is
            // returned when both are null.
            if (Institucija != null)
                return Institucija.ToString();
            else if (Zdravnik != null)
                return Zdravnik.ToString();
            else
                return "Nedoločen";
        }
    }

    /// <summary>  
    /// Zapis univerzalnega tipov
    /// </summary>
    [System.Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("EDBACD1B-D97A-4E9B-926E-EA9FEA7D5CE2")]
    public class Kartoteka : IKartoteka
    {
        #region IKartoteka

        /// <summary>
        /// Every field in this record is a free-text string with no length or format rule, and each
        /// may be null.
        /// </summary>
        public string Tezave { get; set; }
        public string OdnosneStudije { get; set; }
        public string PotekZdravljenja { get; set; }

        public string Zdravila { get; set; }
        public string Alergije { get; set; }
        public string ZgodovinaPreteklihBolezni { get; set; }
        public string Operacije { get; set; }
        public string Cepljenja { get; set; }
        public string DruzinskaAnamneza { get; set; }
        public string DruzbenoOzadje { get; set; }

        public string VitalniZnaki { get; set; }
        public string TelesniPregled { get; set; }

        public string PredlogZdravljenja { get; set; }
        public string PodrobnaNavodila { get; set; }

        public string PregledOdzivov { get; set; }
        #endregion

        public override string ToString()
        {
            // Returns a constant label whatever the fields hold, so no field content appears in
            // any output built from ToString.
            return "Kartoteka pacienta";
        }
    }

    /// <summary>  
    /// Zapis univerzalnega tipov
    /// </summary>
    [System.Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("71CDE8AE-03C1-403A-9D02-4F0FFE768ED1")]
    public class Kontakt : EHealthBase.Pacient, IKontakt
    {
        #region IKontakt
        /// <summary>
        /// Inherits every property of EHealthBase.Pacient and adds these two. It declares no
        /// ToString, so its text is whatever Pacient provides.
        /// </summary>
        public Enum.S21VlogaKontakta Vloga { get; set; }
        public string NaslovTujina { get; set; }
        #endregion
    }

    /// <summary>  
    /// Zapis univerzalnega tipov
    /// </summary>
    [System.Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("23CF4693-2F73-4105-AD8D-0B323377F685")]
    public class Napotovalec : INapotovalec
    {
        #region INapotovalec
        public EHealthBase.Zdravnik Zdravnik { get; set; }
        public EHealthBase.Institucija Institucija { get; set; }
        public Enum.S32VrstaNapotitve VrstaNapotitve { get; set; }
        public bool JavnaMreza { get; set; }
        public Enum.S33VlogaNapotovalca Vloga { get; set; }
        #endregion
    }

    /// <summary>  
    /// Zapis univerzalnega tipov
    /// </summary>
    [System.Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("BB663E9A-2186-42C2-99F7-64C611359F89")]
    public class Pisarna : IPisarna
    {
        #region IPisarna
        /// <summary>
        /// All contact fields are unvalidated strings. Because PostnaStevilka and Phone are
        /// strings, leading zeros and formatting characters are kept as entered.
        /// </summary>
        public string SpletniNaslov { get; set; }
        public string DelovniCas { get; set; }
        public string Naslov { get; set; }
        public string Kraj { get; set; }
        public string PostnaStevilka { get; set; }
        public string EMail { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        #endregion
    }

    /// <summary>  
    /// Zapis univerzalnega tipov
    /// </summary>
    [System.Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("19C762A5-04B3-484C-B1DB-FC986E9F9E92")]
    public class PovzetekNapotnice : IPovzetekNapotnice
    {
        #region IPovzetekNapotnice
        public string Id { get; set; }
        public string PacientId { get; set; }
        public string PacientZZZSId { get; set; }
        public string ZdravnikId { get; set; }
        public string ZdravnikIme { get; set; }
        public string ZdravnikPriimek { get; set; }
        /// <summary>
        /// DateTime is non-nullable, so an unset DatumNastanka, DatumTermina or
        /// DatumNaslKontrolnegaPregleda holds DateTime.MinValue. The bool properties beside
        /// DatumTermina and DatumNaslKontrolnegaPregleda are separate fields, and this class never
        /// sets them or checks them against the dates.
        /// </summary>
        public DateTime DatumNastanka { get; set; }
        public Enum.S26StatusNapotnice Status { get; set; }
        public string IdTermina { get; set; }
        public DateTime DatumTermina { get; set; }
        public bool DatumTerminaDolocen { get; set; }
        public string SifraRazlogaNapotitve { get; set; }
        public string SifraStoritve { get; set; }
        public string UstanovaID { get; set; }
        public string UstanovaSpecificenID { get; set; }
        public DateTime DatumNaslKontrolnegaPregleda { get; set; }
        public bool DatumNaslKontrolnegaPregledaDolocen { get; set; }

        /// <summary>
        /// The validity dates use the nullable wrapper, so these two can be null while the other
        /// dates in this class cannot.
        /// </summary>
        public EHealthBase.NullableDateTime DatumVeljavnostiOd { get; set; }
        public EHealthBase.NullableDateTime DatumVeljavnostiDo { get; set; }
        public Enum.S22StopnjaNujnosti Nujnost { get; set; }

        public string UstanovaZadnjegaTerminaBpi { get; set; }
        public string UstanovaZadnjegaTerminaSpecificenBpi { get; set; }
        public string UstanovaZadnjegaTermina { get; set; }
        #endregion
    }

    /// <summary>  
    /// Zapis univerzalnega tipov
    /// </summary>
    [System.Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("AB5695E4-73B3-4DDD-B2BB-58E5D4BD439D")]
    public class PovzetekNapotniceV3 : IPovzetekNapotniceV3
    {
        #region IPovzetekNapotniceV3
        /// <summary>
        /// Compared with PovzetekNapotnice, this record spells the property PacientZzzsId rather
        /// than PacientZZZSId. It also stores DatumNaslKontrolnegaPregleda as a nullable wrapper
        /// with no separate bool.
        /// </summary>
        public string Id { get; set; }
        public string PrejsnjiId { get; set; }
        public string PacientId { get; set; }
        public string PacientZzzsId { get; set; }
        public string ZdravnikId { get; set; }

        public string ZdravnikIme { get; set; }
        public string ZdravnikPriimek { get; set; }

        /// <summary>
        /// DatumNastanka is still a plain DateTime and defaults to DateTime.MinValue when not set.
        /// </summary>
        public DateTime DatumNastanka { get; set; }
        public Enum.S26StatusNapotnice Status { get; set; }

        public string Diagnoza { get; set; }
        public string Vzs { get; set; }

        public string UstanovaZadnjegaSprejemaBpi { get; set; }
        public string UstanovaZadnjegaSprejemaSpecificenBpi { get; set; }
        public string UstanovaZadnjegaSprejema { get; set; }

        public EHealthBase.NullableDateTime DatumNaslKontrolnegaPregleda { get; set; }
        public EHealthBase.NullableDateTime DatumVeljavnostiOd { get; set; }
        public EHealthBase.NullableDateTime DatumVeljavnostiDo { get; set; }
        public Enum.S22StopnjaNujnosti Nujnost { get; set; }

        public Enum.S36RazlogRazveljavitveNapotnice RazlogPreklica { get; set; }
        public string OpombaPreklica { get; set; }
        public string PreklicalBpi { get; set; }
        public EHealthBase.NullableDateTime DatumPreklica { get; set; }
        /// <summary>
        /// These wrapper-typed flags can be null as well as hold a true or false value, a third
        /// state a plain bool cannot hold.
        /// </summary>
        public EHealthBase.NullableBoolean BrezKontrolnegaPregleda { get; set; }
        public string UstanovaZadnjegaTerminaBpi { get; set; }
        public string UstanovaZadnjegaTerminaSpecificenBpi { get; set; }
        public string UstanovaZadnjegaTermina { get; set; }

        public EHealthBase.NullableBoolean NarocanjeDovoljenoPacient { get; set; }
        public EHealthBase.NullableBoolean NarocanjeDovoljenoUstanova { get; set; }
        public EHealthBase.NullableDateTime RokZaNarocanjePacient { get; set; }
        public EHealthBase.NullableDateTime RokZaNarocanjeUstanova { get; set; }
        public Enum.S51NapotniDokumentTip NapotniDokumentTip { get; set; }
        public string RazlogZaSprememboStopnjeNujnosti { get; set; }
        #endregion
    }

    /// <summary>  
    /// Zapis univerzalnega tipov
    /// </summary>
    [System.Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("BBAC5290-98CB-49A7-A1A4-CADD9B586A28")]
    public class PovzetekPriloge : IPovzetekPriloge
    {
        #region IPovzetekPriloge
        public DateTime DatumNastanka { get; set; }
        public string MetadataClassCode { get; set; }
        public string MetadataTypeCode { get; set; }
        public string HealthcareFacilityTypeCode { get; set; }
        public string PracticeSettingCode { get; set; }
        public string IdNapotnice { get; set; }

        public IHIdentifikacija IHIdentifikacija { get; set; }
        public string Naslov { get; set; }
        #endregion
    }

    /// <summary>  
    /// Zapis univerzalnega tipov
    /// </summary>
    [System.Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8D34AEC8-7F22-4A3C-9B1F-2DA646FE4C1C")]
    public class ProstiTerminV3 : IProstiTerminV3
    {
        /// <summary>
        /// Every instance made through this constructor starts with Nujnost set to Redno, whatever
        /// the enum's zero value is. XmlSerializer also creates objects through the public
        /// parameterless constructor, so deserialized input that omits Nujnost keeps Redno.
        /// </summary>
        public ProstiTerminV3()
        {
            Nujnost = Enum.S22StopnjaNujnosti.Redno;
        }

        #region IProstiTerminV3
        public EHealthBase.Institucija Institucija { get; set; }

        public Pisarna Pisarna { get; set; }
        public string SifraStoritve { get; set; }
        public string NazivStoritve { get; set; }
        public Enum.S22StopnjaNujnosti Nujnost { get; set; }
        /// <summary>
        /// Datum cannot be null, while DatumBlokTermina uses the nullable wrapper, so only the
        /// latter can be absent.
        /// </summary>
        public DateTime Datum { get; set; }

        public EHealthBase.NullableDateTime DatumBlokTermina { get; set; }

        /// <summary>
        /// A string rather than a number, so any text is accepted and nothing here checks it.
        /// </summary>
        public string VelikostBloka { get; set; }

        public Enum.S34Regija Regija { get; set; }
        /// <summary>
        /// Prosta polja v strukturi kot so opombe, komentarji
        /// </summary>
        public string Opombe { get; set; }

        public string HosId { get; set; }
        public string Opis { get; set; }
        public Enum.S23StatusTermina Status { get; set; }
        #endregion
        public override string ToString()
        {
            // A null Institucija passes null, which string.Format prints as empty, leaving
            // "Institucija: " at the end. HosId and Opis print as empty in the same way when null.
            return string.Format("Storitev: {0}, Datum: {1}, HOSId: {2}, Opis: {3}, Institucija: {4}",
                SifraStoritve + " " + NazivStoritve, Datum.ToString("dd.MM.yyyy HH:mm:ss"), HosId, Opis, Institucija != null ? Institucija.IdBPI : null);
        }

    }
}
