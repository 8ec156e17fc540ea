/*
 * Renders an XML document as an HTML fragment. All output goes through the one shared
 * runtime.Output writer, so the order of calls fixes how elements nest. ApplyTemplates on the
 * document node starts WriteDateAndHeading. That method gathers date attributes for
 * WriteFormattedDate and writes a break and the list heading. It then goes through
 * WriteItemsAndInsurance to WriteSectionTextAndItemTable, which writes the section text and the
 * item table, calling ApplyTemplates again for each entry. Last comes WriteInsuranceRow, in a
 * second table. Every lookup goes by atomized name indices under a fixed element path from the
 * context.
 */
namespace TALRITIX.eHealth.IK.Transform
{
    using System.Xml.Xsl.Runtime;
    internal static partial class RazveljavitevIzdajeZdravila
    {
        /// <summary>
        /// Stands for the content of the wide cell (rowspan 3) that WriteEntryFirstRow opens for an entry; WriteEntryFirstRow
        /// closes the cell after it. In the dispensation stylesheet that cell holds the medicine
        /// name, read through names this class never uses (its table has no index for the product
        /// path), so it writes nothing and the cell stays empty.
        /// </summary>
        private static void WriteMedicineName(XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator context)
        {
        }

        /// <summary>
        /// Collects attributes from the context into a sequence and hands it to WriteFormattedDate. Then it writes
        /// a line break and the list heading, and continues with WriteItemsAndInsurance on the same context.
        /// </summary>
        private static void WriteDateAndHeading(XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator context)
        {
            XmlQueryNodeSequence sequence = default(XmlQueryNodeSequence);
            ElementContentIterator rootIterator = default(ElementContentIterator);
            ElementContentIterator childIterator = default(ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator attributeNavigator = default(global::System.Xml.XPath.XPathNavigator);
            // Every write below goes to this shared writer, so anything WriteFormattedDate writes
            // lands between the attributes gathered here and the br that follows.
            XmlQueryOutput output = runtime.Output;
            // The sequence is still null here, so CreateOrReuse gives a new, empty sequence.
            sequence = XmlQueryNodeSequence.CreateOrReuse(sequence);
            // Walks the children of the context named 0 in namespace 1. For the document node
            // these are top-level elements.
            rootIterator.Create(context, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (rootIterator.MoveNext())
            {
                // For each such element, walks its children named 42. The iterator is re-created
                // per parent, so one iterator serves every parent in turn.
                childIterator.Create(rootIterator.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                while (childIterator.MoveNext())
                {
                    // The navigator is re-synced for each child because a successful
                    // MoveToAttribute leaves it sitting on the attribute rather than on the
                    // element.
                    attributeNavigator = SyncToNavigator(attributeNavigator, childIterator.Current);
                    // Only children that carry attribute 21 (namespace 8) add to the sequence.
                    // Children without it are skipped silently.
                    if (attributeNavigator.MoveToAttribute(runtime.GetAtomizedName(21), runtime.GetAtomizedName(8)))
                    {
                        // AddClone stores a copy, so re-syncing attributeNavigator on the next
                        // child does not change items already collected. If nothing matches,
                        // WriteFormattedDate gets an empty sequence. If several children match,
                        // every attribute is added, in document order.
                        sequence.AddClone(attributeNavigator);
                    }
                }
            }
            // WriteFormattedDate runs before the heading is written, so anything it outputs comes before the br
            // and h2.
            WriteFormattedDate(runtime, sequence);
            // An empty br. Each output element repeats the two namespace declarations written on
            // it here.
            output.WriteStartElementLocalName("br");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.WriteEndElement();
            output.WriteStartElementLocalName("h2");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            // Ends the start tag's declarations so that text content can follow.
            output.StartElementContentUnchecked();
            // The heading text is fixed and does not depend on the input.
            output.WriteStringUnchecked("SEZNAM IZDANIH ZDRAVIL ZA STORNACIJO");
            output.WriteEndElement();
            // WriteItemsAndInsurance receives the original context, not the collected attributes.
            WriteItemsAndInsurance(runtime, context);
        }

        /// <summary>
        /// Writes what follows the heading: the section text and the item table from WriteSectionTextAndItemTable, then
        /// the insurance row from WriteInsuranceRow. WriteInsuranceRow writes a bare tr, so it gets a table of its own here;
        /// WriteSectionTextAndItemTable has already closed the item table by then.
        /// </summary>
        private static void WriteItemsAndInsurance(XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator context)
        {
            // The section text and the whole item table are written and closed first, so the table
            // opened next is a sibling that follows it.
            XmlQueryOutput output = runtime.Output;
            WriteSectionTextAndItemTable(runtime, context);
            // This table has no attributes, unlike the item table, and holds only the row
            // WriteInsuranceRow writes.
            output.WriteStartElementLocalName("table");
            output.WriteNamespaceDeclaration("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclaration("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            WriteInsuranceRow(runtime, context);
            // Closes the insurance table after WriteInsuranceRow has closed its own td and tr.
            output.WriteEndElement();
        }

        /// <summary>
        /// Writes the first matching text found under the context, then a table holding one call to
        /// ApplyTemplates per name-50 element, numbered from 1 in document order.
        /// </summary>
        private static void WriteSectionTextAndItemTable(XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator context)
        {
            // Each nesting depth of the path needs its own iterator, because an inner one is
            // re-created for every node of the level above while the outer one keeps its place.
            ElementContentIterator text0 = default(ElementContentIterator);
            ElementContentIterator text1 = default(ElementContentIterator);
            ElementContentIterator text2 = default(ElementContentIterator);
            ElementContentIterator text3 = default(ElementContentIterator);
            ElementContentIterator text4 = default(ElementContentIterator);
            ElementContentIterator text5 = default(ElementContentIterator);
            ElementContentIterator row0 = default(ElementContentIterator);
            ElementContentIterator row1 = default(ElementContentIterator);
            ElementContentIterator row2 = default(ElementContentIterator);
            ElementContentIterator row3 = default(ElementContentIterator);
            ElementContentIterator row4 = default(ElementContentIterator);
            ElementContentIterator row5 = default(ElementContentIterator);
            XmlQueryOutput output = runtime.Output;
            // Defaults to empty, so without a match an empty string is written and the br and
            // table still follow.
            string text = "";
            bool textFound = false;
            // The path under the context is names 0, 47, 48, 47, 49 and then 27, all in namespace
            // 1.
            text0.Create(context, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            // Every loop tests textFound, so the first match in document order ends all six levels
            // at once.
            while (!textFound && text0.MoveNext())
            {
                text1.Create(text0.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                while (!textFound && text1.MoveNext())
                {
                    text2.Create(text1.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                    while (!textFound && text2.MoveNext())
                    {
                        text3.Create(text2.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                        while (!textFound && text3.MoveNext())
                        {
                            text4.Create(text3.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                            while (!textFound && text4.MoveNext())
                            {
                                // Only the first name-27 child of each name-49 element is looked
                                // at.
                                text5.Create(text4.Current, runtime.GetAtomizedName(27), runtime.GetAtomizedName(1));
                                if (text5.MoveNext())
                                {
                                    // Value is the element's string value, the text of all its
                                    // descendants joined.
                                    text = text5.Current.Value;
                                    textFound = true;
                                }
                            }
                        }
                    }
                }
            }
            output.WriteStringUnchecked(text);
            output.WriteStartElementLocalName("br");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.WriteEndElement();
            // Its attributes must be written before any content, which is why they come before the
            // entry loop below.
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
            // The counter runs across every branch of the path, not per parent. With two name-49
            // elements holding 2 and 3 entries, the entries get numbers 1, 2, 3, 4, 5.
            int rowNumber = 0;
            // The same path as the text search, but ending at name 50 and with no early stop, so
            // every entry is visited.
            row0.Create(context, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (row0.MoveNext())
            {
                row1.Create(row0.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                while (row1.MoveNext())
                {
                    row2.Create(row1.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                    while (row2.MoveNext())
                    {
                        row3.Create(row2.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                        while (row3.MoveNext())
                        {
                            row4.Create(row3.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                            while (row4.MoveNext())
                            {
                                row5.Create(row4.Current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
                                while (row5.MoveNext())
                                {
                                    rowNumber++;
                                    // ApplyTemplates takes its position as a double, so the
                                    // counter is converted.
                                    ApplyTemplates(runtime, row5.Current, XsltConvert.ToDouble(rowNumber));
                                }
                            }
                        }
                    }
                }
            }
            // Closes the item table. With no entries it is still written, with its attributes but
            // no rows.
            output.WriteEndElement();
        }

        /// <summary>
        /// Writes one table row whose single cell shows the basic insurance code, an optional
        /// separator, the voluntary insurance code, a line break, and then the voluntary insurance
        /// label followed by the output of WriteVoluntaryInsuranceValue. Every lookup starts again from the context.
        /// </summary>
        private static void WriteInsuranceRow(XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator context)
        {
            ElementContentIterator primary0 = default(ElementContentIterator);
            ElementContentIterator primary1 = default(ElementContentIterator);
            ElementContentIterator primary2 = default(ElementContentIterator);
            ElementContentIterator primary3 = default(ElementContentIterator);
            ElementContentIterator primary4 = default(ElementContentIterator);
            ElementContentIterator primary5 = default(ElementContentIterator);
            ElementContentIterator primary6 = default(ElementContentIterator);
            ElementContentIterator primary7 = default(ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator primarySystem = default(global::System.Xml.XPath.XPathNavigator);
            global::System.Xml.XPath.XPathNavigator primaryCode = default(global::System.Xml.XPath.XPathNavigator);
            ElementContentIterator primaryCheck0 = default(ElementContentIterator);
            ElementContentIterator primaryCheck1 = default(ElementContentIterator);
            ElementContentIterator primaryCheck2 = default(ElementContentIterator);
            ElementContentIterator primaryCheck3 = default(ElementContentIterator);
            ElementContentIterator primaryCheck4 = default(ElementContentIterator);
            ElementContentIterator primaryCheck5 = default(ElementContentIterator);
            ElementContentIterator primaryCheck6 = default(ElementContentIterator);
            ElementContentIterator primaryCheck7 = default(ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator primaryCheckSystem = default(global::System.Xml.XPath.XPathNavigator);
            global::System.Xml.XPath.XPathNavigator primaryCheckCode = default(global::System.Xml.XPath.XPathNavigator);
            ElementContentIterator secondaryCheck0 = default(ElementContentIterator);
            ElementContentIterator secondaryCheck1 = default(ElementContentIterator);
            ElementContentIterator secondaryCheck2 = default(ElementContentIterator);
            ElementContentIterator secondaryCheck3 = default(ElementContentIterator);
            ElementContentIterator secondaryCheck4 = default(ElementContentIterator);
            ElementContentIterator secondaryCheck5 = default(ElementContentIterator);
            ElementContentIterator secondaryCheck6 = default(ElementContentIterator);
            ElementContentIterator secondaryCheck7 = default(ElementContentIterator);
            ElementContentIterator secondaryCheck8 = default(ElementContentIterator);
            ElementContentIterator secondaryCheck9 = default(ElementContentIterator);
            ElementContentIterator secondaryCheck10 = default(ElementContentIterator);
            ElementContentIterator secondaryCheck11 = default(ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator secondaryCheckSystem = default(global::System.Xml.XPath.XPathNavigator);
            global::System.Xml.XPath.XPathNavigator secondaryCheckCode = default(global::System.Xml.XPath.XPathNavigator);
            ElementContentIterator secondary0 = default(ElementContentIterator);
            ElementContentIterator secondary1 = default(ElementContentIterator);
            ElementContentIterator secondary2 = default(ElementContentIterator);
            ElementContentIterator secondary3 = default(ElementContentIterator);
            ElementContentIterator secondary4 = default(ElementContentIterator);
            ElementContentIterator secondary5 = default(ElementContentIterator);
            ElementContentIterator secondary6 = default(ElementContentIterator);
            ElementContentIterator secondary7 = default(ElementContentIterator);
            ElementContentIterator secondary8 = default(ElementContentIterator);
            ElementContentIterator secondary9 = default(ElementContentIterator);
            ElementContentIterator secondary10 = default(ElementContentIterator);
            ElementContentIterator secondary11 = default(ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator secondarySystem = default(global::System.Xml.XPath.XPathNavigator);
            global::System.Xml.XPath.XPathNavigator secondaryCode = default(global::System.Xml.XPath.XPathNavigator);
            XmlQueryOutput output = runtime.Output;
            // The row carries its own font size. The td below is opened without namespace
            // declarations.
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("font-size: 12px");
            output.WriteEndAttributeUnchecked();
            output.WriteStartElementLocalName("td");
            output.StartElementContentUnchecked();
            // The label ends in a no-break space, so the code value that follows stays on the same
            // line.
            output.WriteStringUnchecked("\n              Osn. zavarovanje:\u00A0");

            // Empty by default, so a missing code writes nothing after the label.
            string primaryValue = "";
            bool primaryFound = false;
            // The path is names 0, 47, 48, 47, 49, 50, 26 and then 6. The search stops at the
            // first name-6 element whose attribute 7 equals the first OID string and that has
            // attribute 9.
            primary0.Create(context, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!primaryFound && primary0.MoveNext())
            {
                primary1.Create(primary0.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                while (!primaryFound && primary1.MoveNext())
                {
                    primary2.Create(primary1.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                    while (!primaryFound && primary2.MoveNext())
                    {
                        primary3.Create(primary2.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                        while (!primaryFound && primary3.MoveNext())
                        {
                            primary4.Create(primary3.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                            while (!primaryFound && primary4.MoveNext())
                            {
                                primary5.Create(primary4.Current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
                                while (!primaryFound && primary5.MoveNext())
                                {
                                    primary6.Create(primary5.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                    while (!primaryFound && primary6.MoveNext())
                                    {
                                        primary7.Create(primary6.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                                        while (!primaryFound && primary7.MoveNext())
                                        {
                                            primarySystem = SyncToNavigator(primarySystem, primary7.Current);
                                            // The && means Value is read only when the attribute
                                            // exists. An element without attribute 7 leaves the
                                            // navigator on the element and is skipped.
                                            if (primarySystem.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8))
                                                && string.Equals(primarySystem.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.30"))
                                            {
                                                // A second navigator is used because primarySystem
                                                // now sits on the attribute and cannot move to
                                                // attribute 9 from there.
                                                primaryCode = SyncToNavigator(primaryCode, primary7.Current);
                                                if (primaryCode.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)))
                                                {
                                                    // An empty attribute 9 still counts as found here,
                                                    // which ends the search with an empty value.
                                                    primaryValue = primaryCode.Value;
                                                    primaryFound = true;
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
            // Written even when empty, so the label is always followed by whatever was found.
            output.WriteStringUnchecked(primaryValue);

            bool primaryExists = false;
            // The same path and system test as the search above, with one difference: the code
            // must also be non-empty. If the first match has an empty code and a later one a
            // non-empty code, the value written above is empty while primaryExists still becomes
            // true.
            primaryCheck0.Create(context, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!primaryExists && primaryCheck0.MoveNext())
            {
                primaryCheck1.Create(primaryCheck0.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                while (!primaryExists && primaryCheck1.MoveNext())
                {
                    primaryCheck2.Create(primaryCheck1.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                    while (!primaryExists && primaryCheck2.MoveNext())
                    {
                        primaryCheck3.Create(primaryCheck2.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                        while (!primaryExists && primaryCheck3.MoveNext())
                        {
                            primaryCheck4.Create(primaryCheck3.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                            while (!primaryExists && primaryCheck4.MoveNext())
                            {
                                primaryCheck5.Create(primaryCheck4.Current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
                                while (!primaryExists && primaryCheck5.MoveNext())
                                {
                                    primaryCheck6.Create(primaryCheck5.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                    while (!primaryExists && primaryCheck6.MoveNext())
                                    {
                                        primaryCheck7.Create(primaryCheck6.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                                        while (!primaryExists && primaryCheck7.MoveNext())
                                        {
                                            primaryCheckSystem = SyncToNavigator(primaryCheckSystem, primaryCheck7.Current);
                                            if (primaryCheckSystem.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8))
                                                && string.Equals(primaryCheckSystem.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.30"))
                                            {
                                                primaryCheckCode = SyncToNavigator(primaryCheckCode, primaryCheck7.Current);
                                                if (primaryCheckCode.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8))
                                                    && !string.Equals(primaryCheckCode.Value, ""))
                                                {
                                                    primaryExists = true;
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

            // The separator needs a non-empty primary code and a non-empty secondary code. If
            // either is missing, no comma is written.
            if (primaryExists)
            {
                bool secondaryExists = false;
                // The secondary path shares the first seven steps but ends at name-17 elements
                // below each name-26 element, instead of name-6 ones.
                secondaryCheck0.Create(context, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!secondaryExists && secondaryCheck0.MoveNext())
                {
                    secondaryCheck1.Create(secondaryCheck0.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                    while (!secondaryExists && secondaryCheck1.MoveNext())
                    {
                        secondaryCheck2.Create(secondaryCheck1.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                        while (!secondaryExists && secondaryCheck2.MoveNext())
                        {
                            secondaryCheck3.Create(secondaryCheck2.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                            while (!secondaryExists && secondaryCheck3.MoveNext())
                            {
                                secondaryCheck4.Create(secondaryCheck3.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                                while (!secondaryExists && secondaryCheck4.MoveNext())
                                {
                                    secondaryCheck5.Create(secondaryCheck4.Current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
                                    while (!secondaryExists && secondaryCheck5.MoveNext())
                                    {
                                        secondaryCheck6.Create(secondaryCheck5.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                        while (!secondaryExists && secondaryCheck6.MoveNext())
                                        {
                                            secondaryCheck7.Create(secondaryCheck6.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                                            while (!secondaryExists && secondaryCheck7.MoveNext())
                                            {
                                                // Reset for each name-17 element, so the nested test
                                                // applies to each one separately.
                                                bool hasNested = false;
                                                secondaryCheck8.Create(secondaryCheck7.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                                // Checks only whether some name-26 child of this
                                                // name-17 element has a name-16 child. The first one
                                                // found stops the inner loop.
                                                while (!hasNested && secondaryCheck8.MoveNext())
                                                {
                                                    secondaryCheck9.Create(secondaryCheck8.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                    if (secondaryCheck9.MoveNext())
                                                    {
                                                        hasNested = true;
                                                    }
                                                }
                                                if (hasNested)
                                                {
                                                    // Walks all name-26 children again from the start.
                                                    // The code can therefore come from a different
                                                    // name-26 child than the one holding the name-16
                                                    // child.
                                                    secondaryCheck10.Create(secondaryCheck7.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                                    while (!secondaryExists && secondaryCheck10.MoveNext())
                                                    {
                                                        secondaryCheck11.Create(secondaryCheck10.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                                                        while (!secondaryExists && secondaryCheck11.MoveNext())
                                                        {
                                                            secondaryCheckSystem = SyncToNavigator(secondaryCheckSystem, secondaryCheck11.Current);
                                                            // The system must equal the second OID string, which
                                                            // differs from the primary one only in its last
                                                            // component.
                                                            if (secondaryCheckSystem.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8))
                                                                && string.Equals(secondaryCheckSystem.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.29"))
                                                            {
                                                                secondaryCheckCode = SyncToNavigator(secondaryCheckCode, secondaryCheck11.Current);
                                                                if (secondaryCheckCode.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8))
                                                                    && !string.Equals(secondaryCheckCode.Value, ""))
                                                                {
                                                                    secondaryExists = true;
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
                }
                if (secondaryExists)
                {
                    // Written inside the still-open td, between the primary value already written
                    // and the secondary value written next. For codes A and B the cell reads "Osn.
                    // zavarovanje: A , B", with no-break spaces after the colon and the comma.
                    output.WriteStringUnchecked("\n                  ,\u00A0\n                ");
                }
            }

            // Repeats the secondary check's path and nested test, but takes the first matching
            // code even when it is empty.
            string secondaryValue = "";
            bool secondaryFound = false;
            secondary0.Create(context, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!secondaryFound && secondary0.MoveNext())
            {
                secondary1.Create(secondary0.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                while (!secondaryFound && secondary1.MoveNext())
                {
                    secondary2.Create(secondary1.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                    while (!secondaryFound && secondary2.MoveNext())
                    {
                        secondary3.Create(secondary2.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                        while (!secondaryFound && secondary3.MoveNext())
                        {
                            secondary4.Create(secondary3.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                            while (!secondaryFound && secondary4.MoveNext())
                            {
                                secondary5.Create(secondary4.Current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
                                while (!secondaryFound && secondary5.MoveNext())
                                {
                                    secondary6.Create(secondary5.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                    while (!secondaryFound && secondary6.MoveNext())
                                    {
                                        secondary7.Create(secondary6.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                                        while (!secondaryFound && secondary7.MoveNext())
                                        {
                                            bool hasNested = false;
                                            secondary8.Create(secondary7.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                            while (!hasNested && secondary8.MoveNext())
                                            {
                                                secondary9.Create(secondary8.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                if (secondary9.MoveNext())
                                                {
                                                    hasNested = true;
                                                }
                                            }
                                            if (hasNested)
                                            {
                                                secondary10.Create(secondary7.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                                while (!secondaryFound && secondary10.MoveNext())
                                                {
                                                    secondary11.Create(secondary10.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                                                    while (!secondaryFound && secondary11.MoveNext())
                                                    {
                                                        secondarySystem = SyncToNavigator(secondarySystem, secondary11.Current);
                                                        if (secondarySystem.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8))
                                                            && string.Equals(secondarySystem.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.29"))
                                                        {
                                                            secondaryCode = SyncToNavigator(secondaryCode, secondary11.Current);
                                                            if (secondaryCode.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)))
                                                            {
                                                                secondaryValue = secondaryCode.Value;
                                                                secondaryFound = true;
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
            }
            // Written whether or not a separator was written. With no primary code and secondary
            // code B, the cell reads "Osn. zavarovanje: B" with no comma.
            output.WriteStringUnchecked(secondaryValue);
            // This br is written through the unchecked element calls and without namespace
            // declarations. It sits inside the tr, which declares both prefixes.
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            // The label starts a new line in the same cell. Its value comes entirely from
            // WriteVoluntaryInsuranceValue.
            output.WriteStringUnchecked("\n              Prostovoljno zav.:\u00A0");
            WriteVoluntaryInsuranceValue(runtime, context);
            // The first call closes the td and the second closes the tr. WriteItemsAndInsurance
            // then closes the table around them.
            output.WriteEndElement();
            output.WriteEndElement();
        }

        /// <summary>
        /// Stands for the voluntary insurance value in the cell that WriteInsuranceRow leaves open after the
        /// "Prostovoljno zav.:" label. Nothing in these files says which element holds that value,
        /// so it writes nothing and the label stands alone. WriteInsuranceRow closes the td and the tr after it.
        /// </summary>
        private static void WriteVoluntaryInsuranceValue(XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator context)
        {
        }

        /// <summary>
        /// Applies the templates to one node. Root passes the document node and WriteSectionTextAndItemTable passes each
        /// entry with its running number. The document node gets the document template: the
        /// header of WriteDateAndHeading, which goes on through WriteItemsAndInsurance to the item table and the insurance row. An
        /// entry element (name 50 in namespace 1) gets its rows from WriteEntryFirstRow, numbered by position.
        /// Any other node falls to the built-in rules: an element passes on its children, each
        /// with its own position, and text is copied. Neither caller passes such a node.
        /// </summary>
        private static void ApplyTemplates(XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator context, double position)
        {
            XmlQueryOutput output = runtime.Output;
            // The checks below run in order, so the document node and entry elements are matched
            // before the general element rule.
            global::System.Xml.XPath.XPathNodeType nodeType = context.NodeType;
            if (nodeType == global::System.Xml.XPath.XPathNodeType.Root)
            {
                // WriteDateAndHeading writes the whole page from here, and the position is
                // ignored.
                WriteDateAndHeading(runtime, context);
                return;
            }
            // IsQNameEqual compares both the local name (index 50) and the namespace (index 1), so
            // an element with the same local name in another namespace falls to the general rule.
            if (nodeType == global::System.Xml.XPath.XPathNodeType.Element && runtime.IsQNameEqual(context, 50, 1))
            {
                WriteEntryFirstRow(runtime, context, position);
                return;
            }
            // Any element other than an entry writes nothing itself and only passes on its
            // children.
            if (nodeType == global::System.Xml.XPath.XPathNodeType.Element)
            {
                ContentIterator children = default(ContentIterator);
                // The position counts every child node, not only elements. In a parent whose
                // children are text, an element and text, the element gets position 2.
                double childPosition = 0;
                children.Create(context);
                while (children.MoveNext())
                {
                    childPosition = childPosition + 1;
                    // The recursion goes as deep as the element tree, one call per level.
                    ApplyTemplates(runtime, children.Current, childPosition);
                }
            }
            else if (nodeType == global::System.Xml.XPath.XPathNodeType.Text
                || nodeType == global::System.Xml.XPath.XPathNodeType.SignificantWhitespace
                || nodeType == global::System.Xml.XPath.XPathNodeType.Whitespace)
            {
                // Text and whitespace nodes are copied as they are, so whitespace between elements
                // shows up in the output too.
                output.WriteString(context.Value);
            }
        }
    }
}
