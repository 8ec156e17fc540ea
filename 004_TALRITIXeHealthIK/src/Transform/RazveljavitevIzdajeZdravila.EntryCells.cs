/*
 * Renders HTML table cells as XSLT output for the node passed as contextNode. Each cell method
 * streams a td element with fixed attributes into runtime.Output, then picks its text from coded
 * child elements of that node. HasCodedEntry and HasReferencedCodedEntry are the shared tests: the
 * first looks for a code in a given code system directly under the node, and the second looks for
 * it behind relationship elements typed REFR. Each cell method opens its td and writes the
 * attributes before any content. RedZ14 closes its own td and then calls WriteNextCell, so the
 * following cell lands in the same row.
 */
#pragma warning disable 1591

namespace TALRITIX.eHealth.IK.Transform {
    
    
    internal static partial class RazveljavitevIzdajeZdravila {
        
        /// <summary>
        /// Writes a centered cell three columns wide, gated on code system .37. When a code there
        /// equals D, the .51 code is looked for in the elements at name index 19 directly under the
        /// node. When a code there is other than D, the .51 code is looked for behind REFR
        /// relationships instead. A matching D writes bold "Nujno zdravljenje", and a code other
        /// than D writes a br.
        /// </summary>
        private static void RootTemplate(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode) {
            System.Xml.Xsl.Runtime.XmlQueryOutput query = runtime.Output;
            query.WriteStartElementLocalName("td");
            query.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            query.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            query.WriteStartAttributeUnchecked("colspan");
            query.WriteStringUnchecked(@"3");
            query.WriteEndAttributeUnchecked();
            query.WriteStartAttributeUnchecked("style");
            query.WriteStringUnchecked(@"border:1px solid #000000;");
            query.WriteEndAttributeUnchecked();
            query.WriteStartAttributeUnchecked("align");
            query.WriteStringUnchecked(@"center");
            query.WriteEndAttributeUnchecked();
            query.WriteStartAttributeUnchecked("width");
            query.WriteStringUnchecked(@"200");
            query.WriteEndAttributeUnchecked();
            // This test and the codeMatches=false test below do not exclude each other. If the
            // system holds two codes, one D and one other, both blocks run. If the system holds no
            // code at all, neither block runs and the cell stays empty.
            if (HasCodedEntry(runtime, contextNode, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37", "D", true)) {
                // The inner pair works the same way, so bold text followed by a br can appear when
                // several .51 codes disagree.
                if (HasCodedEntry(runtime, contextNode, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.51", "D", true)) {
                    // The attributes are finished at this point, so element content is opened
                    // before the bold child is written.
                    query.StartElementContentUnchecked();
                    query.WriteStartElementUnchecked("b");
                    query.StartElementContentUnchecked();
                    query.WriteStringUnchecked(@"Nujno zdravljenje");
                    query.WriteEndElementUnchecked("b");
                }
                if (HasCodedEntry(runtime, contextNode, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.51", "D", false)) {
                    query.WriteStartElementLocalName("br");
                    query.WriteEndElement();
                }
            }
            if (HasCodedEntry(runtime, contextNode, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37", "D", false)) {
                // Here the .51 code is sought inside relationship elements typed REFR rather than
                // directly under the context node.
                if (HasReferencedCodedEntry(runtime, contextNode, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.51", "D", true)) {
                    query.WriteStartElementLocalName("b");
                    query.StartElementContentUnchecked();
                    query.WriteStringUnchecked(@"Nujno zdravljenje");
                    query.WriteEndElement();
                }
                if (HasReferencedCodedEntry(runtime, contextNode, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.51", "D", false)) {
                    query.WriteStartElementLocalName("br");
                    query.WriteEndElement();
                }
            }
            // Closes the td opened at the top. Every path reaches this call, so the cell is
            // written even when no text was chosen.
            query.WriteEndElement();
        }
        
        /// <summary>
        /// Writes a centered cell two columns wide that shows bold "Obnovljiv" or plain
        /// "Neobnovljiv", depending on whether the code under system .2 is Obnovljivi. It uses the
        /// same D-gated split between direct and REFR-referenced codes as RootTemplate.
        /// </summary>
        private static void Red3Z(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode) {
            System.Xml.Xsl.Runtime.XmlQueryOutput query = runtime.Output;
            query.WriteStartElementLocalName("td");
            query.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            query.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            query.WriteStartAttributeUnchecked("colspan");
            query.WriteStringUnchecked(@"2");
            query.WriteEndAttributeUnchecked();
            query.WriteStartAttributeUnchecked("style");
            query.WriteStringUnchecked(@"border:1px solid #000000;");
            query.WriteEndAttributeUnchecked();
            query.WriteStartAttributeUnchecked("align");
            query.WriteStringUnchecked(@"center");
            query.WriteEndAttributeUnchecked();
            query.WriteStartAttributeUnchecked("width");
            query.WriteStringUnchecked(@"100");
            query.WriteEndAttributeUnchecked();
            if (HasCodedEntry(runtime, contextNode, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37", "D", true)) {
                if (HasCodedEntry(runtime, contextNode, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.2", "Obnovljivi", true)) {
                    query.StartElementContentUnchecked();
                    query.WriteStartElementUnchecked("b");
                    query.StartElementContentUnchecked();
                    query.WriteStringUnchecked(@"Obnovljiv");
                    query.WriteEndElementUnchecked("b");
                }
                if (HasCodedEntry(runtime, contextNode, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.2", "Obnovljivi", false)) {
                    // The newlines and indentation are part of the string, so they reach the HTML
                    // as whitespace around the word.
                    query.WriteString("\n            Neobnovljiv\n          ");
                }
            }
            if (HasCodedEntry(runtime, contextNode, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37", "D", false)) {
                if (HasReferencedCodedEntry(runtime, contextNode, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.2", "Obnovljivi", true)) {
                    query.WriteStartElementLocalName("b");
                    query.StartElementContentUnchecked();
                    query.WriteStringUnchecked(@"Obnovljiv");
                    query.WriteEndElement();
                }
                if (HasReferencedCodedEntry(runtime, contextNode, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.2", "Obnovljivi", false)) {
                    query.WriteString("\n            Neobnovljiv\n          ");
                }
            }
            query.WriteEndElement();
        }
        
        /// <summary>
        /// Writes a narrow cell spanning three rows, with a unit label on top and a found value
        /// below, then writes the row's next cell. Example: a PoPakiranju code under system .10,
        /// plus a COMP relationship holding a SPLY element whose found attribute value is 2, yields
        /// "PAK", a br, then "2".
        /// </summary>
        private static void RedZ14(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode) {
            System.Xml.Xsl.Runtime.XmlQueryOutput query = runtime.Output;
            query.WriteStartElementLocalName("td");
            query.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            query.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            query.WriteStartAttributeUnchecked("rowspan");
            query.WriteStringUnchecked(@"3");
            query.WriteEndAttributeUnchecked();
            query.WriteStartAttributeUnchecked("width");
            query.WriteStringUnchecked(@"35");
            query.WriteEndAttributeUnchecked();
            query.WriteStartAttributeUnchecked("style");
            query.WriteStringUnchecked(@"border:1px solid #000000;line-height:20px;");
            query.WriteEndAttributeUnchecked();
            query.WriteStartAttributeUnchecked("align");
            query.WriteStringUnchecked(@"center");
            query.WriteEndAttributeUnchecked();
            // The iterators and navigators are declared once and re-created with Create before
            // each use, which lets the same entries iterator scan the context node a second time.
            System.Xml.Xsl.Runtime.ElementContentIterator entries = default;
            System.Xml.Xsl.Runtime.ElementContentIterator codes = default;
            System.Xml.Xsl.Runtime.ElementContentIterator relationships = default;
            System.Xml.Xsl.Runtime.ElementContentIterator supplies = default;
            System.Xml.Xsl.Runtime.ElementContentIterator quantities = default;
            System.Xml.XPath.XPathNavigator systemNav = default;
            System.Xml.XPath.XPathNavigator codeNav = default;
            System.Xml.XPath.XPathNavigator typeNav = default;
            System.Xml.XPath.XPathNavigator supplyNav = default;
            System.Xml.XPath.XPathNavigator valueNav = default;
            // The labels are tried in this order and the first match wins, so a node carrying both
            // PoDnevih and PoPakiranju gets DN.
            if (HasCodedEntry(runtime, contextNode, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.10", "PoDnevih", true)) {
                query.StartElementContentUnchecked();
                query.WriteStringUnchecked("\n            DN\n            ");
                query.WriteStartElementUnchecked("br");
                query.StartElementContentUnchecked();
                query.WriteEndElementUnchecked("br");
            }
            else if (HasCodedEntry(runtime, contextNode, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.10", "PoOdmernihEnotah", true)) {
                query.StartElementContentUnchecked();
                query.WriteStringUnchecked("\n            OE\n            ");
                query.WriteStartElementUnchecked("br");
                query.StartElementContentUnchecked();
                query.WriteEndElementUnchecked("br");
            }
            else if (HasCodedEntry(runtime, contextNode, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.10", "PoPakiranju", true)) {
                query.StartElementContentUnchecked();
                query.WriteStringUnchecked("\n            PAK\n            ");
                query.WriteStartElementUnchecked("br");
                query.StartElementContentUnchecked();
                query.WriteEndElementUnchecked("br");
            }
            else {
                // No known label matched, so the raw code value of the first code in system .10 is
                // written instead, or nothing if there is none. A br follows, just as in the
                // labelled cases.
                query.StartElementContentUnchecked();
                string dosageCode = "";
                bool dosageFound = false;
                entries.Create(contextNode, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                // dosageFound stops the outer loop, while the break only leaves the inner loop
                // over codes.
                while (!dosageFound && entries.MoveNext()) {
                    codes.Create(entries.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                    while (codes.MoveNext()) {
                        systemNav = SyncToNavigator(systemNav, codes.Current);
                        if (systemNav.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(systemNav.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.10")) {
                            codeNav = SyncToNavigator(codeNav, codes.Current);
                            // A code element in the system that lacks the code attribute is
                            // skipped, and the search goes on.
                            if (codeNav.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8))) {
                                dosageCode = codeNav.Value;
                                dosageFound = true;
                                break;
                            }
                        }
                    }
                }
                query.WriteStringUnchecked(dosageCode);
                query.WriteStartElementUnchecked("br");
                query.StartElementContentUnchecked();
                query.WriteEndElementUnchecked("br");
            }
            // This second search is independent of the first. It walks entry, COMP relationship,
            // SPLY element, then the first child carrying the wanted attribute, and keeps only the
            // first value found anywhere.
            string supplyValue = "";
            bool supplyFound = false;
            entries.Create(contextNode, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (!supplyFound && entries.MoveNext()) {
                relationships.Create(entries.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                while (!supplyFound && relationships.MoveNext()) {
                    typeNav = SyncToNavigator(typeNav, relationships.Current);
                    // Relationships with no type attribute, or with a type other than COMP, are
                    // skipped.
                    if (!typeNav.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) || !string.Equals(typeNav.Value, "COMP")) {
                        continue;
                    }
                    supplies.Create(relationships.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                    while (!supplyFound && supplies.MoveNext()) {
                        supplyNav = SyncToNavigator(supplyNav, supplies.Current);
                        // Children whose attribute at name index 32 is missing or not SPLY are
                        // passed over.
                        if (!supplyNav.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(8)) || !string.Equals(supplyNav.Value, "SPLY")) {
                            continue;
                        }
                        quantities.Create(supplies.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                        while (quantities.MoveNext()) {
                            valueNav = SyncToNavigator(valueNav, quantities.Current);
                            if (valueNav.MoveToAttribute(runtime.GetAtomizedName(21), runtime.GetAtomizedName(8))) {
                                supplyValue = valueNav.Value;
                                supplyFound = true;
                                break;
                            }
                        }
                    }
                }
            }
            // An empty string is written when no value was found, so the cell still closes,
            // holding only the label and its br.
            query.WriteStringUnchecked(supplyValue);
            query.WriteEndElement();
            // This is called after the td is closed, so the next cell is written as a sibling in
            // the same output row.
            WriteNextCell(runtime, contextNode);
        }
        
        /// <summary>
        /// Writes the rest of an entry's first row after the unit cell. The entry table has six
        /// columns (WriteDetailCell's detail cell spans 6), and rows two and three fill the three after the
        /// unit cell with 1 + 2 cells (WriteEntrySecondRow, Red3Z) and one cell of 3 (RootTemplate). One cell
        /// spanning those three columns completes this row. Nothing in these files says what the
        /// first row shows there, so the cell stays empty and carries no style of its own.
        /// </summary>
        private static void WriteNextCell(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode) {
            System.Xml.Xsl.Runtime.XmlQueryOutput query = runtime.Output;
            query.WriteStartElementLocalName("td");
            query.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            query.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            query.WriteStartAttributeUnchecked("colspan");
            query.WriteStringUnchecked(@"3");
            query.WriteEndAttributeUnchecked();
            query.WriteEndElement();
        }
        
        /// <summary>
        /// Returns true when some element named by containerName under parent has a code child
        /// whose system attribute equals codeSystem and whose code attribute exists and either
        /// equals code (codeMatches true) or differs from it (codeMatches false). The false form is
        /// not the negation of the true form. Codes outside codeSystem and code elements without a
        /// code attribute never count, so both forms return false when the system is absent.
        /// Example: codes D and X in the system make both forms true for code D.
        /// </summary>
        private static bool HasCodedEntry(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator parent, int containerName, string codeSystem, string code, bool codeMatches) {
            System.Xml.Xsl.Runtime.ElementContentIterator containers = default;
            System.Xml.Xsl.Runtime.ElementContentIterator codes = default;
            System.Xml.XPath.XPathNavigator systemNav = default;
            System.Xml.XPath.XPathNavigator codeNav = default;
            containers.Create(parent, runtime.GetAtomizedName(containerName), runtime.GetAtomizedName(1));
            while (containers.MoveNext()) {
                codes.Create(containers.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (codes.MoveNext()) {
                    systemNav = SyncToNavigator(systemNav, codes.Current);
                    // Only the system test uses continue. The code test then decides, and when it
                    // fails the loop simply moves on to the next code.
                    if (!systemNav.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) || !string.Equals(systemNav.Value, codeSystem)) {
                        continue;
                    }
                    codeNav = SyncToNavigator(codeNav, codes.Current);
                    if (codeNav.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(codeNav.Value, code) == codeMatches) {
                        return true;
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Runs the same test as HasCodedEntry, one level deeper. For each entry under parent, only
        /// relationship children whose type attribute is REFR are searched, with the relationship
        /// as parent and name index 19 as container. Returns on the first hit, and false when no
        /// entry, relationship or code qualifies.
        /// </summary>
        private static bool HasReferencedCodedEntry(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator parent, string codeSystem, string code, bool codeMatches) {
            System.Xml.Xsl.Runtime.ElementContentIterator entries = default;
            System.Xml.Xsl.Runtime.ElementContentIterator relationships = default;
            System.Xml.XPath.XPathNavigator typeNav = default;
            entries.Create(parent, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (entries.MoveNext()) {
                relationships.Create(entries.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                while (relationships.MoveNext()) {
                    typeNav = SyncToNavigator(typeNav, relationships.Current);
                    // The && short-circuits, so HasCodedEntry runs only for REFR relationships,
                    // and its codeMatches sense carries through unchanged.
                    if (typeNav.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(typeNav.Value, "REFR")
                        && HasCodedEntry(runtime, relationships.Current, 19, codeSystem, code, codeMatches)) {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}

#pragma warning restore 1591
