/*
 * Renders one record as two HTML table rows through the XSLT runtime's XmlQueryOutput: a shaded
 * header row, then a detail row that holds a nested table of labelled values.
 * WriteUrgencyAndDetailRows picks both row styles from template-id checks, and WriteDetailCell
 * builds the nested table and hands off to WriteSubstitutionRow, which then calls
 * WriteIssueTypeRow. Every lookup walks child elements by atomized name from the current navigator
 * and returns on its first match in document order; a missing node gives false or an empty string.
 * All methods write to the same runtime.Output, so every element must be closed in the same
 * nesting order it was opened.
 */
#pragma warning disable 1591

namespace TALRITIX.eHealth.IK.Transform {
    using System;
    
    
    internal static partial class RazveljavitevIzdajeZdravila {
        
        /// <summary>
        /// Emits two rows for one record: a header row whose background marks white prescriptions,
        /// and a detail row whose content comes from WriteDetailCell.
        /// </summary>
        private static void WriteUrgencyAndDetailRows(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
            // Each row is written in the same order: the tr is opened, its style attribute is
            // written, its cells are emitted, and WriteEndElement closes it. The attribute must
            // come before any cell content begins.
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclaration("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclaration("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            bool whitePrescription;
            // When some atom-15 child carries the template id with extension "D", the shading
            // depends on a direct atom-19 child of current carrying the "BeliRecept" template.
            // Otherwise it depends on the REFR relationship search in
            // HasReferredWhitePrescription.
            if (HasEntryTemplate(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37", "D", true)) {
                whitePrescription = HasChildTemplate(runtime, current, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.1", "BeliRecept", true);
            }
            else {
                whitePrescription = HasReferredWhitePrescription(runtime, current);
            }
            output.WriteStartAttributeUnchecked("style");
            // A white prescription gets the first background colour and every other record gets
            // the second.
            output.WriteStringUnchecked(whitePrescription ? "background-color:#f1f1f2" : "background-color:#96cbaa");
            output.WriteEndAttributeUnchecked();
            WriteUrgentTreatmentCell(runtime, current);
            output.WriteEndElement();
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclaration("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclaration("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            // The same test runs again with the same arguments to choose the detail row's style.
            if (HasEntryTemplate(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37", "D", true)) {
                whitePrescription = HasChildTemplate(runtime, current, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.1", "BeliRecept", true);
            }
            else {
                whitePrescription = HasReferredWhitePrescription(runtime, current);
            }
            output.WriteStartAttributeUnchecked("style");
            // A white prescription gets only the border, while any other record also gets a
            // background shade.
            output.WriteStringUnchecked(whitePrescription ? "border:1px solid #000000;" : "border:1px solid #000000; background-color:#addabf");
            output.WriteEndAttributeUnchecked();
            WriteDetailCell(runtime, current);
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Writes one td spanning six columns that holds a nested table. The first row pairs
        /// frequency with issued quantity, and the second pairs route with patient instruction,
        /// each row as four cells that alternate label and value. WriteSubstitutionRow then appends
        /// the remaining rows before both the table and the td are closed.
        /// </summary>
        private static void WriteDetailCell(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("td");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("border:1px solid #000000;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("colspan");
            output.WriteStringUnchecked("6");
            output.WriteEndAttributeUnchecked();
            output.WriteStartElementLocalName("table");
            // The table carries no attributes, so its content is started straight away, before the
            // first row opens.
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("tr");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Frekvenca:");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementLocalName("td");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("padding-right:60px");
            output.WriteEndAttributeUnchecked();
            WriteFrequency(runtime, current);
            output.WriteEndElement();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("\n              Izdana količina:\n            ");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            // Value and unit are looked up separately, each from the first atom-20 element that
            // has the requested attribute (21 or 22), so the two can come from different elements.
            // If neither is found, the cell holds only the non-breaking space.
            string quantityValue = FindSupplyAttributeValue(runtime, current, 21);
            output.WriteStringUnchecked(quantityValue);
            output.WriteStringUnchecked("\u00A0");
            string quantityUnit = FindSupplyAttributeValue(runtime, current, 22);
            output.WriteStringUnchecked(quantityUnit);
            output.WriteEndElementUnchecked("td");
            output.WriteEndElementUnchecked("tr");
            output.WriteStartElementUnchecked("tr");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Naziv poti uporabe:");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementLocalName("td");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("padding-right:60px");
            output.WriteEndAttributeUnchecked();
            // The two tests below do not exclude each other. If one child has the template with
            // extension "D" and another has a different extension, the COMP route is written and
            // the REFR route follows it in the same cell. If neither test holds, the cell is
            // closed empty. A template with no extension attribute satisfies neither test.
            if (HasEntryTemplate(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37", "D", true)) {
                output.StartElementContentUnchecked();
                string route = FindRouteOfAdministration(runtime, current, "COMP");
                output.WriteStringUnchecked(route);
            }
            if (HasEntryTemplate(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37", "D", false)) {
                string referredRoute = FindRouteOfAdministration(runtime, current, "REFR");
                output.WriteString(referredRoute);
            }
            output.WriteEndElement();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Navodilo pacientu:");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            // FindPatientInstruction returns an empty string when no instruction is found, so the
            // value cell is still written, but empty.
            string instruction = FindPatientInstruction(runtime, current);
            output.WriteStringUnchecked(instruction);
            output.WriteEndElementUnchecked("td");
            output.WriteEndElementUnchecked("tr");
            // WriteSubstitutionRow adds the last rows before the nested table and the spanning cell are closed
            // below.
            WriteSubstitutionRow(runtime, current);
            // The first call closes the nested table, and the second closes the six-column td
            // opened at the start.
            output.WriteEndElement();
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Writes the substitution / reason row. The row is closed before WriteIssueTypeRow runs, so WriteIssueTypeRow output
        /// follows the row instead of going inside it.
        /// </summary>
        private static void WriteSubstitutionRow(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            // The row holds four cells: the substitution label, a DA/NE answer, the reason label,
            // and whatever WriteTreatmentReasonCell writes.
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclaration("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclaration("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Zamenjava zdravila:");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementLocalName("td");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("padding-right:60px");
            output.WriteEndAttributeUnchecked();
            // As with the route cell, these tests can both hold. DA appears when any matching
            // template has extension "D", and NE appears when any has a different one, so the cell
            // may show both answers or neither.
            if (HasEntryTemplate(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.24", "D", true)) {
                output.StartElementContentUnchecked();
                output.WriteStringUnchecked("\n                DA\n              ");
            }
            if (HasEntryTemplate(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.24", "D", false)) {
                output.WriteString("\n                NE\n              ");
            }
            output.WriteEndElement();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Razlog obravnave:");
            output.WriteEndElementUnchecked("td");
            WriteTreatmentReasonCell(runtime, current);
            // Closes the tr opened at the top of this method, before WriteIssueTypeRow writes its
            // own output.
            output.WriteEndElement();
            WriteIssueTypeRow(runtime, current);
        }
        
        /// <summary>
        /// Returns true when some atom-16 child of parent has an atom-7 attribute equal to root and
        /// an atom-9 attribute whose equality with extension matches extensionMatches. Example:
        /// with root matching and extension "X" tested against "D", the equality is false. With
        /// extensionMatches true, false == true fails and the search goes on; with extensionMatches
        /// false, false == false passes and the method returns true. A child that lacks either
        /// attribute never matches.
        /// </summary>
        private static bool MatchesTemplateId(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator parent, string root, string extension, bool extensionMatches) {
            System.Xml.Xsl.Runtime.ElementContentIterator templates = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator rootAttribute = default(System.Xml.XPath.XPathNavigator);
            System.Xml.XPath.XPathNavigator extensionAttribute = default(System.Xml.XPath.XPathNavigator);
            templates.Create(parent, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
            while (templates.MoveNext()) {
                rootAttribute = SyncToNavigator(rootAttribute, templates.Current);
                // The && short-circuits, so the extension is read only once the root attribute is
                // present and equal.
                if (rootAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(rootAttribute.Value, root)) {
                    extensionAttribute = SyncToNavigator(extensionAttribute, templates.Current);
                    if (extensionAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(extensionAttribute.Value, extension) == extensionMatches) {
                        return true;
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Runs MatchesTemplateId on each child of parent named by childName and stops at the first
        /// hit. A parent with no such children gives false.
        /// </summary>
        private static bool HasChildTemplate(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator parent, int childName, string root, string extension, bool extensionMatches) {
            System.Xml.Xsl.Runtime.ElementContentIterator children = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            children.Create(parent, runtime.GetAtomizedName(childName), runtime.GetAtomizedName(1));
            while (children.MoveNext()) {
                if (MatchesTemplateId(runtime, children.Current, root, extension, extensionMatches)) {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Fixes the child name to atomized name 15, so the template search looks at the children
        /// of current one level down.
        /// </summary>
        private static bool HasEntryTemplate(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, string root, string extension, bool extensionMatches) {
            return HasChildTemplate(runtime, current, 15, root, extension, extensionMatches);
        }
        
        /// <summary>
        /// Looks two levels down, through atom-15 and then atom-17 children, for an element whose
        /// atom-18 attribute is exactly "REFR". It then checks that element's atom-19 children for
        /// the "BeliRecept" template. Other atom-18 values, or a missing attribute, are skipped,
        /// and the first hit returns true.
        /// </summary>
        private static bool HasReferredWhitePrescription(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
            System.Xml.Xsl.Runtime.ElementContentIterator entries = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator relationships = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator typeCode = default(System.Xml.XPath.XPathNavigator);
            entries.Create(current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (entries.MoveNext()) {
                relationships.Create(entries.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                while (relationships.MoveNext()) {
                    typeCode = SyncToNavigator(typeCode, relationships.Current);
                    if (typeCode.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(typeCode.Value, "REFR")) {
                        if (HasChildTemplate(runtime, relationships.Current, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.1", "BeliRecept", true)) {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Searches the atom-20 children of each atom-15 child in document order and returns the
        /// attributeName value from the first one that has it. It returns an empty string when none
        /// does, so callers can write the result without a null check.
        /// </summary>
        private static string FindSupplyAttributeValue(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, int attributeName) {
            System.Xml.Xsl.Runtime.ElementContentIterator entries = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator quantities = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator attribute = default(System.Xml.XPath.XPathNavigator);
            entries.Create(current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (entries.MoveNext()) {
                quantities.Create(entries.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                while (quantities.MoveNext()) {
                    attribute = SyncToNavigator(attribute, quantities.Current);
                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(attributeName), runtime.GetAtomizedName(8))) {
                        return attribute.Value;
                    }
                }
            }
            return "";
        }
        
        /// <summary>
        /// Walks atom-15 children, then their atom-17 children whose atom-18 attribute equals
        /// relationship exactly (the comparison is ordinal and case-sensitive), then atom-19 and
        /// atom-23 elements below those. The result comes from the first atom-23 element that has
        /// atom-24 "RouteOfAdministration" and also an atom-25 attribute.
        /// </summary>
        private static string FindRouteOfAdministration(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, string relationship) {
            System.Xml.Xsl.Runtime.ElementContentIterator entries = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator relationships = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator components = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator codes = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator typeCode = default(System.Xml.XPath.XPathNavigator);
            System.Xml.XPath.XPathNavigator codeSystemName = default(System.Xml.XPath.XPathNavigator);
            System.Xml.XPath.XPathNavigator displayName = default(System.Xml.XPath.XPathNavigator);
            entries.Create(current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (entries.MoveNext()) {
                relationships.Create(entries.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                while (relationships.MoveNext()) {
                    typeCode = SyncToNavigator(typeCode, relationships.Current);
                    // Relationships of any other kind, or with no atom-18 attribute, are skipped
                    // without searching below them.
                    if (!(typeCode.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(typeCode.Value, relationship))) {
                        continue;
                    }
                    components.Create(relationships.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                    while (components.MoveNext()) {
                        codes.Create(components.Current, runtime.GetAtomizedName(23), runtime.GetAtomizedName(1));
                        while (codes.MoveNext()) {
                            codeSystemName = SyncToNavigator(codeSystemName, codes.Current);
                            if (codeSystemName.MoveToAttribute(runtime.GetAtomizedName(24), runtime.GetAtomizedName(8)) && string.Equals(codeSystemName.Value, "RouteOfAdministration")) {
                                displayName = SyncToNavigator(displayName, codes.Current);
                                // A code in the right code system but with no atom-25 attribute is
                                // passed over, and the search continues.
                                if (displayName.MoveToAttribute(runtime.GetAtomizedName(25), runtime.GetAtomizedName(8))) {
                                    return displayName.Value;
                                }
                            }
                        }
                    }
                }
            }
            return "";
        }
        
        /// <summary>
        /// Follows SUBJ relationships down to atom-26 elements and their atom-27 children. For each
        /// atom-27 element it goes back to the parent and looks in that parent's atom-28 children
        /// for an atom-28 attribute equal to "PINSTRUCT". The text is therefore chosen by a code
        /// beside it, not by anything on the text element itself.
        /// </summary>
        private static string FindPatientInstruction(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
            System.Xml.Xsl.Runtime.ElementContentIterator entries = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator relationships = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator acts = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator texts = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator codes = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator typeCode = default(System.Xml.XPath.XPathNavigator);
            System.Xml.XPath.XPathNavigator parent = default(System.Xml.XPath.XPathNavigator);
            System.Xml.XPath.XPathNavigator codeAttribute = default(System.Xml.XPath.XPathNavigator);
            entries.Create(current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (entries.MoveNext()) {
                relationships.Create(entries.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                while (relationships.MoveNext()) {
                    typeCode = SyncToNavigator(typeCode, relationships.Current);
                    if (!(typeCode.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(typeCode.Value, "SUBJ"))) {
                        continue;
                    }
                    acts.Create(relationships.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                    while (acts.MoveNext()) {
                        texts.Create(acts.Current, runtime.GetAtomizedName(27), runtime.GetAtomizedName(1));
                        while (texts.MoveNext()) {
                            parent = SyncToNavigator(parent, texts.Current);
                            // The atom-27 element was reached as a child of acts.Current, so its
                            // parent is that same element. This check only guards against a failed
                            // move.
                            if (!parent.MoveToParent()) {
                                continue;
                            }
                            codes.Create(parent, runtime.GetAtomizedName(28), runtime.GetAtomizedName(1));
                            while (codes.MoveNext()) {
                                codeAttribute = SyncToNavigator(codeAttribute, codes.Current);
                                if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(28), runtime.GetAtomizedName(8)) && string.Equals(codeAttribute.Value, "PINSTRUCT")) {
                                    // Returns the XPath string value of the atom-27 element, which
                                    // joins all of its descendant text. All the atom-27 children
                                    // share the same parent, so the first of them wins once that
                                    // parent has the PINSTRUCT code.
                                    return texts.Current.Value;
                                }
                            }
                        }
                    }
                }
            }
            return "";
        }
    }
}
#pragma warning restore 1591
