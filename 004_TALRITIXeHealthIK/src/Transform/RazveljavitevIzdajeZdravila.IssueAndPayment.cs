/*
 * Writes two HTML table rows through the XSLT runtime output: the issue-type row, whose fourth
 * cell WriteInteractionsCheckedCell fills, then the payment row, which ends by calling
 * WriteRowsAfterPayment. Cell text comes from coded entries in the source XML. HasCode and
 * FindCode look for an entry whose code-system attribute equals a given OID and whose code passes
 * a test, and known codes map to fixed Slovenian labels, with the raw code as a fallback.
 * FindFinancialReason separately pulls out the text of a value marked FINSTRUCT. Every element
 * must be opened, given content and closed in strict nesting, because the output object writes in
 * stream order.
 */
#pragma warning disable 1591

namespace TALRITIX.eHealth.IK.Transform {
    
    
    internal static partial class RazveljavitevIzdajeZdravila {
        
        /// <summary>
        /// Writes one row of four cells: a label, the issue type, a second label, and a cell left
        /// to WriteInteractionsCheckedCell. It then hands on to WritePaymentRow, so one call writes
        /// both rows.
        /// </summary>
        private static void WriteIssueTypeRow(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("tr");
            // Both prefixes are declared on the row element itself, so they are in scope for
            // anything the helper methods write inside it.
            output.WriteNamespaceDeclaration("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclaration("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            // Attributes and namespace declarations can only be written before this switch to
            // element content, and child elements only after it.
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Tip izdaje:");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("padding-right:60px");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            string issueType;
            // The four known codes are first tried in system .45 under container name 15, then in
            // system .44 under container name 19, so a match under 15 wins over one under 19. For
            // example, an entry coded INN in .45 gives the label INN, whatever the .44 entries
            // say.
            if (HasCode(runtime, current, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.45", "LastniskoIme")) {
                issueType = "\n                  Lastniško ime\n                ";
            }
            else if (HasCode(runtime, current, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.45", "MagistralniPripravek")) {
                issueType = "\n                  Magistralni pripravek\n                ";
            }
            else if (HasCode(runtime, current, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.45", "INN")) {
                issueType = "\n                  INN\n                ";
            }
            else if (HasCode(runtime, current, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.45", "MagistralniPripravekCBZ")) {
                issueType = "\n                  Magistralno zdravilo iz CBZ z recepturo\n                ";
            }
            else if (HasCode(runtime, current, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.44", "LastniskoIme")) {
                issueType = "\n                  Lastniško ime\n                ";
            }
            else if (HasCode(runtime, current, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.44", "MagistralniPripravek")) {
                issueType = "\n                  Magistralni pripravek\n                ";
            }
            else if (HasCode(runtime, current, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.44", "INN")) {
                issueType = "\n                  INN\n                ";
            }
            else if (HasCode(runtime, current, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.44", "MagistralniPripravekCBZ")) {
                issueType = "\n                  Magistralno zdravilo iz CBZ z recepturo\n                ";
            }
            else if (FindCode(runtime, current, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.45", value => !string.Equals(value, "")) != null) {
                // The match here accepts any value, so it returns the first entry in .45 under 15
                // that has a code attribute. The null-coalesce turns a missing match into an empty
                // cell.
                issueType = FindCode(runtime, current, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.45", value => true) ?? "";
            }
            else {
                // Otherwise the first raw code in .44 under 19 is shown, or nothing if there is
                // none.
                issueType = FindCode(runtime, current, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.44", value => true) ?? "";
            }
            // The labels carry their surrounding newlines and indentation. They are written
            // exactly as they are, and HTML rendering collapses that whitespace.
            output.WriteStringUnchecked(issueType);
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Interakcije preverjene:");
            output.WriteEndElementUnchecked("td");
            // WriteInteractionsCheckedCell fills the fourth cell of this row, so it must run before the row is closed.
            WriteInteractionsCheckedCell(runtime, current);
            output.WriteEndElement();
            // WritePaymentRow starts a new row only after this one is closed, so each call chains to the next
            // row in a fixed order.
            WritePaymentRow(runtime, current);
        }
        
        /// <summary>
        /// Writes the second row: the reason label, the FINSTRUCT text, the copayment label, and a
        /// payment cell whose content depends on the .37 code.
        /// </summary>
        private static void WritePaymentRow(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("\n              Razlog presega NPV:\n            ");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("padding-right:60px");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // FindFinancialReason returns an empty string when no value matches, so this cell is
            // then written but empty.
            output.WriteStringUnchecked(FindFinancialReason(runtime, current));
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Način doplačila:");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementLocalName("td");
            // The payer breakdown is written only when the entry is coded D in system .37.
            // Otherwise the cell stays open with no text of its own, and only whatever WriteReferredCopaymentMethod writes
            // appears in it.
            if (HasCode(runtime, current, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37", "D")) {
                output.StartElementContentUnchecked();
                string copaymentMethod;
                // The copayment labels are looked up only in system .28 under container name 19.
                // The checks run in a fixed order, and the first code that matches picks the
                // label.
                if (HasCode(runtime, current, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28", "BrezDoplacila")) {
                    copaymentMethod = "\n                    Brez doplačila\n                  ";
                }
                else if (HasCode(runtime, current, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28", "ZavarovanaOseba")) {
                    copaymentMethod = "\n                    Zavarovana oseba\n                  ";
                }
                else if (HasCode(runtime, current, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28", "Zavarovalnica")) {
                    copaymentMethod = "\n                    Zavarovalnica\n                  ";
                }
                else if (HasCode(runtime, current, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28", "Proracun")) {
                    copaymentMethod = "\n                    Proračun\n                  ";
                }
                else {
                    // An unknown .28 code is shown as it is. With no .28 entry at all, the cell
                    // gets an empty string.
                    copaymentMethod = FindCode(runtime, current, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28", value => true) ?? "";
                }
                output.WriteStringUnchecked(copaymentMethod);
            }
            // WriteReferredCopaymentMethod writes into the still-open payment cell, so it must run before the cell's
            // end-element call below.
            WriteReferredCopaymentMethod(runtime, current);
            // This closes the payment cell. The next call closes the row opened at the top of WritePaymentRow.
            output.WriteEndElement();
            output.WriteEndElement();
            WriteRowsAfterPayment(runtime, current);
        }
        
        /// <summary>
        /// Follows the payment row inside the nested table that WriteDetailCell opens, which WriteDetailCell closes after
        /// the WriteSubstitutionRow chain returns. Nothing in these files names a further row for a cancelled
        /// dispensation, so it writes nothing.
        /// </summary>
        private static void WriteRowsAfterPayment(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        }
        
        /// <summary>
        /// This is true when some entry in the given code system has a code exactly equal to the
        /// one given. The comparison is ordinal and case-sensitive.
        /// </summary>
        private static bool HasCode(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, int containerName, string codeSystem, string code) {
            return FindCode(runtime, context, containerName, codeSystem, value => string.Equals(value, code)) != null;
        }
        
        /// <summary>
        /// Searches two levels below context: children named by containerName, then their children
        /// named by atomized name 16. It returns the code of the first entry, in document order,
        /// whose code-system attribute equals codeSystem and whose code passes accept. It returns
        /// null when nothing qualifies, which lets callers tell "not found" apart from an empty
        /// code.
        /// </summary>
        private static string FindCode(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, int containerName, string codeSystem, System.Func<string, bool> accept) {
            System.Xml.Xsl.Runtime.ElementContentIterator containers = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator entries = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator codeSystemAttribute = null;
            System.Xml.XPath.XPathNavigator codeAttribute = null;
            // Each container's entries are enumerated in turn, and the inner iterator is
            // re-created for each container.
            containers.Create(context, runtime.GetAtomizedName(containerName), runtime.GetAtomizedName(1));
            while (containers.MoveNext()) {
                entries.Create(containers.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (entries.MoveNext()) {
                    codeSystemAttribute = SyncToNavigator(codeSystemAttribute, entries.Current);
                    // An entry without the code-system attribute, or with a different system, is
                    // skipped without checking its code.
                    if (!codeSystemAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) || !string.Equals(codeSystemAttribute.Value, codeSystem)) {
                        continue;
                    }
                    codeAttribute = SyncToNavigator(codeAttribute, entries.Current);
                    // An entry with the right system but no code attribute, or with a rejected
                    // code, does not end the search. Later entries are still checked.
                    if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && accept(codeAttribute.Value)) {
                        return codeAttribute.Value;
                    }
                }
            }
            // Only reached when no container under context has a matching entry, including the
            // case where there are no containers at all.
            return null;
        }
        
        /// <summary>
        /// Walks from context through children named 15, then relationship children with a type
        /// attribute of SUBJ, then observations (26) and their values (27). It returns the string
        /// value of the first value whose parent has a child named 28 carrying a FINSTRUCT
        /// attribute.
        /// </summary>
        private static string FindFinancialReason(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context) {
            System.Xml.Xsl.Runtime.ElementContentIterator sections = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator relationships = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator observations = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator values = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator codes = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator typeAttribute = null;
            System.Xml.XPath.XPathNavigator parent = null;
            System.Xml.XPath.XPathNavigator codeAttribute = null;
            sections.Create(context, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (sections.MoveNext()) {
                relationships.Create(sections.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                while (relationships.MoveNext()) {
                    typeAttribute = SyncToNavigator(typeAttribute, relationships.Current);
                    // Relationships of any type other than SUBJ, or with no type attribute, are
                    // never searched.
                    if (!typeAttribute.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) || !string.Equals(typeAttribute.Value, "SUBJ")) {
                        continue;
                    }
                    observations.Create(relationships.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                    while (observations.MoveNext()) {
                        values.Create(observations.Current, runtime.GetAtomizedName(27), runtime.GetAtomizedName(1));
                        while (values.MoveNext()) {
                            // Moving to the value's parent reaches the observation again, so the
                            // FINSTRUCT marker is looked for among the value's siblings, not
                            // inside the value.
                            parent = SyncToNavigator(parent, values.Current);
                            if (!parent.MoveToParent()) {
                                continue;
                            }
                            codes.Create(parent, runtime.GetAtomizedName(28), runtime.GetAtomizedName(1));
                            while (codes.MoveNext()) {
                                codeAttribute = SyncToNavigator(codeAttribute, codes.Current);
                                if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(28), runtime.GetAtomizedName(8)) && string.Equals(codeAttribute.Value, "FINSTRUCT")) {
                                    // This returns the value element's full text content, not an
                                    // attribute. The first match in document order ends the whole
                                    // search.
                                    return values.Current.Value;
                                }
                            }
                        }
                    }
                }
            }
            // An empty string, rather than null, lets the caller write the result straight into
            // the cell.
            return "";
        }
    }
}

#pragma warning restore 1591
