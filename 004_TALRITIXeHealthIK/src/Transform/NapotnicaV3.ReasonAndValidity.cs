/*
 * Writes the treatment-reason label and the validity box by searching the input XML for coded leaf
 * values and writing fixed text to the runtime's output. FindNode is the shared search: it follows
 * a path of atomized-name indices and returns the first node in document order whose text matches
 * a code. WriteTreatmentReason and WriteValidityContent each test their codes in a fixed order and
 * write the label of the first hit. WriteValidityContent opens a div and calls WriteValidityPeriod
 * while that div is still open.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
#pragma warning disable 1591

namespace TALRITIX.eHealth.IK.Transform
{
    internal static partial class NapotnicaV3
    {
        
        /// <summary>
        /// Depth-first search. At each level it goes through the child elements named by
        /// path[level] in the namespace atomized at index 1, and it recurses until the last index.
        /// Only nodes at that last level are compared. A null value accepts the first such node;
        /// otherwise the node's text must equal value exactly. Returns null when no branch reaches
        /// a match.
        /// </summary>
        private static XPathNavigator FindNode(XmlQueryRuntime runtime, XPathNavigator context, int[] path, int level, string value)
        {
            ElementContentIterator iterator = default(ElementContentIterator);
            iterator.Create(context, runtime.GetAtomizedName(path[level]), runtime.GetAtomizedName(1));
            while (iterator.MoveNext())
            {
                if (level == path.Length - 1)
                {
                    if (value == null || string.Equals(iterator.Current.Value, value))
                    {
                        return iterator.Current;
                    }
                }
                else
                {
                    // A miss in one subtree moves on to the next sibling instead of ending the
                    // search, so a match under a later matching child is still found.
                    XPathNavigator found = FindNode(runtime, iterator.Current, path, level + 1, value);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }
        
        private static void WriteTreatmentReason(XmlQueryRuntime runtime, XPathNavigator navigator)
        {
            XmlQueryOutput d = runtime.Output;
            int[] path = { 0, 8, 22, 43, 5, 15, 16 };
            // If any leaf on this path has empty text, the method writes nothing, even when
            // another leaf holds one of the codes below.
            if (FindNode(runtime, navigator, path, 0, "") != null)
            {
                return;
            }
            // Codes are tested in this order and only the first one found is written. When none is
            // found, nothing is written.
            if (FindNode(runtime, navigator, path, 0, "at0.0.4") != null)
            {
                d.WriteStringUnchecked("BOLEZEN PREVENTIVA");
            }
            else if (FindNode(runtime, navigator, path, 0, "at0.0.5") != null)
            {
                d.WriteStringUnchecked("POŠKODBA IZVEN DELA");
            }
            else if (FindNode(runtime, navigator, path, 0, "at0.0.6") != null)
            {
                d.WriteStringUnchecked("POKLICNA BOLEZEN");
            }
            else if (FindNode(runtime, navigator, path, 0, "at0.0.7") != null)
            {
                d.WriteStringUnchecked("POŠKODBA PRI DELU");
            }
            else if (FindNode(runtime, navigator, path, 0, "at0.0.8") != null)
            {
                d.WriteStringUnchecked("POŠKODBA PO TRETJI OSEBI IZVEN DELA");
            }
            else if (FindNode(runtime, navigator, path, 0, "at0.0.9") != null)
            {
                d.WriteStringUnchecked("TRANSPLANTACIJA");
            }
        }
        
        private static void WriteValidityContent(XmlQueryRuntime runtime, XPathNavigator navigator)
        {
            XmlQueryOutput d = runtime.Output;
            d.WriteStartElementLocalName("div");
            d.WriteNamespaceDeclaration("oe", "http://schemas.openehr.org/v1");
            d.WriteNamespaceDeclaration("r", "http://schemas.oceanehr.com/templates");
            d.WriteNamespaceDeclaration("ms", "urn:schemas-microsoft-com:xslt");
            d.WriteNamespaceDeclaration("dt", "urn:schemas-microsoft-com:datatypes");
            d.WriteStartAttributeUnchecked("class");
            d.WriteStringUnchecked("box-content");
            d.WriteEndAttributeUnchecked();
            d.StartElementContentUnchecked();
            d.WriteStartElementUnchecked("b");
            d.StartElementContentUnchecked();
            d.WriteStringUnchecked("Veljavnost:");
            d.WriteEndElementUnchecked("b");
            d.WriteStringUnchecked(" ");
            // A null value takes the first node on this path whatever its text. A missing node
            // gives an empty string.
            XPathNavigator validityNode = FindNode(runtime, navigator, new[] { 0, 8, 22, 44, 45, 5, 5 }, 0, null);
            string validity = validityNode != null ? validityNode.Value : "";
            int[] path = { 0, 8, 22, 44, 46, 5, 15, 16 };
            if (string.Equals(XsltFunctions.Translate(validity, "PM", ""), "99") && FindNode(runtime, navigator, path, 0, "at0.0.0.66") != null)
            {
                d.WriteStringUnchecked("TRAJNA");
            }
            else if (FindNode(runtime, navigator, path, 0, "at0.0.0.65") != null)
            {
                d.WriteStringUnchecked("ENKRATNA");
            }
            else if (FindNode(runtime, navigator, path, 0, "at0.0.0.66") != null)
            {
                d.WriteStringUnchecked("S TRAJANJEM");
            }
            else if (FindNode(runtime, navigator, path, 0, "at0.0.0.67") != null)
            {
                d.WriteStringUnchecked("TRAJNA");
            }
            // The validity label is skipped when no code matches, but the line break and the
            // period heading are still written.
            d.WriteStartElementUnchecked("br");
            d.StartElementContentUnchecked();
            d.WriteEndElementUnchecked("br");
            d.WriteStartElementUnchecked("b");
            d.StartElementContentUnchecked();
            d.WriteStringUnchecked("Perioda:");
            d.WriteEndElementUnchecked("b");
            d.WriteStringUnchecked(" ");
            WriteValidityPeriod(runtime, navigator);
            // Closes the div only after WriteValidityPeriod has written the period.
            d.WriteEndElement();
        }
    }
}
