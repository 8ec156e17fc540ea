/*
 * Renders coded values found under an XML context node as HTML table rows, cells and text, writing
 * straight to the XmlQueryOutput of an XSLT query runtime. The WriteTherapyRows,
 * WriteCombinedValueCell, WriteIntakeTiming and WriteUrgencyAndTypeCells methods take the runtime
 * and a context node. They look up codes through HasCode and GetFirstCode, or raw attributes
 * through GetFirstAttributeValue. A known code becomes fixed text, with the raw code or an empty
 * string as the fallback. Every lookup walks the same lazy GetElementsAlongPath search over a path
 * of atomized-name indices and reads attributes through GetAttributeValueOrNull. The only shared
 * state is the three readonly paths; each method writes into whatever the caller has left open on
 * the runtime's output.
 */
namespace TALRITIX.eHealth.IK.Transform {
    

    internal static partial class RazveljavitevPaketaReceptov {

        /// <summary>
        /// Two-step path of name indices: the context node's children named by index 18, then their
        /// children named by index 4. The code lookups read the code-system and code attributes
        /// from the elements reached at the last step.
        /// </summary>
        private static readonly int[] CodeElementPath = new int[] { 18, 4 };

        /// <summary>
        /// Five-step path sharing its first step with CodeElementPath. Only WriteTherapyRows uses
        /// it, to find the second row's code at the deepest step.
        /// </summary>
        private static readonly int[] NestedCodeElementPath = new int[] { 18, 38, 39, 10, 12 };

        /// <summary>
        /// Two-step path whose final elements supply attributes 24 and 26 to
        /// WriteCombinedValueCell.
        /// </summary>
        private static readonly int[] NamePartElementPath = new int[] { 18, 40 };

        /// <summary>
        /// Writes a row of four cells holding two label/value pairs, for the codes in the systems
        /// ending .14 and .26. Only if a nested code in the .3 system is non-empty does it write a
        /// second four-cell row holding a label, that code and two empty cells.
        /// </summary>
        private static void WriteTherapyRows(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("\n              Tip terapije:\n            ");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("padding-right:60px");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            string therapyType;
            // Known codes are matched exactly, case-sensitively and in this order. Any other code
            // is written raw, so code X gives the text X, and no matching element gives an empty
            // cell.
            if (HasCode(runtime, contextNode, CodeElementPath, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.14", value => string.Equals(value, "Akutna"))) {
                therapyType = "\n                  Akutna\n                ";
            } else if (HasCode(runtime, contextNode, CodeElementPath, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.14", value => string.Equals(value, "Kronicna"))) {
                therapyType = "\n                  Kronična\n                ";
            } else {
                therapyType = GetFirstCode(runtime, contextNode, CodeElementPath, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.14");
            }
            output.WriteStringUnchecked(therapyType);
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("\n              Prekoračitev odmerka:\n            ");
            output.WriteEndElementUnchecked("td");
            // Content is started only inside the branch below because the text written there uses
            // the unchecked form. The later WriteString and WriteEndElement are the checked forms,
            // used on paths where content may not have started yet.
            output.WriteStartElementLocalName("td");
            if (HasCode(runtime, contextNode, CodeElementPath, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.26", value => string.Equals(value, "D"))) {
                output.StartElementContentUnchecked();
                output.WriteStringUnchecked("\n                DA\n              ");
            }
            // This is not an else. If one element is coded D and another is coded otherwise, both
            // texts are written; if the system is absent, the cell stays empty.
            if (HasCode(runtime, contextNode, CodeElementPath, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.26", value => !string.Equals(value, "D"))) {
                output.WriteString("\n                NE\n              ");
            }
            // The first call closes the dose cell, the second closes the row opened at the top.
            output.WriteEndElement();
            output.WriteEndElement();
            // An attribute that is present but empty does not count toward opening the second row.
            if (!HasCode(runtime, contextNode, NestedCodeElementPath, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.3", value => !string.Equals(value, ""))) {
                return;
            }
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("\n                Izbrana lekarna za dvig:\n              ");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("padding-right:60px");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // Writes the first code in that system in document order, which can still be an empty
            // one if it precedes the non-empty code found by the check above.
            output.WriteStringUnchecked(GetFirstCode(runtime, contextNode, NestedCodeElementPath, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.3"));
            output.WriteEndElementUnchecked("td");
            // These two empty cells pad this row to the four cells of the first row.
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("td");
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Writes one cell joining attribute 24 and attribute 26 with a non-breaking space. Each
        /// value comes from the first element on the path that has that attribute, so the two can
        /// come from different elements. A missing value becomes empty, leaving only the space.
        /// </summary>
        private static void WriteCombinedValueCell(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("td");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked(GetFirstAttributeValue(runtime, contextNode, NamePartElementPath, 24));
            output.WriteStringUnchecked("\u00A0");
            output.WriteStringUnchecked(GetFirstAttributeValue(runtime, contextNode, NamePartElementPath, 26));
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Writes text only, no element, so it uses the checked WriteString. Nothing is written
        /// unless some .47 code differs from NeodvisnoOdHrane. In that case a non-breaking-space
        /// spacer comes first, followed by the first label that matches in the order below; a code
        /// outside that list leaves only the spacer.
        /// </summary>
        private static void WriteIntakeTiming(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            if (!HasCode(runtime, contextNode, CodeElementPath, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.47", value => !string.Equals(value, "NeodvisnoOdHrane"))) {
                return;
            }
            output.WriteString("\n                \u00A0\n                ");
            if (HasCode(runtime, contextNode, CodeElementPath, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.47", value => string.Equals(value, "NaTesce"))) {
                output.WriteString("\n                    na tešče\n                  ");
            } else if (HasCode(runtime, contextNode, CodeElementPath, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.47", value => string.Equals(value, "PredJedjo"))) {
                output.WriteString("\n                    pred jedjo\n                  ");
            } else if (HasCode(runtime, contextNode, CodeElementPath, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.47", value => string.Equals(value, "MedJedjo"))) {
                output.WriteString("\n                    med jedjo\n                  ");
            } else if (HasCode(runtime, contextNode, CodeElementPath, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.47", value => string.Equals(value, "PoJedi"))) {
                output.WriteString("\n                    po jedi\n                  ");
            } else if (HasCode(runtime, contextNode, CodeElementPath, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.47", value => string.Equals(value, "PredSpanjem"))) {
                output.WriteString("\n                    pred spanjem\n                  ");
            }
        }
        
        /// <summary>
        /// Writes two bordered, centred cells of width 100. The first shows urgency from the .12
        /// codes; the second spans two columns and names the type from the .1 codes.
        /// </summary>
        private static void WriteUrgencyAndTypeCells(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("td");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("border:1px solid #000000;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("align");
            output.WriteStringUnchecked("center");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("width");
            output.WriteStringUnchecked("100");
            output.WriteEndAttributeUnchecked();
            // All attributes are written before this check because they must precede content. D
            // gives bold Nujno and any other code gives Normalno; both appear if elements
            // disagree, and neither if the system is absent.
            if (HasCode(runtime, contextNode, CodeElementPath, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.12", value => string.Equals(value, "D"))) {
                output.StartElementContentUnchecked();
                output.WriteStartElementUnchecked("b");
                output.StartElementContentUnchecked();
                output.WriteStringUnchecked("Nujno");
                output.WriteEndElementUnchecked("b");
            }
            if (HasCode(runtime, contextNode, CodeElementPath, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.12", value => !string.Equals(value, "D"))) {
                output.WriteString("\n            Normalno\n          ");
            }
            output.WriteEndElement();
            output.WriteStartElementLocalName("td");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.WriteStartAttributeUnchecked("colspan");
            output.WriteStringUnchecked("2");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("border:1px solid #000000;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("align");
            output.WriteStringUnchecked("center");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("width");
            output.WriteStringUnchecked("100");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            string prescriptionType;
            // Known type codes map to fixed text; otherwise the raw first code is used, or an
            // empty string when none exists.
            if (HasCode(runtime, contextNode, CodeElementPath, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.1", value => string.Equals(value, "ZeleniRecept"))) {
                prescriptionType = "\n            Zeleni recept\n          ";
            } else if (HasCode(runtime, contextNode, CodeElementPath, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.1", value => string.Equals(value, "BeliRecept"))) {
                prescriptionType = "\n            Beli recept\n          ";
            } else {
                prescriptionType = GetFirstCode(runtime, contextNode, CodeElementPath, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.1");
            }
            output.WriteStringUnchecked(prescriptionType);
            output.WriteEndElement();
        }

        /// <summary>
        /// Depth-first lazy walk over the path. At each depth it iterates the children of parent
        /// named by the path entry for that depth, in namespace index 1, yielding them at the last
        /// depth and recursing otherwise. For path {18, 4}, every index-4 child of every index-18
        /// child is yielded, grouped by parent in document order. The path must be non-empty, or
        /// path[depth] throws.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<System.Xml.XPath.XPathNavigator> GetElementsAlongPath(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator parent, int[] path, int depth) {
            System.Xml.Xsl.Runtime.ElementContentIterator iterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            iterator.Create(parent, runtime.GetAtomizedName(path[depth]), runtime.GetAtomizedName(1));
            while (iterator.MoveNext()) {
                if (depth == path.Length - 1) {
                    yield return iterator.Current;
                } else {
                    foreach (System.Xml.XPath.XPathNavigator child in GetElementsAlongPath(runtime, iterator.Current, path, depth + 1)) {
                        yield return child;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the value of the attribute named by the given index in namespace index 6, or
        /// null when the element lacks it, so callers can tell an absent attribute from an empty
        /// one.
        /// </summary>
        private static string GetAttributeValueOrNull(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator element, int attributeNameIndex) {
            System.Xml.XPath.XPathNavigator attribute = SyncToNavigator(null, element);
            if (!attribute.MoveToAttribute(runtime.GetAtomizedName(attributeNameIndex), runtime.GetAtomizedName(6))) {
                return null;
            }
            return attribute.Value;
        }

        /// <summary>
        /// Returns true as soon as one element on the path has attribute 5 equal to codeSystem
        /// (ordinal comparison) and a non-null attribute 7 that matches accepts; the predicate
        /// never sees null. Later elements are not read. Example: a single element with system .14
        /// and code Kronicna makes the Akutna test false and the Kronicna test true.
        /// </summary>
        private static bool HasCode(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode, int[] path, string codeSystem, System.Func<string, bool> matches) {
            foreach (System.Xml.XPath.XPathNavigator element in GetElementsAlongPath(runtime, contextNode, path, 0)) {
                if (string.Equals(GetAttributeValueOrNull(runtime, element, 5), codeSystem)) {
                    string code = GetAttributeValueOrNull(runtime, element, 7);
                    if (code != null && matches(code)) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Applies the same filter as HasCode without a predicate and returns the first non-null
        /// code, which may be empty. It returns an empty string when none exists, so callers can
        /// write the result directly.
        /// </summary>
        private static string GetFirstCode(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode, int[] path, string codeSystem) {
            foreach (System.Xml.XPath.XPathNavigator element in GetElementsAlongPath(runtime, contextNode, path, 0)) {
                if (string.Equals(GetAttributeValueOrNull(runtime, element, 5), codeSystem)) {
                    string code = GetAttributeValueOrNull(runtime, element, 7);
                    if (code != null) {
                        return code;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Unlike GetFirstCode, this does not check the code system: any element on the path that
        /// has the attribute counts, and an empty string is returned when none does.
        /// </summary>
        private static string GetFirstAttributeValue(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode, int[] path, int attributeNameIndex) {
            foreach (System.Xml.XPath.XPathNavigator element in GetElementsAlongPath(runtime, contextNode, path, 0)) {
                string value = GetAttributeValueOrNull(runtime, element, attributeNameIndex);
                if (value != null) {
                    return value;
                }
            }
            return "";
        }
    }
}
