/*
 * Renders the prescription part of an HTML page from an XML document through the
 * System.Xml.Xsl.Runtime query runtime, and every method writes to the one writer in
 * runtime.Output. ApplyTemplates, given the root node, reads the risk-group text, builds it into a
 * fragment and four more by successive replacements, and calls WriteDateAndHeading. That method
 * writes the date, a br and the heading, then calls WriteMedicineAndInsuranceTables. That method
 * writes the medicine table, whose rows come from ApplyTemplates on each entry element, and then a
 * second table holding the insurance row and two further parts. Output is one stream, so call
 * order is document order and each method must close every element it opens; the five navigators
 * pass along the Write methods, sometimes in reversed parameter order, and are always paired by
 * name.
 */
#pragma warning disable 1591

namespace TALRITIX.eHealth.IK.Transform {
    
    
    internal static partial class PaketReceptov {
        
        /// <summary>
        /// Writes what comes before the medicine table: passes every collected attribute to WriteFormattedDate,
        /// then writes an empty br and the h2 heading, then hands over to WriteMedicineAndInsuranceTables. The heading is
        /// written even when the collected sequence is empty.
        /// </summary>
        private static void WriteDateAndHeading(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator RizicneSkupine, System.Xml.XPath.XPathNavigator Otrok16, System.Xml.XPath.XPathNavigator Dojencek, System.Xml.XPath.XPathNavigator Sportnik, System.Xml.XPath.XPathNavigator Nosecnica) {
            // The iterators start as default values and are set up by Create right before each
            // loop; sequence is filled by the walk below.
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence sequence = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
            System.Xml.Xsl.Runtime.ElementContentIterator documentIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator childIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            // attribute is one navigator reused for every child, not one per child.
            System.Xml.XPath.XPathNavigator attribute = default(System.Xml.XPath.XPathNavigator);
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            System.Xml.Xsl.Runtime.XmlQueryRuntime sequenceRuntime = runtime;
            // sequence is still null at this point, so CreateOrReuse gives a new empty sequence;
            // target is the alias the loop appends to.
            sequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(sequence);
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence target = sequence;
            // Walks every child of current with the atomized name pair (0, 1) and, under each,
            // every child with the pair (46, 1), so matches from several such children are all
            // collected, in document order.
            documentIterator.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (documentIterator.MoveNext()) {
                childIterator.Create(documentIterator.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
                while (childIterator.MoveNext()) {
                    // attribute is moved back onto each child element before the test: after a
                    // successful MoveToAttribute it sits on the attribute, and after a failed one
                    // it stays on the element.
                    attribute = SyncToNavigator(attribute, childIterator.Current);
                    // Only children carrying the attribute named by the pair (24, 6) add anything;
                    // a child without it is passed over with no output.
                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(24), runtime.GetAtomizedName(6))) {
                        // AddClone stores a copy of the navigator, so re-syncing attribute on the
                        // next child leaves the collected node unchanged.
                        target.AddClone(attribute);
                        target = sequence;
                    }
                }
            }
            // WriteFormattedDate runs before the br and the heading are written, so anything it writes appears
            // above them. The sequence is in document order and may be empty.
            WriteFormattedDate(sequenceRuntime, sequence);
            // Both the br and the h2 carry the hl7 and XsltHelperExtensionObj namespace
            // declarations, which have to be written before any content of their element.
            output.WriteStartElementLocalName("br");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.WriteEndElement();
            // The h2 has no attributes and holds only the fixed text below.
            output.WriteStartElementLocalName("h2");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            // StartElementContentUnchecked ends the start-tag part (attributes and namespaces) so
            // the heading text can follow; nothing attribute-like may be written after it.
            output.StartElementContentUnchecked();
            // The heading text is fixed and is written whatever the document holds.
            output.WriteStringUnchecked("SEZNAM PREDPISANIH ZDRAVIL NA ELEKTRONSKEM RECEPTU");
            output.WriteEndElement();
            // WriteMedicineAndInsuranceTables receives the five navigators in the reverse of this method's parameter order.
            // All five share one type, so a mismatch would still compile; keep the arguments
            // paired by name when either list changes.
            WriteMedicineAndInsuranceTables(runtime, current, Nosecnica, Sportnik, Dojencek, Otrok16, RizicneSkupine);
        }
        
        /// <summary>
        /// Follows the heading that WriteDateAndHeading writes: the medicine table (WriteMedicineTable), then a table holding the
        /// rows that WriteInsurance (the insurance row written by WriteInsuranceRow), WriteFirstPartAfterInsurance and WriteSecondPartAfterInsurance write. WriteInsuranceRow writes a tr and
        /// WriteMedicineTable has closed its own table by then, so the rows get a table of their own here. The
        /// parameters are declared in the order WriteDateAndHeading passes them, so they pair by name.
        /// </summary>
        private static void WriteMedicineAndInsuranceTables(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator Nosecnica, System.Xml.XPath.XPathNavigator Sportnik, System.Xml.XPath.XPathNavigator Dojencek, System.Xml.XPath.XPathNavigator Otrok16, System.Xml.XPath.XPathNavigator RizicneSkupine) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            // WriteMedicineTable opens and closes its own table, so it has to run before the
            // second table starts on the next line; moving it below would nest the medicine table
            // inside the insurance table.
            WriteMedicineTable(runtime, current, RizicneSkupine, Otrok16, Dojencek, Sportnik, Nosecnica);
            // This second table has no style, width or cellpadding, unlike the medicine table, and
            // its namespace declarations use the checked calls.
            output.WriteStartElementLocalName("table");
            output.WriteNamespaceDeclaration("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclaration("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            // The three calls below each write into this open table in this order: the insurance
            // tr first, then the two further parts. Each must leave its own elements balanced so
            // that the closing call below ends this table.
            WriteInsurance(runtime, current, RizicneSkupine, Otrok16, Dojencek, Sportnik, Nosecnica);
            WriteFirstPartAfterInsurance(runtime, current, RizicneSkupine, Otrok16, Dojencek, Sportnik, Nosecnica);
            WriteSecondPartAfterInsurance(runtime, current, RizicneSkupine, Otrok16, Dojencek, Sportnik, Nosecnica);
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Writes the medicine table: a table with inline style, a width of 830 and a cellpadding
        /// of 5, then one ApplyTemplates call per entry element found six levels below current,
        /// along the name pairs (0,1), (49,1), (50,1), (49,1), (51,1) and (52,1). Every match at
        /// every level is followed, so entries from several sections all land in this one table.
        /// Each entry gets the next value of a single running count; two sections with two and
        /// three entries give rows numbered 1 to 5, not 1, 2, 1, 2, 3.
        /// </summary>
        private static void WriteMedicineTable(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator RizicneSkupine, System.Xml.XPath.XPathNavigator Otrok16, System.Xml.XPath.XPathNavigator Dojencek, System.Xml.XPath.XPathNavigator Sportnik, System.Xml.XPath.XPathNavigator Nosecnica) {
            System.Xml.Xsl.Runtime.ElementContentIterator documentIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator componentIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator bodyIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator bodyComponentIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator sectionIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator entryIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            // The three attributes below must be written before any child content; once a row has
            // been written into the table, no attribute can be added to it.
            output.WriteStartElementLocalName("table");
            output.WriteNamespaceDeclaration("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclaration("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("border-collapse: collapse; background-color:#ffffff;line-height:13px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("width");
            output.WriteStringUnchecked("830");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("cellpadding");
            output.WriteStringUnchecked("5");
            output.WriteEndAttributeUnchecked();
            // rowNumber is declared outside all six loops, so it is never reset between
            // components, bodies or sections.
            int rowNumber = 0;
            documentIterator.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (documentIterator.MoveNext()) {
                componentIterator.Create(documentIterator.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                while (componentIterator.MoveNext()) {
                    bodyIterator.Create(componentIterator.Current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
                    while (bodyIterator.MoveNext()) {
                        bodyComponentIterator.Create(bodyIterator.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                        while (bodyComponentIterator.MoveNext()) {
                            sectionIterator.Create(bodyComponentIterator.Current, runtime.GetAtomizedName(51), runtime.GetAtomizedName(1));
                            while (sectionIterator.MoveNext()) {
                                entryIterator.Create(sectionIterator.Current, runtime.GetAtomizedName(52), runtime.GetAtomizedName(1));
                                while (entryIterator.MoveNext()) {
                                    // The count is raised before the call, so the first entry gets
                                    // 1.
                                    rowNumber = (rowNumber + 1);
                                    // XSLT numbers are doubles, so ApplyTemplates receives the row number as
                                    // 1.0, 2.0 and so on.
                                    ApplyTemplates(runtime, entryIterator.Current, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(rowNumber));
                                }
                            }
                        }
                    }
                }
            }
            // Closes the table opened above; it is written even when no entry was found, which
            // gives an empty table that keeps its attributes.
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Forwards to WriteInsuranceRow, which writes the insurance row. The navigators are passed in WriteInsuranceRow's
        /// reversed parameter order.
        /// </summary>
        private static void WriteInsurance(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator RizicneSkupine, System.Xml.XPath.XPathNavigator Otrok16, System.Xml.XPath.XPathNavigator Dojencek, System.Xml.XPath.XPathNavigator Sportnik, System.Xml.XPath.XPathNavigator Nosecnica) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            WriteInsuranceRow(runtime, current, Nosecnica, Sportnik, Dojencek, Otrok16, RizicneSkupine);
        }
        
        /// <summary>
        /// Forwards to WriteFirstPartAfterInsuranceContent with the five navigators in the reverse of this method's parameter
        /// order.
        /// </summary>
        private static void WriteFirstPartAfterInsurance(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator RizicneSkupine, System.Xml.XPath.XPathNavigator Otrok16, System.Xml.XPath.XPathNavigator Dojencek, System.Xml.XPath.XPathNavigator Sportnik, System.Xml.XPath.XPathNavigator Nosecnica) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            WriteFirstPartAfterInsuranceContent(runtime, current, Nosecnica, Sportnik, Dojencek, Otrok16, RizicneSkupine);
        }
        
        /// <summary>
        /// Forwards to WriteSecondPartAfterInsuranceContent with the five navigators in the reverse of this method's parameter
        /// order.
        /// </summary>
        private static void WriteSecondPartAfterInsurance(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator RizicneSkupine, System.Xml.XPath.XPathNavigator Otrok16, System.Xml.XPath.XPathNavigator Dojencek, System.Xml.XPath.XPathNavigator Sportnik, System.Xml.XPath.XPathNavigator Nosecnica) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            WriteSecondPartAfterInsuranceContent(runtime, current, Nosecnica, Sportnik, Dojencek, Otrok16, RizicneSkupine);
        }
        
        /// <summary>
        /// Writes one table row with a single cell. The cell holds the basic insurance line, then a
        /// br and the voluntary insurance label, whose value comes from WriteVoluntaryInsurance. Unlike most methods
        /// here, this one takes the navigators in reversed order, and callers pass them to match by
        /// name.
        /// </summary>
        private static void WriteInsuranceRow(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator Nosecnica, System.Xml.XPath.XPathNavigator Sportnik, System.Xml.XPath.XPathNavigator Dojencek, System.Xml.XPath.XPathNavigator Otrok16, System.Xml.XPath.XPathNavigator RizicneSkupine) {
            // Four separate searches follow, each with its own iterators and navigators: kind
            // writes the value under the .0001.30 root, checkKind tests whether such a value is
            // non-empty, checkDetail tests for a non-empty value under the .0001.29 root, and
            // detail writes that value. They share no state, so each walks the whole tree again
            // from current.
            System.Xml.Xsl.Runtime.ElementContentIterator kindDocument = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator kindComponent = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator kindBody = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator kindBodyComponent = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator kindSection = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator kindEntry = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator kindAct = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator kindId = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator kindRoot = default(System.Xml.XPath.XPathNavigator);
            System.Xml.XPath.XPathNavigator kindExtension = default(System.Xml.XPath.XPathNavigator);
            // The checkKind iterators repeat the kind path level for level; only the acceptance
            // test at the end differs.
            System.Xml.Xsl.Runtime.ElementContentIterator checkKindDocument = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator checkKindComponent = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator checkKindBody = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator checkKindBodyComponent = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator checkKindSection = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator checkKindEntry = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator checkKindAct = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator checkKindId = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator checkKindRoot = default(System.Xml.XPath.XPathNavigator);
            System.Xml.XPath.XPathNavigator checkKindExtension = default(System.Xml.XPath.XPathNavigator);
            // The checkDetail iterators add the (19,1) level and a filter on it; the detail search
            // further down uses the same layout.
            System.Xml.Xsl.Runtime.ElementContentIterator checkDetailDocument = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator checkDetailComponent = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator checkDetailBody = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator checkDetailBodyComponent = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator checkDetailSection = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator checkDetailEntry = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator checkDetailAct = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator checkDetailRelationship = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator checkDetailRelatedAct = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator checkDetailRelatedChild = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator checkDetailIdAct = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator checkDetailId = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator checkDetailRoot = default(System.Xml.XPath.XPathNavigator);
            System.Xml.XPath.XPathNavigator checkDetailExtension = default(System.Xml.XPath.XPathNavigator);
            System.Xml.Xsl.Runtime.ElementContentIterator detailDocument = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator detailComponent = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator detailBody = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator detailBodyComponent = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator detailSection = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator detailEntry = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator detailAct = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator detailRelationship = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator detailRelatedAct = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator detailRelatedChild = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator detailIdAct = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator detailId = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator detailRoot = default(System.Xml.XPath.XPathNavigator);
            System.Xml.XPath.XPathNavigator detailExtension = default(System.Xml.XPath.XPathNavigator);
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            // The tr and its single td stay open until the two closing calls at the end of this
            // method, so everything written in between, including WriteVoluntaryInsurance's
            // output, lands in that one cell.
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("font-size: 12px");
            output.WriteEndAttributeUnchecked();
            output.WriteStartElementLocalName("td");
            output.StartElementContentUnchecked();
            // The literal keeps its newline and indentation and ends with a non-breaking space, so
            // the label and the value written next cannot be split across lines when rendered.
            output.WriteStringUnchecked("\n              Osn. zavarovanje:\u00A0");
            System.Xml.Xsl.Runtime.XmlQueryOutput kindOutput = output;
            // kindFound is tested in every loop condition, so the whole nested walk stops at the
            // first accepted id and only one value is ever written.
            bool kindFound = false;
            // Starts empty, so when no id is accepted the empty string is written and the label
            // stands alone.
            string kindValue = "";
            kindDocument.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!kindFound && kindDocument.MoveNext()) {
                kindComponent.Create(kindDocument.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                while (!kindFound && kindComponent.MoveNext()) {
                    kindBody.Create(kindComponent.Current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
                    while (!kindFound && kindBody.MoveNext()) {
                        kindBodyComponent.Create(kindBody.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                        while (!kindFound && kindBodyComponent.MoveNext()) {
                            kindSection.Create(kindBodyComponent.Current, runtime.GetAtomizedName(51), runtime.GetAtomizedName(1));
                            while (!kindFound && kindSection.MoveNext()) {
                                kindEntry.Create(kindSection.Current, runtime.GetAtomizedName(52), runtime.GetAtomizedName(1));
                                while (!kindFound && kindEntry.MoveNext()) {
                                    // Under each entry, the candidate ids are the (12,1) children
                                    // of its (30,1) children.
                                    kindAct.Create(kindEntry.Current, runtime.GetAtomizedName(30), runtime.GetAtomizedName(1));
                                    while (!kindFound && kindAct.MoveNext()) {
                                        kindId.Create(kindAct.Current, runtime.GetAtomizedName(12), runtime.GetAtomizedName(1));
                                        while (!kindFound && kindId.MoveNext()) {
                                            kindRoot = SyncToNavigator(kindRoot, kindId.Current);
                                            // An id must carry the (5,6) attribute equal to the
                                            // .0001.30 string; one that matches the root but lacks
                                            // the (7,6) attribute does not stop the search, which
                                            // goes on to the next id.
                                            if (kindRoot.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6)) && string.Equals(kindRoot.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.30")) {
                                                kindExtension = SyncToNavigator(kindExtension, kindId.Current);
                                                if (kindExtension.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6))) {
                                                    // The extension is taken even if it is empty, and
                                                    // kindFound still ends the walk. With two matching
                                                    // ids, the first with an empty extension and the
                                                    // second holding X, nothing is written here, while
                                                    // the check below finds X and sets hasKind.
                                                    kindValue = kindExtension.Value;
                                                    kindFound = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // kindOutput is the same writer as output, so the value goes straight into the open
            // td.
            kindOutput.WriteStringUnchecked(kindValue);
            // hasKind repeats the path and root test of the first search but only counts an
            // extension that is present and non-empty; it decides whether a separator may be
            // needed.
            bool hasKind = false;
            checkKindDocument.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!hasKind && checkKindDocument.MoveNext()) {
                checkKindComponent.Create(checkKindDocument.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                while (!hasKind && checkKindComponent.MoveNext()) {
                    checkKindBody.Create(checkKindComponent.Current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
                    while (!hasKind && checkKindBody.MoveNext()) {
                        checkKindBodyComponent.Create(checkKindBody.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                        while (!hasKind && checkKindBodyComponent.MoveNext()) {
                            checkKindSection.Create(checkKindBodyComponent.Current, runtime.GetAtomizedName(51), runtime.GetAtomizedName(1));
                            while (!hasKind && checkKindSection.MoveNext()) {
                                checkKindEntry.Create(checkKindSection.Current, runtime.GetAtomizedName(52), runtime.GetAtomizedName(1));
                                while (!hasKind && checkKindEntry.MoveNext()) {
                                    checkKindAct.Create(checkKindEntry.Current, runtime.GetAtomizedName(30), runtime.GetAtomizedName(1));
                                    while (!hasKind && checkKindAct.MoveNext()) {
                                        checkKindId.Create(checkKindAct.Current, runtime.GetAtomizedName(12), runtime.GetAtomizedName(1));
                                        while (!hasKind && checkKindId.MoveNext()) {
                                            checkKindRoot = SyncToNavigator(checkKindRoot, checkKindId.Current);
                                            if (checkKindRoot.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6)) && string.Equals(checkKindRoot.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.30")) {
                                                checkKindExtension = SyncToNavigator(checkKindExtension, checkKindId.Current);
                                                // Unlike the first search, an empty extension does
                                                // not end this walk, so a non-empty one under a
                                                // later id can still set hasKind.
                                                if (checkKindExtension.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6)) && !string.Equals(checkKindExtension.Value, "")) {
                                                    hasKind = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The separator needs both parts: a non-empty value under the .0001.30 root and,
            // looked for only then, a non-empty value under the .0001.29 root. With values A and B
            // the cell reads the label, A, a comma, a non-breaking space and B; with only one of
            // them no comma is written.
            if (hasKind) {
                bool hasDetail = false;
                checkDetailDocument.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!hasDetail && checkDetailDocument.MoveNext()) {
                    checkDetailComponent.Create(checkDetailDocument.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                    while (!hasDetail && checkDetailComponent.MoveNext()) {
                        checkDetailBody.Create(checkDetailComponent.Current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
                        while (!hasDetail && checkDetailBody.MoveNext()) {
                            checkDetailBodyComponent.Create(checkDetailBody.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                            while (!hasDetail && checkDetailBodyComponent.MoveNext()) {
                                checkDetailSection.Create(checkDetailBodyComponent.Current, runtime.GetAtomizedName(51), runtime.GetAtomizedName(1));
                                while (!hasDetail && checkDetailSection.MoveNext()) {
                                    checkDetailEntry.Create(checkDetailSection.Current, runtime.GetAtomizedName(52), runtime.GetAtomizedName(1));
                                    while (!hasDetail && checkDetailEntry.MoveNext()) {
                                        checkDetailAct.Create(checkDetailEntry.Current, runtime.GetAtomizedName(30), runtime.GetAtomizedName(1));
                                        while (!hasDetail && checkDetailAct.MoveNext()) {
                                            // For the detail the path goes one level further, from
                                            // each (30,1) child through its (19,1) children.
                                            checkDetailRelationship.Create(checkDetailAct.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                                            while (!hasDetail && checkDetailRelationship.MoveNext()) {
                                                // A (19,1) element qualifies only if at least one of
                                                // its (30,1) children has a (4,1) child; the inner
                                                // loop stops at the first such child. If none has
                                                // one, continue moves on to the next (19,1) element
                                                // without searching ids.
                                                bool hasRelatedChild = false;
                                                checkDetailRelatedAct.Create(checkDetailRelationship.Current, runtime.GetAtomizedName(30), runtime.GetAtomizedName(1));
                                                while (!hasRelatedChild && checkDetailRelatedAct.MoveNext()) {
                                                    // checkDetailRelatedChild is created again for each
                                                    // (30,1) child, and its MoveNext only answers
                                                    // whether a (4,1) child exists; the child itself is
                                                    // not read.
                                                    checkDetailRelatedChild.Create(checkDetailRelatedAct.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                                                    hasRelatedChild = checkDetailRelatedChild.MoveNext();
                                                }
                                                if (!hasRelatedChild) {
                                                    continue;
                                                }
                                                // The ids are then searched under all (30,1)
                                                // children of the same element, starting again from
                                                // the first, not only under the one that had the
                                                // (4,1) child.
                                                checkDetailIdAct.Create(checkDetailRelationship.Current, runtime.GetAtomizedName(30), runtime.GetAtomizedName(1));
                                                while (!hasDetail && checkDetailIdAct.MoveNext()) {
                                                    checkDetailId.Create(checkDetailIdAct.Current, runtime.GetAtomizedName(12), runtime.GetAtomizedName(1));
                                                    while (!hasDetail && checkDetailId.MoveNext()) {
                                                        checkDetailRoot = SyncToNavigator(checkDetailRoot, checkDetailId.Current);
                                                        // Same rule as for the kind, with the .0001.29 root
                                                        // and a non-empty extension required.
                                                        if (checkDetailRoot.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6)) && string.Equals(checkDetailRoot.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.29")) {
                                                            checkDetailExtension = SyncToNavigator(checkDetailExtension, checkDetailId.Current);
                                                            // hasDetail ends this walk and, through the loop
                                                            // conditions, every enclosing one at the first
                                                            // non-empty value.
                                                            if (checkDetailExtension.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6)) && !string.Equals(checkDetailExtension.Value, "")) {
                                                                hasDetail = true;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (hasDetail) {
                    // The separator also carries a newline and indentation, which become part of
                    // the cell text.
                    output.WriteStringUnchecked(",\u00A0\n                ");
                }
            }
            System.Xml.Xsl.Runtime.XmlQueryOutput detailOutput = output;
            // detailFound works like kindFound: the first qualifying id with an extension ends the
            // walk, and its value is taken even when empty.
            bool detailFound = false;
            string detailValue = "";
            detailDocument.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!detailFound && detailDocument.MoveNext()) {
                detailComponent.Create(detailDocument.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                while (!detailFound && detailComponent.MoveNext()) {
                    detailBody.Create(detailComponent.Current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
                    while (!detailFound && detailBody.MoveNext()) {
                        detailBodyComponent.Create(detailBody.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                        while (!detailFound && detailBodyComponent.MoveNext()) {
                            detailSection.Create(detailBodyComponent.Current, runtime.GetAtomizedName(51), runtime.GetAtomizedName(1));
                            while (!detailFound && detailSection.MoveNext()) {
                                detailEntry.Create(detailSection.Current, runtime.GetAtomizedName(52), runtime.GetAtomizedName(1));
                                while (!detailFound && detailEntry.MoveNext()) {
                                    detailAct.Create(detailEntry.Current, runtime.GetAtomizedName(30), runtime.GetAtomizedName(1));
                                    while (!detailFound && detailAct.MoveNext()) {
                                        detailRelationship.Create(detailAct.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                                        while (!detailFound && detailRelationship.MoveNext()) {
                                            // Same filter on the (19,1) element as in the check
                                            // above, so both see the same candidate ids; this
                                            // search differs only in accepting an empty extension.
                                            bool hasRelatedChild = false;
                                            detailRelatedAct.Create(detailRelationship.Current, runtime.GetAtomizedName(30), runtime.GetAtomizedName(1));
                                            while (!hasRelatedChild && detailRelatedAct.MoveNext()) {
                                                detailRelatedChild.Create(detailRelatedAct.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                                                hasRelatedChild = detailRelatedChild.MoveNext();
                                            }
                                            if (!hasRelatedChild) {
                                                continue;
                                            }
                                            detailIdAct.Create(detailRelationship.Current, runtime.GetAtomizedName(30), runtime.GetAtomizedName(1));
                                            while (!detailFound && detailIdAct.MoveNext()) {
                                                detailId.Create(detailIdAct.Current, runtime.GetAtomizedName(12), runtime.GetAtomizedName(1));
                                                while (!detailFound && detailId.MoveNext()) {
                                                    detailRoot = SyncToNavigator(detailRoot, detailId.Current);
                                                    if (detailRoot.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6)) && string.Equals(detailRoot.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.29")) {
                                                        detailExtension = SyncToNavigator(detailExtension, detailId.Current);
                                                        // Only presence of the extension is required here,
                                                        // as in the kind search.
                                                        if (detailExtension.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6))) {
                                                            detailValue = detailExtension.Value;
                                                            detailFound = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Written whether or not hasKind or hasDetail held; when nothing was accepted this
            // writes an empty string and the cell goes straight on to the br.
            detailOutput.WriteStringUnchecked(detailValue);
            // The br is opened and closed with the Unchecked calls, named on both ends, and has no
            // content.
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            // The voluntary label follows the br in the same td, and its value comes from the call
            // below.
            output.WriteStringUnchecked("\n              Prostovoljno zav.:\u00A0");
            // WriteVoluntaryInsurance writes inside the same td. The two closing calls that follow end the td and then
            // the tr, so they must stay after it.
            WriteVoluntaryInsurance(runtime, current, RizicneSkupine, Otrok16, Dojencek, Sportnik, Nosecnica);
            output.WriteEndElement();
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Forwards to WriteVoluntaryInsuranceValue with the navigators reversed. Its output goes into the td that WriteInsuranceRow
        /// leaves open after the voluntary insurance label.
        /// </summary>
        private static void WriteVoluntaryInsurance(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator RizicneSkupine, System.Xml.XPath.XPathNavigator Otrok16, System.Xml.XPath.XPathNavigator Dojencek, System.Xml.XPath.XPathNavigator Sportnik, System.Xml.XPath.XPathNavigator Nosecnica) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            WriteVoluntaryInsuranceValue(runtime, current, Nosecnica, Sportnik, Dojencek, Otrok16, RizicneSkupine);
        }
        
        /// <summary>
        /// The voluntary insurance value, written into the td that WriteInsuranceRow leaves open after the
        /// "Prostovoljno zav.:" label (WriteInsuranceRow closes the td and the tr after it). Which of the
        /// document's values belongs here is not known from these files, so this writes nothing.
        /// The parameters are declared in the order WriteVoluntaryInsurance passes them, so they pair by name.
        /// </summary>
        private static void WriteVoluntaryInsuranceValue(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator Nosecnica, System.Xml.XPath.XPathNavigator Sportnik, System.Xml.XPath.XPathNavigator Dojencek, System.Xml.XPath.XPathNavigator Otrok16, System.Xml.XPath.XPathNavigator RizicneSkupine) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        }
        
        /// <summary>
        /// Reached through WriteFirstPartAfterInsurance, after the insurance row, inside the table that WriteMedicineAndInsuranceTables opens. What it
        /// showed is not known from these files, so it writes nothing. The parameters are
        /// declared in the order WriteFirstPartAfterInsurance passes them, so they pair by name.
        /// </summary>
        private static void WriteFirstPartAfterInsuranceContent(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator Nosecnica, System.Xml.XPath.XPathNavigator Sportnik, System.Xml.XPath.XPathNavigator Dojencek, System.Xml.XPath.XPathNavigator Otrok16, System.Xml.XPath.XPathNavigator RizicneSkupine) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        }
        
        /// <summary>
        /// Reached through WriteSecondPartAfterInsurance, after WriteFirstPartAfterInsuranceContent, inside the table that WriteMedicineAndInsuranceTables opens. What it showed is not
        /// known from these files, so it writes nothing. The parameters are declared in the order
        /// WriteSecondPartAfterInsurance passes them, so they pair by name.
        /// </summary>
        private static void WriteSecondPartAfterInsuranceContent(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator Nosecnica, System.Xml.XPath.XPathNavigator Sportnik, System.Xml.XPath.XPathNavigator Dojencek, System.Xml.XPath.XPathNavigator Otrok16, System.Xml.XPath.XPathNavigator RizicneSkupine) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        }
        
        /// <summary>
        /// Applies templates to node with contextPosition as its position: Root calls it on the document root
        /// (position 1) and WriteMedicineTable on each entry with its running row number. The root node gets the
        /// document template, an entry element the row template WriteEntryRows, and any other node the
        /// built-in rules (an element's child nodes in turn, a text or attribute its value).
        /// </summary>
        private static void ApplyTemplates(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator node, double contextPosition) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            // Each node kind takes its own branch; only the root branch builds the risk-group
            // fragments and starts the page.
            switch (node.NodeType) {
                case System.Xml.XPath.XPathNodeType.Root: {
                    System.Xml.Xsl.Runtime.ElementContentIterator documentIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                    System.Xml.Xsl.Runtime.ContentIterator childIterator = default(System.Xml.Xsl.Runtime.ContentIterator);
                    System.Xml.Xsl.Runtime.ContentIterator grandchildIterator = default(System.Xml.Xsl.Runtime.ContentIterator);
                    System.Xml.Xsl.Runtime.ElementContentIterator templateIdIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                    System.Xml.XPath.XPathNavigator rootAttribute = default(System.Xml.XPath.XPathNavigator);
                    System.Xml.XPath.XPathNavigator extensionAttribute = default(System.Xml.XPath.XPathNavigator);
                    // rtfOutput only receives the out value of the Start and End calls below; the
                    // fragments themselves come from what is written between each pair.
                    System.Xml.Xsl.Runtime.XmlQueryOutput rtfOutput;
                    // The patient's risk groups: the extension of the templateId with the root
                    // ".0001.15", two element levels below ClinicalDocument (the library writes it
                    // under recordTarget/patientRole, as "Nosecnica,Sportnik" and the like). The
                    // first one found is taken; without one the variable holds empty text.
                    bool riskGroupsFound = false;
                    // The walk takes the (0,1) children of the root, then any element child and
                    // any element grandchild of those, and looks at the grandchild's (4,1)
                    // children.
                    documentIterator.Create(node, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                    while ((!riskGroupsFound && documentIterator.MoveNext())) {
                        childIterator.Create(documentIterator.Current);
                        while ((!riskGroupsFound && childIterator.MoveNext())) {
                            // Only element children are followed; text, comment and other nodes
                            // are skipped, since they have no element children.
                            if ((childIterator.Current.NodeType != System.Xml.XPath.XPathNodeType.Element)) {
                                continue;
                            }
                            grandchildIterator.Create(childIterator.Current);
                            while ((!riskGroupsFound && grandchildIterator.MoveNext())) {
                                if ((grandchildIterator.Current.NodeType != System.Xml.XPath.XPathNodeType.Element)) {
                                    continue;
                                }
                                templateIdIterator.Create(grandchildIterator.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                                // This loop has no riskGroupsFound test; the break ends it at the
                                // first match, and the flag then stops each enclosing loop at its
                                // next check.
                                while (templateIdIterator.MoveNext()) {
                                    rootAttribute = PaketReceptov.SyncToNavigator(rootAttribute, templateIdIterator.Current);
                                    // The (7,6) attribute must also exist for a match; an element
                                    // with the right root but no extension is passed over and the
                                    // search goes on.
                                    if ((rootAttribute.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6)) 
                                                && System.String.Equals(rootAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.15"))) {
                                        extensionAttribute = PaketReceptov.SyncToNavigator(extensionAttribute, templateIdIterator.Current);
                                        if (extensionAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6))) {
                                            riskGroupsFound = true;
                                            // extensionAttribute is left on the matching
                                            // attribute, and its value is read below.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The riskGroupsFound guard matters: without a match, extensionAttribute is
                    // either still null or left on an element after a failed MoveToAttribute, so
                    // its Value would not be the wanted text. TextRtfConstruction wraps the text,
                    // empty or not, as a fragment with the root's base URI.
                    System.Xml.XPath.XPathNavigator RizicneSkupine = runtime.TextRtfConstruction((riskGroupsFound ? extensionAttribute.Value : ""), node.BaseURI);
                    // Each further variable is the one before with one risk-group code replaced
                    // by its label (WriteReplacedText replaces the first occurrence), so Nosecnica ends up with
                    // every replacement made. Codes and labels are the names and descriptions of
                    // S10RizicnaSkupina.
                    runtime.StartRtfConstruction(node.BaseURI, out rtfOutput);
                    WriteReplacedText(runtime, new System.Xml.Xsl.Runtime.XmlQueryNodeSequence(RizicneSkupine), "Otrok1_6", "Otrok od 1. do 6. leta");
                    System.Xml.XPath.XPathNavigator Otrok16 = runtime.EndRtfConstruction(out rtfOutput);
                    runtime.StartRtfConstruction(node.BaseURI, out rtfOutput);
                    // Dojencek's input is Otrok16, not RizicneSkupine, so every replacement made
                    // in an earlier step is kept; reordering these steps changes which
                    // replacements each fragment holds.
                    WriteReplacedText(runtime, new System.Xml.Xsl.Runtime.XmlQueryNodeSequence(Otrok16), "Dojencek", "Dojenček");
                    System.Xml.XPath.XPathNavigator Dojencek = runtime.EndRtfConstruction(out rtfOutput);
                    runtime.StartRtfConstruction(node.BaseURI, out rtfOutput);
                    WriteReplacedText(runtime, new System.Xml.Xsl.Runtime.XmlQueryNodeSequence(Dojencek), "Sportnik", "Športnik");
                    System.Xml.XPath.XPathNavigator Sportnik = runtime.EndRtfConstruction(out rtfOutput);
                    runtime.StartRtfConstruction(node.BaseURI, out rtfOutput);
                    WriteReplacedText(runtime, new System.Xml.Xsl.Runtime.XmlQueryNodeSequence(Sportnik), "Nosecnica", "Nosečnica");
                    System.Xml.XPath.XPathNavigator Nosecnica = runtime.EndRtfConstruction(out rtfOutput);
                    // The document chain: date and heading (WriteDateAndHeading), medicine table (WriteMedicineTable through
                    // WriteMedicineAndInsuranceTables), then the insurance table (WriteInsurance, WriteFirstPartAfterInsurance, WriteSecondPartAfterInsurance through WriteMedicineAndInsuranceTables).
                    WriteDateAndHeading(runtime, node, RizicneSkupine, Otrok16, Dojencek, Sportnik, Nosecnica);
                    break;
                }
                case System.Xml.XPath.XPathNodeType.Element: {
                    // The pair (52,1) is the same one WriteMedicineTable iterates at its last
                    // level, so each entry passed from there goes to WriteEntryRows with its
                    // running row number as the position.
                    if (runtime.IsQNameEqual(node, 52, 1)) {
                        WriteEntryRows(runtime, node, contextPosition);
                        break;
                    }
                    System.Xml.Xsl.Runtime.ContentIterator contentIterator = default(System.Xml.Xsl.Runtime.ContentIterator);
                    // Other elements restart numbering for their children at 1, and the position
                    // counts every child node, text included, not only elements.
                    double position = 0;
                    contentIterator.Create(node);
                    // The content iterator yields child nodes in document order; attributes are
                    // not children, so an element's attributes produce no output in this walk.
                    while (contentIterator.MoveNext()) {
                        position = (position + 1);
                        // An entry element reached through this recursion gets its place among its
                        // siblings as position, not a table row number.
                        ApplyTemplates(runtime, contentIterator.Current, position);
                    }
                    break;
                }
                // Attribute, text and both whitespace kinds share one branch, so whitespace-only
                // text in the source is copied to the output as well.
                case System.Xml.XPath.XPathNodeType.Attribute:
                case System.Xml.XPath.XPathNodeType.Text:
                case System.Xml.XPath.XPathNodeType.SignificantWhitespace:
                case System.Xml.XPath.XPathNodeType.Whitespace:
                    // For an attribute node this writes its value as text, not as an attribute.
                    output.WriteString(node.Value);
                    break;
                default:
                    // Comments, processing instructions and namespace nodes give nothing.
                    break;
            }
        }
    }
}
#pragma warning restore 1591
