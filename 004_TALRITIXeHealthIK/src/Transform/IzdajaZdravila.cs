/*
 * Renders one dispensation entry as HTML table rows through the XmlQueryOutput of an XSLT runtime.
 * Execute calls Root, which puts ApplyTemplates over the default data source inside a document
 * root. WriteEntryFirstRow closes its row and then calls WriteEntrySecondRow, which in turn calls
 * WriteEntryLastRows, so one call writes four tr elements in order. Each row picks its shading
 * through IsWhitePrescription. Every code test comes down to HasCode, reached either through
 * HasChildCode on direct children or through REFR relationships in HasReferencedCode. Element and
 * attribute names are looked up by atomized-name index in the runtime.
 */
namespace TALRITIX.eHealth.IK.Transform {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Xsl.XslCompiledTransform", "4.0.0.0")]
    internal static partial class IzdajaZdravila {
        
        private static global::System.Type[] ebTypes;
        
        /// <summary>
        /// Returns navigator moved onto ctxt when MoveTo succeeds, so each loop reuses one
        /// navigator per role instead of cloning on every item. On the first call, where navigator
        /// is null, or when MoveTo fails, it returns a clone of ctxt, and the caller keeps that
        /// clone for the next round. Callers then move the result onto an attribute, so it must be
        /// a separate navigator and not the iterator's current node.
        /// </summary>
        private static global::System.Xml.XPath.XPathNavigator SyncToNavigator(global::System.Xml.XPath.XPathNavigator navigator, global::System.Xml.XPath.XPathNavigator ctxt) {
            if (((navigator != null) 
                        && (navigator.MoveTo(ctxt) == true))) {
                return navigator;
            }
            return ctxt.Clone();
        }
        
        /// <summary>
        /// Entry point; all output is produced from Root.
        /// </summary>
        private static void Execute(global::System.Xml.Xsl.Runtime.XmlQueryRuntime xmlQueryRuntime) {
            Root(xmlQueryRuntime);
        }
        
        private static void Root(global::System.Xml.Xsl.Runtime.XmlQueryRuntime xmlQueryRuntime) {
            global::System.Xml.Xsl.Runtime.XmlQueryOutput output = xmlQueryRuntime.Output;
            output.WriteStartRoot();
            // Processing starts at the default data source with position 1, all inside one
            // WriteStartRoot/WriteEndRoot pair.
            ApplyTemplates(xmlQueryRuntime, xmlQueryRuntime.ExternalContext.DefaultDataSource, 1d);
            output.WriteEndRoot();
        }
        
        /// <summary>
        /// Writes the first row of an entry. Its number cell and wide cell span three rows, and WriteEntrySecondRow
        /// writes the following row.
        /// </summary>
        private static void WriteEntryFirstRow(global::System.Xml.Xsl.Runtime.XmlQueryRuntime xmlQueryRuntime, global::System.Xml.XPath.XPathNavigator context, double position) {
            global::System.Xml.Xsl.Runtime.XmlQueryOutput output = xmlQueryRuntime.Output;
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclaration("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclaration("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            // Used only for this row's style. WriteEntrySecondRow and WriteEntryLastRows test the
            // same context again for their own rows.
            bool whitePrescription = IsWhitePrescription(xmlQueryRuntime, context);
            output.WriteStartAttributeUnchecked("style");
            if (whitePrescription) {
                output.WriteStringUnchecked("border:1px solid #000000; background-color:#f1f1f2");
            }
            else {
                output.WriteStringUnchecked("border:1px solid #000000; background-color:#96cbaa");
            }
            output.WriteEndAttributeUnchecked();
            // Closes the tr start tag so that the unchecked td below can be written directly.
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("td");
            // The number cell spans this row and the next two, so those rows write no cell for
            // this column.
            output.WriteStartAttributeUnchecked("rowspan");
            output.WriteStringUnchecked("3");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("border:1px solid #000000;line-height:13px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("width");
            output.WriteStringUnchecked("20");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("align");
            output.WriteStringUnchecked("center");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // XsltConvert.ToString formats the double as XPath does, so a position of 1d is
            // written as 1 and not 1.0.
            output.WriteStringUnchecked(global::System.Xml.Xsl.Runtime.XsltConvert.ToString(position));
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementLocalName("td");
            output.WriteStartAttributeUnchecked("rowspan");
            output.WriteStringUnchecked("3");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("border:1px solid #000000;line-height:25px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("width");
            output.WriteStringUnchecked("575");
            output.WriteEndAttributeUnchecked();
            // The td start tag is still open after its attributes. The checked WriteEndElement
            // below closes it whether or not WriteMedicationDescription has started content.
            WriteMedicationDescription(xmlQueryRuntime, context);
            // Closes the wide td. The next close ends this tr before WriteEntrySecondRow starts its own row, so
            // the rows stay siblings.
            output.WriteEndElement();
            // Runs after the wide td is closed and before the tr is closed, so whatever it writes
            // stays inside this first row.
            WriteUnitAndQuantityCell(xmlQueryRuntime, context);
            output.WriteEndElement();
            WriteEntrySecondRow(xmlQueryRuntime, context);
        }
        
        /// <summary>
        /// Takes only the first navigator of dateTime and rebuilds its string value from fixed
        /// 1-based XPath substring positions: characters 7–8, then 5–6, then 1–4, joined by dots.
        /// For the value "abcdefgh" the output is "gh.ef.abcd". An empty list gives three empty
        /// parts, so ".." is written. A shorter value gives shorter or empty parts, because
        /// substring keeps only what falls inside the string.
        /// </summary>
        private static void WriteFormattedDate(global::System.Xml.Xsl.Runtime.XmlQueryRuntime xmlQueryRuntime, global::System.Collections.Generic.IList<global::System.Xml.XPath.XPathNavigator> dateTime) {
            global::System.Xml.Xsl.Runtime.XmlQueryOutput output = xmlQueryRuntime.Output;
            global::System.Xml.Xsl.Runtime.XmlQueryOutput output0 = output;
            global::System.Xml.Xsl.Runtime.StringConcat result = default(global::System.Xml.Xsl.Runtime.StringConcat);
            result.Clear();
            // Each index starts at -1 and is raised to 0, so all three parts read dateTime[0]. The
            // bounds test guards only the empty list.
            int dayIndex = -1;
            dayIndex += 1;
            result.Concat(global::System.Xml.Xsl.Runtime.XsltFunctions.Substring(((dayIndex >= dateTime.Count) ? "" : dateTime[dayIndex].Value), 7d, 2d));
            result.Concat(".");
            int monthIndex = -1;
            monthIndex += 1;
            result.Concat(global::System.Xml.Xsl.Runtime.XsltFunctions.Substring(((monthIndex >= dateTime.Count) ? "" : dateTime[monthIndex].Value), 5d, 2d));
            result.Concat(".");
            int yearIndex = -1;
            yearIndex += 1;
            result.Concat(global::System.Xml.Xsl.Runtime.XsltFunctions.Substring(((yearIndex >= dateTime.Count) ? "" : dateTime[yearIndex].Value), 1d, 4d));
            // Checked WriteString, so the text is written whatever element state the caller left
            // open.
            output0.WriteString(result.GetResult());
        }
        
        /// <summary>
        /// Writes the entry's second row: a cell with the "Ne zamenjuj" or "Zamenljivo" text, then
        /// WriteRenewableCell. After closing the row it hands off to WriteEntryLastRows.
        /// </summary>
        private static void WriteEntrySecondRow(global::System.Xml.Xsl.Runtime.XmlQueryRuntime xmlQueryRuntime, global::System.Xml.XPath.XPathNavigator context) {
            global::System.Xml.Xsl.Runtime.XmlQueryOutput output = xmlQueryRuntime.Output;
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclaration("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclaration("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            bool whitePrescription = IsWhitePrescription(xmlQueryRuntime, context);
            output.WriteStartAttributeUnchecked("style");
            if (whitePrescription) {
                output.WriteStringUnchecked("background-color:#f1f1f2");
            }
            else {
                output.WriteStringUnchecked("background-color:#96cbaa");
            }
            output.WriteEndAttributeUnchecked();
            // No StartElementContent follows the tr's style attribute, so this checked start
            // closes the tr start tag itself.
            output.WriteStartElementLocalName("td");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("border:1px solid #000000;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("align");
            output.WriteStringUnchecked("center");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("width");
            output.WriteStringUnchecked("100");
            output.WriteEndAttributeUnchecked();
            // The two outer blocks choose their source the way IsWhitePrescription does. When a
            // name-15 child has .37 code D, the .13 codes are read from direct name-19 children.
            // Otherwise they are read through REFR relationships. Both outer tests are "any child"
            // tests on the same code, one with true and one with false, so with several name-15
            // children both blocks can run.
            if (HasChildCode(xmlQueryRuntime, context, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37", "D", true)) {
                // The true and false .13 tests do not exclude each other. One name-19 child coded
                // D and another coded otherwise write both texts. With no .13 code at all, neither
                // text is written and the cell stays empty.
                if (HasChildCode(xmlQueryRuntime, context, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.13", "D", true)) {
                    // Content is started here only on this path. The checked WriteString and the
                    // checked bold start below close the td start tag themselves when this line
                    // did not run.
                    output.StartElementContentUnchecked();
                    output.WriteStartElementUnchecked("b");
                    output.StartElementContentUnchecked();
                    output.WriteStringUnchecked("Ne zamenjuj");
                    output.WriteEndElementUnchecked("b");
                }
                if (HasChildCode(xmlQueryRuntime, context, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.13", "D", false)) {
                    output.WriteString(@"
            Zamenljivo
          ");
                }
            }
            if (HasChildCode(xmlQueryRuntime, context, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37", "D", false)) {
                if (HasReferencedCode(xmlQueryRuntime, context, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.13", "D", true)) {
                    output.WriteStartElementLocalName("b");
                    output.StartElementContentUnchecked();
                    output.WriteStringUnchecked("Ne zamenjuj");
                    output.WriteEndElement();
                }
                if (HasReferencedCode(xmlQueryRuntime, context, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.13", "D", false)) {
                    output.WriteString(@"
            Zamenljivo
          ");
                }
            }
            // The checked close ends the td whether or not any text went into it.
            output.WriteEndElement();
            WriteRenewableCell(xmlQueryRuntime, context);
            // Ends the second row after WriteRenewableCell, before WriteEntryLastRows opens the
            // third.
            output.WriteEndElement();
            WriteEntryLastRows(xmlQueryRuntime, context);
        }
        
        /// <summary>
        /// Writes the last two rows of an entry, in the way RazveljavitevIzdajeZdravila.WriteUrgencyAndDetailRows does for a cancelled dispensation.
        /// The third row holds only WriteUrgentTreatmentCell's urgent-treatment cell, which spans the three columns that
        /// WriteEntryFirstRow's rowspan of 3 leaves free, and takes the same shading as the first two rows. The
        /// detail row is one cell spanning all six columns with a nested table of label and value
        /// rows: frequency (WriteDosingFrequency), treatment reason (WriteTreatmentReasonCell), interactions checked (WriteInteractionsCheckedCell) and the
        /// co-payment (the "D" case here, WriteReferencedCoPayment for the others), then the dispensing rows of
        /// WriteDispensingDetailsRows.
        /// </summary>
        private static void WriteEntryLastRows(global::System.Xml.Xsl.Runtime.XmlQueryRuntime xmlQueryRuntime, global::System.Xml.XPath.XPathNavigator context) {
            global::System.Xml.Xsl.Runtime.XmlQueryOutput output = xmlQueryRuntime.Output;
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclaration("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclaration("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            // Computed once and used for both rows: the third row's background and the detail
            // row's style.
            bool whitePrescription = IsWhitePrescription(xmlQueryRuntime, context);
            output.WriteStartAttributeUnchecked("style");
            if (whitePrescription) {
                output.WriteStringUnchecked("background-color:#f1f1f2");
            }
            else {
                output.WriteStringUnchecked("background-color:#96cbaa");
            }
            output.WriteEndAttributeUnchecked();
            // WriteUrgentTreatmentCell starts its td with the checked writer, which closes this start tag first.
            WriteUrgentTreatmentCell(xmlQueryRuntime, context);
            // Ends the third row; the detail row follows as a sibling.
            output.WriteEndElement();
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclaration("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclaration("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.WriteStartAttributeUnchecked("style");
            // On a white prescription the detail row gets only a border. Otherwise it gets
            // #addabf, a background that differs from the first three rows.
            if (whitePrescription) {
                output.WriteStringUnchecked("border:1px solid #000000;");
            }
            else {
                output.WriteStringUnchecked("border:1px solid #000000; background-color:#addabf");
            }
            output.WriteEndAttributeUnchecked();
            output.WriteStartElementLocalName("td");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("border:1px solid #000000;");
            output.WriteEndAttributeUnchecked();
            // Number, name and unit cell (one column each) and the three columns after them.
            output.WriteStartAttributeUnchecked("colspan");
            output.WriteStringUnchecked("6");
            output.WriteEndAttributeUnchecked();
            // The checked start closes the spanning td's start tag before the nested table opens.
            output.WriteStartElementLocalName("table");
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
            // WriteDosingFrequency starts the content itself only when it has frequency text, and WriteMealTiming writes with
            // the checked writer, so the start tag may still be open when the cell is closed.
            WriteDosingFrequency(xmlQueryRuntime, context);
            output.WriteEndElement();
            // This tr was opened unchecked above, so it can be closed unchecked once the checked
            // close has settled the td.
            output.WriteEndElementUnchecked("tr");
            output.WriteStartElementUnchecked("tr");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Razlog obravnave:");
            output.WriteEndElementUnchecked("td");
            // WriteTreatmentReasonCell writes the whole value cell, with WriteReferencedTreatmentReason inside it.
            WriteTreatmentReasonCell(xmlQueryRuntime, context);
            output.WriteEndElementUnchecked("tr");
            output.WriteStartElementUnchecked("tr");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Interakcije preverjene:");
            output.WriteEndElementUnchecked("td");
            WriteInteractionsCheckedCell(xmlQueryRuntime, context);
            output.WriteEndElementUnchecked("tr");
            output.WriteStartElementUnchecked("tr");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Način doplačila:");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementLocalName("td");
            // A dispensation coded "D" in the .37 system carries the payment code on its own
            // name-19 children. Every other one has it through REFR relationships, which WriteReferencedCoPayment
            // reads into the same cell. The two tests are not exclusive, so both can write.
            if (HasChildCode(xmlQueryRuntime, context, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37", "D", true)) {
                // The td start tag from the checked start above is still open, so content is
                // started here before the unchecked text write at the end of this block.
                output.StartElementContentUnchecked();
                string payment;
                // First match in this order wins, as in WriteReferencedCoPayment.
                if (HasChildCode(xmlQueryRuntime, context, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28", "BrezDoplacila", true)) {
                    // Each of the four named codes is written as fixed text with surrounding
                    // newline and indentation whitespace. The fallback value below is written
                    // bare.
                    payment = "\n                    Brez doplačila\n                  ";
                }
                else if (HasChildCode(xmlQueryRuntime, context, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28", "ZavarovanaOseba", true)) {
                    payment = "\n                    Zavarovana oseba\n                  ";
                }
                else if (HasChildCode(xmlQueryRuntime, context, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28", "Zavarovalnica", true)) {
                    payment = "\n                    Zavarovalnica\n                  ";
                }
                else if (HasChildCode(xmlQueryRuntime, context, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28", "Proracun", true)) {
                    payment = "\n                    Proračun\n                  ";
                }
                else {
                    // Any other code in the .28 system is written as it stands. With none, the
                    // text is empty.
                    payment = "";
                    // found stops both loops at the first name-16 child, under any name-19 child,
                    // whose system attribute is .28 and that has a code attribute. Each of the
                    // four named codes was already tested against every such child and failed, so
                    // the value taken here is none of them. Example: a .28 code "X" is written as
                    // X.
                    bool found = false;
                    global::System.Xml.Xsl.Runtime.ElementContentIterator administrations = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
                    global::System.Xml.XPath.XPathNavigator systemNavigator = null;
                    global::System.Xml.XPath.XPathNavigator codeNavigator = null;
                    administrations.Create(context, xmlQueryRuntime.GetAtomizedName(19), xmlQueryRuntime.GetAtomizedName(1));
                    while (!found && administrations.MoveNext()) {
                        global::System.Xml.Xsl.Runtime.ElementContentIterator codes = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
                        codes.Create(administrations.Current, xmlQueryRuntime.GetAtomizedName(16), xmlQueryRuntime.GetAtomizedName(1));
                        while (!found && codes.MoveNext()) {
                            systemNavigator = SyncToNavigator(systemNavigator, codes.Current);
                            // A .28 entry without a code attribute is skipped, and the search goes
                            // on to the next child.
                            if ((systemNavigator.MoveToAttribute(xmlQueryRuntime.GetAtomizedName(7), xmlQueryRuntime.GetAtomizedName(8)) 
                                        && string.Equals(systemNavigator.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28"))) {
                                codeNavigator = SyncToNavigator(codeNavigator, codes.Current);
                                if (codeNavigator.MoveToAttribute(xmlQueryRuntime.GetAtomizedName(9), xmlQueryRuntime.GetAtomizedName(8))) {
                                    payment = codeNavigator.Value;
                                    found = true;
                                }
                            }
                        }
                    }
                }
                output.WriteStringUnchecked(payment);
            }
            // WriteReferencedCoPayment writes bare text into this still-open cell, so it runs before the cell is closed.
            WriteReferencedCoPayment(xmlQueryRuntime, context);
            // Checked close, because the td start tag is still open if neither source started
            // content.
            output.WriteEndElement();
            output.WriteEndElementUnchecked("tr");
            // The dispensing rows (without e-prescription, kind of dispensing, unused repeats,
            // online id, combined dispensings, preparation, notice to the doctor) follow in the
            // same nested table.
            WriteDispensingDetailsRows(xmlQueryRuntime, context);
            // Closes the nested table, the spanning cell and the detail row.
            output.WriteEndElement();
            output.WriteEndElement();
            output.WriteEndElement();
        }
        
        /// <summary>
        /// True when a "BeliRecept" code in the .1 system is found. The D test in the .37 system
        /// decides where to look: on direct name-19 children when it holds, and only through REFR
        /// relationships when it does not. The two sources never both count.
        /// </summary>
        private static bool IsWhitePrescription(global::System.Xml.Xsl.Runtime.XmlQueryRuntime xmlQueryRuntime, global::System.Xml.XPath.XPathNavigator context) {
            if (HasChildCode(xmlQueryRuntime, context, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37", "D", true)) {
                return HasChildCode(xmlQueryRuntime, context, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.1", "BeliRecept", true);
            }
            return HasReferencedCode(xmlQueryRuntime, context, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.1", "BeliRecept", true);
        }
        
        /// <summary>
        /// Scans node's name-16 children in document order and returns true at the first one whose
        /// system attribute equals systemValue and whose code attribute equals codeValue when
        /// codeEquals is true, or differs from it when codeEquals is false. A child lacking either
        /// attribute never matches. So false means "some code in this system other than codeValue",
        /// not "no such code". Example: children coded A and B in the system give true for (B,
        /// true), and also for (B, false) because of A.
        /// </summary>
        private static bool HasCode(global::System.Xml.Xsl.Runtime.XmlQueryRuntime xmlQueryRuntime, global::System.Xml.XPath.XPathNavigator node, string systemValue, string codeValue, bool codeEquals) {
            global::System.Xml.Xsl.Runtime.ElementContentIterator codes = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator systemNavigator = null;
            global::System.Xml.XPath.XPathNavigator codeNavigator = null;
            codes.Create(node, xmlQueryRuntime.GetAtomizedName(16), xmlQueryRuntime.GetAtomizedName(1));
            while (codes.MoveNext()) {
                systemNavigator = SyncToNavigator(systemNavigator, codes.Current);
                // string.Equals is ordinal and case-sensitive, so "d" does not match "D".
                if ((systemNavigator.MoveToAttribute(xmlQueryRuntime.GetAtomizedName(7), xmlQueryRuntime.GetAtomizedName(8)) 
                            && string.Equals(systemNavigator.Value, systemValue))) {
                    codeNavigator = SyncToNavigator(codeNavigator, codes.Current);
                    if ((codeNavigator.MoveToAttribute(xmlQueryRuntime.GetAtomizedName(9), xmlQueryRuntime.GetAtomizedName(8)) 
                                && (string.Equals(codeNavigator.Value, codeValue) == codeEquals))) {
                        return true;
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Returns true when any direct childName child of parent passes HasCode, and false when
        /// there are no such children. Deeper descendants are not searched.
        /// </summary>
        private static bool HasChildCode(global::System.Xml.Xsl.Runtime.XmlQueryRuntime xmlQueryRuntime, global::System.Xml.XPath.XPathNavigator parent, int childName, string systemValue, string codeValue, bool codeEquals) {
            global::System.Xml.Xsl.Runtime.ElementContentIterator children = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            children.Create(parent, xmlQueryRuntime.GetAtomizedName(childName), xmlQueryRuntime.GetAtomizedName(1));
            while (children.MoveNext()) {
                if (HasCode(xmlQueryRuntime, children.Current, systemValue, codeValue, codeEquals)) {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Walks parent's name-15 children, then their name-17 children. For each one whose name-18
        /// attribute is exactly "REFR", it runs HasChildCode on that relationship's name-19
        /// children. Relationships of another type, or without the attribute, are skipped, and the
        /// first match returns true.
        /// </summary>
        private static bool HasReferencedCode(global::System.Xml.Xsl.Runtime.XmlQueryRuntime xmlQueryRuntime, global::System.Xml.XPath.XPathNavigator parent, string systemValue, string codeValue, bool codeEquals) {
            global::System.Xml.Xsl.Runtime.ElementContentIterator entries = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator typeNavigator = null;
            entries.Create(parent, xmlQueryRuntime.GetAtomizedName(15), xmlQueryRuntime.GetAtomizedName(1));
            while (entries.MoveNext()) {
                global::System.Xml.Xsl.Runtime.ElementContentIterator relationships = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
                relationships.Create(entries.Current, xmlQueryRuntime.GetAtomizedName(17), xmlQueryRuntime.GetAtomizedName(1));
                while (relationships.MoveNext()) {
                    // One typeNavigator is reused across every entry and relationship through
                    // SyncToNavigator.
                    typeNavigator = SyncToNavigator(typeNavigator, relationships.Current);
                    if ((typeNavigator.MoveToAttribute(xmlQueryRuntime.GetAtomizedName(18), xmlQueryRuntime.GetAtomizedName(8)) 
                                && string.Equals(typeNavigator.Value, "REFR") 
                                && HasChildCode(xmlQueryRuntime, relationships.Current, 19, systemValue, codeValue, codeEquals))) {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
