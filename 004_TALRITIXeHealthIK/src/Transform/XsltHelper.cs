/*
 * Turns raw code strings from eHealth documents into display text and exposes a held document as
 * XML for XPath navigation. Most converters parse the string as a member name of one enum, return
 * that member's GetDescription() text, and fall back to the input string when parsing throws.
 * ConvertFrekvencaHrana builds on ConvertFrekvenca and ConvertGledeNaHrano, and ConvertJakost only
 * joins strings. GetDocumentData serializes the document passed to the constructor, or uses an
 * empty root when there is none.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.XPath;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model.Dokumenti;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;
using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;

namespace TALRITIX.eHealth.IK.Transform
{
    public class XsltHelper
    {
        /// <summary>
        /// Read-only after construction; it stays null with the parameterless constructor, and
        /// GetDocumentData then returns the "&lt;DefaultRoot/&gt;" navigator.
        /// </summary>
        private readonly EHealthDocumentBase document;

        public XsltHelper()
        {
            document = null;
        }

        public XsltHelper(EHealthDocumentBase dokument)
        {
            document = dokument;
        }

        public string ConvertVrstaListine(string vrstaListine)
        {
            try
            {
                // Enum.Parse with a Type and a string is case-sensitive and also accepts numeric
                // text; a null, empty or unknown name throws, and the catch returns the input
                // unchanged, so callers get the raw code rather than an error.
                return ((S02VrstaListine)Enum.Parse(typeof(S02VrstaListine), vrstaListine)).GetDescription();
            }
            catch (Exception)
            {
                return vrstaListine;
            }
        }

        public string ConvertTipRecepta(string tipRecepta)
        {
            try
            {
                return ((S03TipRecepta)Enum.Parse(typeof(S03TipRecepta), tipRecepta)).GetDescription();
            }
            catch (Exception)
            {
                return tipRecepta;
            }
        }

        public string ConvertNacinIzdaje(string nacinIzdaje)
        {
            try
            {
                return ((S12NacinIzdajeZdravila)Enum.Parse(typeof(S12NacinIzdajeZdravila), nacinIzdaje)).GetDescription();
            }
            catch (Exception)
            {
                return nacinIzdaje;
            }
        }

        public string ConvertTipKolicine(string tipKolicine)
        {
            try
            {
                return ((S05TipKolicineZdravila)Enum.Parse(typeof(S05TipKolicineZdravila), tipKolicine)).GetDescription();
            }
            catch (Exception)
            {
                return tipKolicine;
            }
        }

        public string ConvertTipKolicineShort(string tipKolicine)
        {
            try
            {
                // Only the three listed members get fixed abbreviations; any other parsed member
                // reaches the default branch and returns the original text, as an unparsable value
                // does.
                switch ((S05TipKolicineZdravila)Enum.Parse(typeof(S05TipKolicineZdravila), tipKolicine))
                {
                    case S05TipKolicineZdravila.PoDnevih:
                        return "DN";
                    case S05TipKolicineZdravila.PoOdmernihEnotah:
                        return "OE";
                    case S05TipKolicineZdravila.PoPakiranju:
                        return "PAK";
                    default:
                        return tipKolicine;
                }
            }
            catch (Exception)
            {
                return tipKolicine;
            }
        }

        public string ConvertNacinDoplacila(string nacinDoplacila)
        {
            try
            {
                return ((S00NacinDoplacila)Enum.Parse(typeof(S00NacinDoplacila), nacinDoplacila)).GetDescription();
            }
            catch (Exception)
            {
                return nacinDoplacila;
            }
        }

        public string ConvertRazlogObravnave(string razlogObravnave)
        {
            try
            {
                return ((S14RazlogObravnave)Enum.Parse(typeof(S14RazlogObravnave), razlogObravnave)).GetDescription();
            }
            catch (Exception)
            {
                return razlogObravnave;
            }
        }

        public string ConvertTipPredpisa(string tipPredpisa)
        {
            try
            {
                return ((S15TipPredpisa)Enum.Parse(typeof(S15TipPredpisa), tipPredpisa)).GetDescription();
            }
            catch (Exception)
            {
                return tipPredpisa;
            }
        }

        public string ConvertPlacnik(string placnik)
        {
            try
            {
                return ((S16Placnik)Enum.Parse(typeof(S16Placnik), placnik)).GetDescription();
            }
            catch (Exception)
            {
                return placnik;
            }
        }

        public string ConvertFrekvenca(string frekvenca, string tipFrekvence)
        {
            try
            {
                // The type string is parsed again in each branch; if it fails, the catch returns
                // frekvenca alone, without the type text.
                switch ((TipFrekvence)Enum.Parse(typeof(TipFrekvence), tipFrekvence))
                {
                    // Enkratno, PoPotrebi and Ostalo return only their description; every other
                    // type prefixes the frequency value and a space, e.g. frekvenca "3" and a type
                    // whose description is D gives "3 D".
                    case TipFrekvence.Enkratno:
                    case TipFrekvence.PoPotrebi:
                    case TipFrekvence.Ostalo:
                        return ((TipFrekvence)Enum.Parse(typeof(TipFrekvence), tipFrekvence)).GetDescription();

                    default:
                        return frekvenca + " " + ((TipFrekvence)Enum.Parse(typeof(TipFrekvence), tipFrekvence)).GetDescription();
                }
            }
            catch (Exception)
            {
                return frekvenca;
            }
        }

        public string ConvertGledeNaHrano(string hrana)
        {
            try
            {
                // The description is lowercased with the current culture's rules before returning;
                // on failure the original hrana text is returned unlowered.
                return ((JemanjeGledeNaHrano)Enum.Parse(typeof(JemanjeGledeNaHrano), hrana)).GetDescription().ToLower();
            }
            catch (Exception)
            {
                return hrana;
            }
        }

        public string ConvertFrekvencaHrana(string frekvenca, string tipFrekvence, string hrana)
        {
            try
            {
                var containsFrekvenca = string.Empty;
                // This parse runs before ConvertFrekvenca's own guarded parse, so an invalid
                // tipFrekvence throws here and the whole method returns frekvenca. For Ostalo the
                // frequency part stays empty.
                if ((TipFrekvence)Enum.Parse(typeof(TipFrekvence), tipFrekvence) != TipFrekvence.Ostalo)
                {
                    containsFrekvenca = ConvertFrekvenca(frekvenca, tipFrekvence);
                }

                // The check compares against the member name, so NeodvisnoOdHrane given as a
                // numeric string still gets appended. With Ostalo and a food value, the result
                // starts with a space, e.g. " " plus the lowercased description.
                if (hrana != Enum.GetName(typeof(JemanjeGledeNaHrano), JemanjeGledeNaHrano.NeodvisnoOdHrane))
                {
                    containsFrekvenca = containsFrekvenca + " " + ConvertGledeNaHrano(hrana);
                }
                return containsFrekvenca;
            }
            catch (Exception)
            {
                return frekvenca;
            }
        }

        /// <summary>
        /// The result is empty whenever stevec is null or empty, whatever the other arguments hold;
        /// the unit code parameters are not read.
        /// </summary>
        public string ConvertJakost(string stevec, string stevecEMKoda, string stevecEM, string imenovalec, string imenovalecEMKoda, string imenovalecEM)
        {
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(stevec))
            {
                sb.Append(stevec);
                if (!string.IsNullOrEmpty(stevecEM))
                {
                    sb.Append(" " + stevecEM);
                }
                // Units are added only after their own value, e.g. "500", "mg", "5", "ml" gives
                // "500 mg/5 ml", and "500", "", "5", "ml" gives "500/5 ml".
                if (!string.IsNullOrEmpty(imenovalec))
                {
                    sb.Append("/" + imenovalec);
                    if (!string.IsNullOrEmpty(imenovalecEM))
                    {
                        sb.Append(" " + imenovalecEM);
                    }
                }
            }

            return sb.ToString();
        }

        public string ConvertTipTerapije(string tipTerapije)
        {
            try
            {
                return ((S13TipTerapije)Enum.Parse(typeof(S13TipTerapije), tipTerapije)).GetDescription();
            }
            catch (Exception)
            {
                return tipTerapije;
            }
        }

        #region Test metode

        /// <summary>
        /// The runtime type is tested in a fixed order and the matching generic Serialize call is
        /// used; a document of any other type raises ArgumentException rather than falling back to
        /// the empty root.
        /// </summary>
        public XPathNavigator GetDocumentData()
        {
            string xml;

            if (document == null)
            {
                xml = "<DefaultRoot/>";
            }
            else
            {
                //Recept
                if (document is Model.Recepti.Dokumenti.PaketReceptov)
                {
                    xml = SerializationHelper.Serialize<Model.Recepti.Dokumenti.PaketReceptov>(document as Model.Recepti.Dokumenti.PaketReceptov);
                }
                else if (document is Model.Recepti.Dokumenti.IzdajaZdravila)
                {
                    xml = SerializationHelper.Serialize<Model.Recepti.Dokumenti.IzdajaZdravila>(document as Model.Recepti.Dokumenti.IzdajaZdravila);
                }
                //Napotnica
                else if (document is Model.Napotnice.Dokumenti.Napotnica)
                {
                    xml = SerializationHelper.Serialize<Model.Napotnice.Dokumenti.Napotnica>(document as Model.Napotnice.Dokumenti.Napotnica);
                }
                else if (document is DelovniNalog)
                {
                    xml = SerializationHelper.Serialize<DelovniNalog>(document as DelovniNalog);
                }
                else
                {
                    throw new ArgumentException("Neznan tip napotnega dokumenta.");
                }
            }

            // The serialized string is loaded into a read-only XPathDocument, and the returned
            // navigator starts at its root node.
            var doc = new XPathDocument(new StringReader(xml));

            return doc.CreateNavigator();
        }

        #endregion
    }
}
