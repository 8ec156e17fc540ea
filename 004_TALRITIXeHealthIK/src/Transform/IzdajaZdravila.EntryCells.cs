/*
 * Writes HTML table cells for one context node through the XSLT runtime's XmlQueryOutput, choosing
 * each cell's text by searching the node's XML children for coded values. Every cell follows the
 * same order: open a td, declare the hl7 and XsltHelperExtensionObj prefixes, write attributes,
 * then content, then close it. The cell writers test codes with HasCodedEntry directly under the
 * context node and with HasReferencedCodedEntry through REFR relationship children, and read text
 * with GetFirstCodeValue and GetSupplyQuantity. Elements and attributes are found by indexes into
 * the runtime's atomized name table, so those numbers must stay in step with that table.
 */
namespace TALRITIX.eHealth.IK.Transform {
    using System;
    using System.Xml.Xsl;
    using System.Xml.Xsl.Runtime;
    using System.Xml.XPath;

    internal static partial class IzdajaZdravila {

        /// <summary>
        /// Writes a three-column cell holding bold "Nujno zdravljenje", a line break, both or
        /// neither. It checks in two passes: directly under the context node when a child 15
        /// carries code "D" in the .37 system, and through REFR relationships when a child 15
        /// carries another code in that system.
        /// </summary>
        private static void WriteUrgentTreatmentCell(XmlQueryRuntime runtime, XPathNavigator contextNode) {
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("td");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            WriteCellAttribute(output, "colspan", "3");
            WriteCellAttribute(output, "style", "border:1px solid #000000;");
            WriteCellAttribute(output, "align", "center");
            WriteCellAttribute(output, "width", "200");

            // The two outer tests are not exclusive: with children coded "D" and "X" in the .37
            // system, the first matches "D" and the second, with codeMatches false, matches "X",
            // so both blocks can write into the cell.
            if (HasCodedEntry(runtime, contextNode, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37", "D", true)) {
                if (HasCodedEntry(runtime, contextNode, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.51", "D", true)) {
                    // The Unchecked writers do not close the td's attribute section themselves, so
                    // content is started explicitly before the b element; the checked
                    // WriteStartElementLocalName calls further down do this on their own.
                    output.StartElementContentUnchecked();
                    output.WriteStartElementUnchecked("b");
                    output.StartElementContentUnchecked();
                    output.WriteStringUnchecked("Nujno zdravljenje");
                    output.WriteEndElementUnchecked("b");
                }
                // With codeMatches false this passes when any child 19 has a .51 code other than
                // "D", so one cell can get both the bold text and a line break.
                if (HasCodedEntry(runtime, contextNode, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.51", "D", false)) {
                    output.WriteStartElementLocalName("br");
                    output.WriteEndElement();
                }
            }

            if (HasCodedEntry(runtime, contextNode, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37", "D", false)) {
                // In this pass the .51 code is sought only inside children 17 whose attribute 18
                // is REFR, not directly under the context node.
                if (HasReferencedCodedEntry(runtime, contextNode, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.51", "D", true)) {
                    output.WriteStartElementLocalName("b");
                    output.StartElementContentUnchecked();
                    output.WriteStringUnchecked("Nujno zdravljenje");
                    output.WriteEndElement();
                }
                if (HasReferencedCodedEntry(runtime, contextNode, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.51", "D", false)) {
                    output.WriteStartElementLocalName("br");
                    output.WriteEndElement();
                }
            }

            // When no test passed, the td is closed with no content.
            output.WriteEndElement();
        }

        /// <summary>
        /// Same two-pass layout as WriteUrgentTreatmentCell over a two-column cell: code
        /// "Obnovljivi" in the .2 system gives bold "Obnovljiv", any other code in that system
        /// gives plain "Neobnovljiv".
        /// </summary>
        private static void WriteRenewableCell(XmlQueryRuntime runtime, XPathNavigator contextNode) {
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("td");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            WriteCellAttribute(output, "colspan", "2");
            WriteCellAttribute(output, "style", "border:1px solid #000000;");
            WriteCellAttribute(output, "align", "center");
            WriteCellAttribute(output, "width", "100");

            if (HasCodedEntry(runtime, contextNode, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37", "D", true)) {
                // Unlike the urgent cell, the first pass looks for the .2 code on children 15, the
                // same children the outer test reads, not on children 19.
                if (HasCodedEntry(runtime, contextNode, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.2", "Obnovljivi", true)) {
                    output.StartElementContentUnchecked();
                    output.WriteStartElementUnchecked("b");
                    output.StartElementContentUnchecked();
                    output.WriteStringUnchecked("Obnovljiv");
                    output.WriteEndElementUnchecked("b");
                }
                if (HasCodedEntry(runtime, contextNode, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.2", "Obnovljivi", false)) {
                    // Checked WriteString closes the start tag when the bold branch did not run;
                    // the newlines and spaces around the word are written as they stand.
                    output.WriteString("\n            Neobnovljiv\n          ");
                }
            }

            if (HasCodedEntry(runtime, contextNode, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37", "D", false)) {
                if (HasReferencedCodedEntry(runtime, contextNode, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.2", "Obnovljivi", true)) {
                    output.WriteStartElementLocalName("b");
                    output.StartElementContentUnchecked();
                    output.WriteStringUnchecked("Obnovljiv");
                    output.WriteEndElement();
                }
                if (HasReferencedCodedEntry(runtime, contextNode, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.2", "Obnovljivi", false)) {
                    output.WriteString("\n            Neobnovljiv\n          ");
                }
            }

            output.WriteEndElement();
        }

        /// <summary>
        /// Writes a cell spanning three rows with a unit label, a line break and a quantity, then
        /// closes it and writes the filler cell, so each call adds two sibling cells.
        /// </summary>
        private static void WriteUnitAndQuantityCell(XmlQueryRuntime runtime, XPathNavigator contextNode) {
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("td");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            WriteCellAttribute(output, "rowspan", "3");
            WriteCellAttribute(output, "width", "35");
            WriteCellAttribute(output, "style", "border:1px solid #000000;line-height:20px;");
            WriteCellAttribute(output, "align", "center");

            // The tests run in order and the first match wins; for example a child 15 coded
            // "PoPakiranju" in the .10 system with a supply quantity attribute of 30 gives "PAK",
            // a br, then "30".
            if (HasCodedEntry(runtime, contextNode, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.10", "PoDnevih", true)) {
                output.StartElementContentUnchecked();
                output.WriteStringUnchecked("\n            DN\n            ");
                WriteLineBreak(output);
            }
            else if (HasCodedEntry(runtime, contextNode, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.10", "PoOdmernihEnotah", true)) {
                output.StartElementContentUnchecked();
                output.WriteStringUnchecked("\n            OE\n            ");
                WriteLineBreak(output);
            }
            else if (HasCodedEntry(runtime, contextNode, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.10", "PoPakiranju", true)) {
                output.StartElementContentUnchecked();
                output.WriteStringUnchecked("\n            PAK\n            ");
                WriteLineBreak(output);
            }
            else {
                // No listed unit code matched, so the first code value in the .10 system is shown
                // as it stands; when there is none, GetFirstCodeValue returns an empty string and
                // only the line break precedes the quantity.
                output.StartElementContentUnchecked();
                output.WriteStringUnchecked(GetFirstCodeValue(runtime, contextNode, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.10"));
                WriteLineBreak(output);
            }

            // Each branch above has already started element content, so this unchecked write
            // always lands inside the td; an empty string is written when no quantity is found.
            output.WriteStringUnchecked(GetSupplyQuantity(runtime, contextNode));
            output.WriteEndElement();
            // Written after the td is closed, so the filler is a sibling cell in the same row
            // rather than content of this one.
            WriteFirstRowFillerCell(runtime, contextNode);
        }
        
        /// <summary>
        /// Writes the rest of an entry's first row after the unit cell. The entry table has six
        /// columns (the detail row of WriteEntryLastRows spans 6), and rows two and three fill the three after
        /// the unit cell with 1 + 2 cells (WriteEntrySecondRow, WriteRenewableCell) and one cell of 3 (WriteUrgentTreatmentCell). One cell spanning
        /// those three columns completes this row. Nothing in these files says what the first row
        /// shows there, so the cell stays empty and carries no style of its own.
        /// </summary>
        private static void WriteFirstRowFillerCell(XmlQueryRuntime runtime, XPathNavigator contextNode) {
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("td");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            WriteCellAttribute(output, "colspan", "3");
            output.WriteEndElement();
        }

        /// <summary>
        /// Uses the Unchecked attribute calls, so it may only be called before content of the
        /// current element has been started.
        /// </summary>
        private static void WriteCellAttribute(XmlQueryOutput output, string name, string value) {
            output.WriteStartAttributeUnchecked(name);
            output.WriteStringUnchecked(value);
            output.WriteEndAttributeUnchecked();
        }

        /// <summary>
        /// Writes an empty br with explicit start and end tags through Unchecked calls, so the
        /// caller must already be in element content.
        /// </summary>
        private static void WriteLineBreak(XmlQueryOutput output) {
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
        }

        /// <summary>
        /// Returns the value of the attribute whose local name is atomized name nameIndex and whose
        /// namespace is atomized name 8, or null when the node has no such attribute.
        /// </summary>
        private static string GetAttributeValue(XmlQueryRuntime runtime, XPathNavigator node, int nameIndex) {
            XPathNavigator attribute = node.Clone();
            // Moving a clone leaves the caller's navigator on its element, which the iterators in
            // the helpers below hand out as Current.
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(nameIndex), runtime.GetAtomizedName(8))) {
                return attribute.Value;
            }
            return null;
        }

        /// <summary>
        /// Returns true when any child of parent named by childNameIndex has a child named by index
        /// 16 whose attribute 7 equals codeSystem and whose attribute 9 equals code (codeMatches
        /// true) or differs from it (false). Codes "D" and "X" in the system make both modes true;
        /// a lone "D" makes only true mode true; no children make both false.
        /// </summary>
        private static bool HasCodedEntry(XmlQueryRuntime runtime, XPathNavigator parent, int childNameIndex, string codeSystem, string code, bool codeMatches) {
            ElementContentIterator children = default(ElementContentIterator);
            children.Create(parent, runtime.GetAtomizedName(childNameIndex), runtime.GetAtomizedName(1));
            while (children.MoveNext()) {
                ElementContentIterator codes = default(ElementContentIterator);
                codes.Create(children.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (codes.MoveNext()) {
                    // An absent attribute 7 reads as null, which never equals codeSystem, so such
                    // elements are passed over.
                    if (!string.Equals(GetAttributeValue(runtime, codes.Current, 7), codeSystem)) {
                        continue;
                    }
                    string value = GetAttributeValue(runtime, codes.Current, 9);
                    // A missing attribute 9 is skipped in both modes, so codeMatches false means
                    // some other code is present, not that the code is absent.
                    if (value != null && string.Equals(value, code) == codeMatches) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Searches children 15 of the context node, then their children 17; only those whose
        /// attribute 18 is exactly "REFR" go to HasCodedEntry, which applies the same code test to
        /// their children 19. Returns false when nothing matches.
        /// </summary>
        private static bool HasReferencedCodedEntry(XmlQueryRuntime runtime, XPathNavigator contextNode, string codeSystem, string code, bool codeMatches) {
            ElementContentIterator entries = default(ElementContentIterator);
            entries.Create(contextNode, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (entries.MoveNext()) {
                ElementContentIterator relationships = default(ElementContentIterator);
                relationships.Create(entries.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                while (relationships.MoveNext()) {
                    if (string.Equals(GetAttributeValue(runtime, relationships.Current, 18), "REFR")
                        && HasCodedEntry(runtime, relationships.Current, 19, codeSystem, code, codeMatches)) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns attribute 9 of the first element in document order, among children 16 of
        /// children 15, whose attribute 7 equals codeSystem; elements in that system lacking
        /// attribute 9 are passed over.
        /// </summary>
        private static string GetFirstCodeValue(XmlQueryRuntime runtime, XPathNavigator contextNode, string codeSystem) {
            ElementContentIterator entries = default(ElementContentIterator);
            entries.Create(contextNode, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (entries.MoveNext()) {
                ElementContentIterator codes = default(ElementContentIterator);
                codes.Create(entries.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (codes.MoveNext()) {
                    if (!string.Equals(GetAttributeValue(runtime, codes.Current, 7), codeSystem)) {
                        continue;
                    }
                    string value = GetAttributeValue(runtime, codes.Current, 9);
                    if (value != null) {
                        return value;
                    }
                }
            }
            // Returns an empty string, not null, when nothing matches, and the unit cell writes
            // that result as it stands.
            return "";
        }

        /// <summary>
        /// Walks four levels: children 15, their children 17 with attribute 18 "COMP", their
        /// children 15 with attribute 32 "SPLY", and those elements' children 20, returning
        /// attribute 21 of the first that has one.
        /// </summary>
        private static string GetSupplyQuantity(XmlQueryRuntime runtime, XPathNavigator contextNode) {
            ElementContentIterator entries = default(ElementContentIterator);
            entries.Create(contextNode, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (entries.MoveNext()) {
                ElementContentIterator relationships = default(ElementContentIterator);
                relationships.Create(entries.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                while (relationships.MoveNext()) {
                    // A relationship of another type is skipped rather than ending the search, so
                    // a later sibling can still supply the quantity.
                    if (!string.Equals(GetAttributeValue(runtime, relationships.Current, 18), "COMP")) {
                        continue;
                    }
                    ElementContentIterator supplies = default(ElementContentIterator);
                    supplies.Create(relationships.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                    while (supplies.MoveNext()) {
                        if (!string.Equals(GetAttributeValue(runtime, supplies.Current, 32), "SPLY")) {
                            continue;
                        }
                        ElementContentIterator quantities = default(ElementContentIterator);
                        quantities.Create(supplies.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                        while (quantities.MoveNext()) {
                            string value = GetAttributeValue(runtime, quantities.Current, 21);
                            if (value != null) {
                                return value;
                            }
                        }
                    }
                }
            }
            // Empty when no path reaches an attribute 21, which the unit cell then writes as no
            // text.
            return "";
        }
    }

}
