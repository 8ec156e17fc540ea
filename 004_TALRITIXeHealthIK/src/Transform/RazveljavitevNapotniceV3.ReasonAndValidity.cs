/*
 * Writes two parts of the HTML output: a reason label picked from a coded value, and a
 * "box-content" div that shows validity and period. Fixed paths of atomized-name indices say where
 * the codes sit below the given navigator. Two recursive helpers walk those paths: one tests
 * whether any element at the end of a path has a given value, and the other returns the first such
 * element. WriteTreatmentReason writes bare text into whatever element the caller has open.
 * WriteValidityContent opens and closes its own div and hands the period text to
 * WriteValidityPeriod in between.
 */
using System;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

namespace TALRITIX.eHealth.IK.Transform
{
    internal static partial class RazveljavitevNapotniceV3
    {
        /// <summary>
        /// Each entry indexes the runtime's atomized-name table, one per child step from the
        /// starting navigator; every step uses the name at index 1 as its namespace URI.
        /// </summary>
        private static readonly int[] ReasonCodePath = { 0, 8, 22, 43, 5, 15, 16 };
        private static readonly int[] ValidityCodePath = { 0, 8, 22, 44, 46, 5, 15, 16 };
        private static readonly int[] DurationValuePath = { 0, 8, 22, 44, 45, 5, 5 };

        /// <summary>
        /// Searches depth-first and returns true on the first element at the last step whose string
        /// value matches ordinally. It tries every matching child at each step, so a match on a
        /// later branch is still found; an empty value matches empty elements.
        /// </summary>
        private static bool ElementValueExists(XmlQueryRuntime runtime, XPathNavigator navigator, int[] path, int depth, string value)
        {
            ElementContentIterator iterator = default(ElementContentIterator);
            iterator.Create(navigator, runtime.GetAtomizedName(path[depth]), runtime.GetAtomizedName(1));
            while (iterator.MoveNext())
            {
                if (depth == path.Length - 1)
                {
                    if (string.Equals(iterator.Current.Value, value))
                    {
                        return true;
                    }
                }
                else if (ElementValueExists(runtime, iterator.Current, path, depth + 1, value))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Walks the path like ElementValueExists but returns the first element reached at the last
        /// step in document order, or null if no branch gets there.
        /// </summary>
        private static XPathNavigator FirstElement(XmlQueryRuntime runtime, XPathNavigator navigator, int[] path, int depth)
        {
            ElementContentIterator iterator = default(ElementContentIterator);
            iterator.Create(navigator, runtime.GetAtomizedName(path[depth]), runtime.GetAtomizedName(1));
            while (iterator.MoveNext())
            {
                if (depth == path.Length - 1)
                {
                    return iterator.Current;
                }
                // A null result only means this branch ended early, so the loop goes on to the
                // next sibling.
                XPathNavigator found = FirstElement(runtime, iterator.Current, path, depth + 1);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static void WriteTreatmentReason(XmlQueryRuntime runtime, XPathNavigator outerXml)
        {
            XmlQueryOutput output = runtime.Output;
            // An empty reason element anywhere on the path stops all output, even if another
            // element on the path holds one of the codes below.
            if (ElementValueExists(runtime, outerXml, ReasonCodePath, 0, ""))
            {
                return;
            }
            // The codes are tested in this order, so when several are present the earliest wins.
            // An unlisted code writes nothing.
            if (ElementValueExists(runtime, outerXml, ReasonCodePath, 0, "at0.0.4"))
            {
                output.WriteStringUnchecked("BOLEZEN PREVENTIVA");
            }
            else if (ElementValueExists(runtime, outerXml, ReasonCodePath, 0, "at0.0.5"))
            {
                output.WriteStringUnchecked("POŠKODBA IZVEN DELA");
            }
            else if (ElementValueExists(runtime, outerXml, ReasonCodePath, 0, "at0.0.6"))
            {
                output.WriteStringUnchecked("POKLICNA BOLEZEN");
            }
            else if (ElementValueExists(runtime, outerXml, ReasonCodePath, 0, "at0.0.7"))
            {
                output.WriteStringUnchecked("POŠKODBA PRI DELU");
            }
            else if (ElementValueExists(runtime, outerXml, ReasonCodePath, 0, "at0.0.8"))
            {
                output.WriteStringUnchecked("POŠKODBA PO TRETJI OSEBI IZVEN DELA");
            }
            else if (ElementValueExists(runtime, outerXml, ReasonCodePath, 0, "at0.0.9"))
            {
                output.WriteStringUnchecked("TRANSPLANTACIJA");
            }
        }

        private static void WriteValidityContent(XmlQueryRuntime runtime, XPathNavigator outerXml)
        {
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclaration("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclaration("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclaration("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclaration("dt", "urn:schemas-microsoft-com:datatypes");
            // The attribute has to come before StartElementContentUnchecked, because only content
            // may follow that call.
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Veljavnost:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");
            // If no duration element exists the value is empty, and the "99" test below fails.
            XPathNavigator durationNode = FirstElement(runtime, outerXml, DurationValuePath, 0);
            string value = durationNode != null ? durationNode.Value : "";
            if (string.Equals(XsltFunctions.Translate(value, "PM", ""), "99")
                && ElementValueExists(runtime, outerXml, ValidityCodePath, 0, "at0.0.0.66"))
            {
                output.WriteStringUnchecked("TRAJNA");
            }
            else if (ElementValueExists(runtime, outerXml, ValidityCodePath, 0, "at0.0.0.65"))
            {
                output.WriteStringUnchecked("ENKRATNA");
            }
            else if (ElementValueExists(runtime, outerXml, ValidityCodePath, 0, "at0.0.0.66"))
            {
                output.WriteStringUnchecked("S TRAJANJEM");
            }
            else if (ElementValueExists(runtime, outerXml, ValidityCodePath, 0, "at0.0.0.67"))
            {
                output.WriteStringUnchecked("TRAJNA");
            }
            // The line break is written as an element with empty content.
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Perioda:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");
            // WriteValidityPeriod writes the period inside the still-open div, so the closing call must stay after
            // it.
            WriteValidityPeriod(runtime, outerXml);
            output.WriteEndElement();
        }
    }
}
