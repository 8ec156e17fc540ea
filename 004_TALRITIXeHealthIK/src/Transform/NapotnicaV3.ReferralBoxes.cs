/*
 * Renders the middle of a referral form as HTML through the runtime's XmlQueryOutput, one bordered
 * div per numbered box, and reads the values from the XML document under the given navigator.
 * WritePatientReferralValidityBoxes is the entry point. It passes the same runtime and navigator
 * down a fixed chain: it calls WriteAuthorisationScopeBox last, and that method calls
 * WriteUrgencyAndReasonBoxes last. WriteInsuredPersonContent, WriteValidityContent and
 * WriteTreatmentReason fill the content of boxes 3, 5 and 7. Each value is found by restarting at
 * the navigator and walking nested ElementContentIterator loops, one per child level, each keyed
 * by an atomized local name and namespace from the runtime's name table. A flag or null test at
 * every level stops the walk at the first hit. The output writer is shared state, so each method
 * and helper must close exactly the elements it opens, because the caller closes the enclosing box
 * right after it returns.
 */
namespace TALRITIX.eHealth.IK.Transform
{
    using System;
    using System.Xml.XPath;
    using System.Xml.Xsl.Runtime;

    internal static partial class NapotnicaV3
    {

        /// <summary>
        /// Writes boxes 3 (insured person), 4 (referral) and 5 (validity), then calls WriteAuthorisationScopeBox, which in
        /// turn calls WriteUrgencyAndReasonBoxes. The whole chain emits boxes 3, 4, 5, 6, 8 and 7 in that order. WriteInsuredPersonContent and
        /// WriteValidityContent run while a box's outer div is still open, so the WriteEndElement after each of them
        /// must still close that div.
        /// </summary>
        private static void WritePatientReferralValidityBoxes(XmlQueryRuntime runtime, XPathNavigator navigator)
        {
            // These iterators are structs declared at their default value and are usable only
            // after Create. Each one is re-Created for every parent node, so one set of variables
            // serves both the box 3 search and the box 4 search below.
            ElementContentIterator contentIterator = default(ElementContentIterator);
            ElementContentIterator dataIterator = default(ElementContentIterator);
            ElementContentIterator itemsIterator = default(ElementContentIterator);
            ElementContentIterator subItemsIterator = default(ElementContentIterator);
            ElementContentIterator valueIterator = default(ElementContentIterator);
            ElementContentIterator innerValueIterator = default(ElementContentIterator);
            // Every write below goes to this single shared output, so the order of start and end
            // calls is the nesting of the produced HTML. An unbalanced pair here would shift every
            // later box into the wrong parent element.
            XmlQueryOutput output = runtime.Output;
            // Box 3's outer div stays open across the call to WriteInsuredPersonContent. The same
            // four namespace declarations are repeated on the outer div of every box in this
            // chain.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclaration("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclaration("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclaration("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclaration("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box left");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("style");
            // Only box 3 gets a fixed height of 215px. The other boxes set just a top margin.
            output.WriteStringUnchecked("margin-top:10px;height:215px;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("span");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("float:left;");
            output.WriteEndAttributeUnchecked();
            // The left span holds the fixed box 3 title. Both spans float inside the title div, so
            // the newborn marker sits at the right end of the same title row.
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("3 - ZAVAROVANA OSEBA");
            output.WriteEndElementUnchecked("span");
            // This right-hand span gets its style attribute here, but its content is opened only
            // inside the newborn branch below. When the flag stays false, the next write to the
            // span is the checked WriteString of non-breaking spaces.
            output.WriteStartElementUnchecked("span");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("float:right;");
            output.WriteEndAttributeUnchecked();
            // Set once a matching "true" value is found. Every loop level tests it, so the search
            // ends at the first hit instead of scanning the rest of the tree.
            bool isNewborn = false;
            // Walks child elements with atomized names 0, 2, 35 and 36, then name 5, then name 5
            // again in the namespace at index 6 instead of 1, going down one level per loop. This
            // path through names 2, 35 and 36 differs from the path through 8 and 22 that boxes 6
            // and 8 use.
            contentIterator.Create(navigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!isNewborn && contentIterator.MoveNext())
            {
                dataIterator.Create(contentIterator.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                while (!isNewborn && dataIterator.MoveNext())
                {
                    itemsIterator.Create(dataIterator.Current, runtime.GetAtomizedName(35), runtime.GetAtomizedName(1));
                    while (!isNewborn && itemsIterator.MoveNext())
                    {
                        subItemsIterator.Create(itemsIterator.Current, runtime.GetAtomizedName(36), runtime.GetAtomizedName(1));
                        while (!isNewborn && subItemsIterator.MoveNext())
                        {
                            valueIterator.Create(subItemsIterator.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                            while (!isNewborn && valueIterator.MoveNext())
                            {
                                innerValueIterator.Create(valueIterator.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                while (!isNewborn && innerValueIterator.MoveNext())
                                {
                                    // string.Equals on two strings is an ordinal, case-sensitive
                                    // comparison, so values such as "True" or " true" leave the
                                    // flag unset.
                                    if (string.Equals(innerValueIterator.Current.Value, "true"))
                                    {
                                        isNewborn = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Example: if a matching element has the text "true", the span holds "NOVOROJENČEK"
            // followed by two non-breaking spaces. Otherwise it holds only the two spaces.
            if (isNewborn)
            {
                output.StartElementContentUnchecked();
                output.WriteStringUnchecked("NOVOROJENČEK");
            }
            output.WriteString("\u00A0\u00A0");
            output.WriteEndElementUnchecked("span");
            // One non-breaking space goes into the title div after the right span. The title div
            // then closes, which leaves box 3's outer div open for its content.
            output.WriteStringUnchecked("\u00A0");
            output.WriteEndElementUnchecked("div");
            // WriteInsuredPersonContent fills box 3 while its outer div is open. The WriteEndElement that follows closes
            // that div, so WriteInsuredPersonContent must leave the nesting as it found it.
            WriteInsuredPersonContent(runtime, navigator);
            output.WriteEndElement();

            // Box 4 is written entirely inside this method: its outer div, title div and
            // box-content div are all opened and closed here, with no helper call in between.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box right");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("4 - NAPOTNICA");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // The bold label and the referral number after it share one line. The br below starts
            // the next label on a new line.
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Št. napotnice:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");
            // Stays empty when the path has no match. In that case an empty string is written and
            // the label is followed only by its trailing space.
            string referralNumber = "";
            bool numberFound = false;
            // The same restart from the navigator as in box 3, but the walk goes through names 2,
            // 3 and 37 before the value pair of names 5.
            contentIterator.Create(navigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!numberFound && contentIterator.MoveNext())
            {
                dataIterator.Create(contentIterator.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                while (!numberFound && dataIterator.MoveNext())
                {
                    itemsIterator.Create(dataIterator.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(1));
                    while (!numberFound && itemsIterator.MoveNext())
                    {
                        subItemsIterator.Create(itemsIterator.Current, runtime.GetAtomizedName(37), runtime.GetAtomizedName(1));
                        while (!numberFound && subItemsIterator.MoveNext())
                        {
                            valueIterator.Create(subItemsIterator.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                            while (!numberFound && valueIterator.MoveNext())
                            {
                                // Unlike the other searches, this one compares no text. The first
                                // inner value element found wins, even if its text is empty, and
                                // numberFound then stops every outer loop. A value element without
                                // such a child is skipped and the search moves on.
                                innerValueIterator.Create(valueIterator.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                if (innerValueIterator.MoveNext())
                                {
                                    // For an element, XPathNavigator.Value is the concatenated
                                    // text of all its descendant text nodes.
                                    referralNumber = innerValueIterator.Current.Value;
                                    numberFound = true;
                                }
                            }
                        }
                    }
                }
            }
            output.WriteStringUnchecked(referralNumber);
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Zdravnik:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");
            // Closes box-content with WriteEndElementUnchecked, then closes box 4's outer div with
            // the checked WriteEndElement. This leaves the writer at the depth it had before box
            // 4.
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();

            // Box 5's outer div is opened here with only its title. Its content comes from
            // WriteValidityContent, which runs while this div is still open.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclaration("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclaration("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclaration("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclaration("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box right");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("5 - VELJAVNOST");
            output.WriteEndElementUnchecked("div");
            // WriteValidityContent writes the content of box 5 inside the open outer div, and the next line closes
            // that div.
            WriteValidityContent(runtime, navigator);
            output.WriteEndElement();
            // Boxes 3 to 5 are all closed at this point, so the chain continues at the same
            // nesting depth at which box 3 started.
            WriteAuthorisationScopeBox(runtime, navigator);
        }

        /// <summary>
        /// Writes box 6 (scope of authorisation), then calls WriteUrgencyAndReasonBoxes. Three independent checks look at
        /// element names 39, 40 and 41 under the same path. Each check appends a digit when its
        /// flag is "true", with no separator and in fixed order. All three set gives "123", only
        /// the first and third gives "13", and none leaves the label alone.
        /// </summary>
        private static void WriteAuthorisationScopeBox(XmlQueryRuntime runtime, XPathNavigator navigator)
        {
            // Seven iterators cover the seven-level walk. All of them are re-Created for each of
            // the three checks, so no iterator state carries from one check to the next.
            ElementContentIterator contentIterator = default(ElementContentIterator);
            ElementContentIterator itemsIterator = default(ElementContentIterator);
            ElementContentIterator dataIterator = default(ElementContentIterator);
            ElementContentIterator groupIterator = default(ElementContentIterator);
            ElementContentIterator elementIterator = default(ElementContentIterator);
            ElementContentIterator valueIterator = default(ElementContentIterator);
            ElementContentIterator innerValueIterator = default(ElementContentIterator);
            XmlQueryOutput output = runtime.Output;
            // Box 6's outer div floats right, like boxes 4 and 5.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box right");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("6 - OBSEG POOBLASTILA");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Obseg poobl.:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");

            // One flag serves all three checks and is reset to false before the second and third.
            // Without the reset, a "true" in the first check would make the later loops exit at
            // once but still write "2" and "3", giving "123".
            bool found = false;
            // Path: names 0, 8, 22 and 38, then the element name for this check (39 here), then
            // the value pair of names 5 with the namespaces at indexes 1 and 6.
            contentIterator.Create(navigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!found && contentIterator.MoveNext())
            {
                itemsIterator.Create(contentIterator.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (!found && itemsIterator.MoveNext())
                {
                    dataIterator.Create(itemsIterator.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                    while (!found && dataIterator.MoveNext())
                    {
                        groupIterator.Create(dataIterator.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(1));
                        while (!found && groupIterator.MoveNext())
                        {
                            elementIterator.Create(groupIterator.Current, runtime.GetAtomizedName(39), runtime.GetAtomizedName(1));
                            while (!found && elementIterator.MoveNext())
                            {
                                valueIterator.Create(elementIterator.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!found && valueIterator.MoveNext())
                                {
                                    innerValueIterator.Create(valueIterator.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                    while (!found && innerValueIterator.MoveNext())
                                    {
                                        // Ordinal match against "true" only. Any other text,
                                        // including "false" or an empty value, leaves the digit
                                        // out.
                                        if (string.Equals(innerValueIterator.Current.Value, "true"))
                                        {
                                            found = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (found)
            {
                // The digit is written straight after the label's trailing space, so the first
                // flag that is set follows "Obseg poobl.: " directly.
                output.WriteStringUnchecked("1");
            }

            // Second check. It is identical to the first except for element name 40, and a match
            // writes "2".
            found = false;
            contentIterator.Create(navigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!found && contentIterator.MoveNext())
            {
                itemsIterator.Create(contentIterator.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (!found && itemsIterator.MoveNext())
                {
                    dataIterator.Create(itemsIterator.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                    while (!found && dataIterator.MoveNext())
                    {
                        groupIterator.Create(dataIterator.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(1));
                        while (!found && groupIterator.MoveNext())
                        {
                            elementIterator.Create(groupIterator.Current, runtime.GetAtomizedName(40), runtime.GetAtomizedName(1));
                            while (!found && elementIterator.MoveNext())
                            {
                                valueIterator.Create(elementIterator.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!found && valueIterator.MoveNext())
                                {
                                    innerValueIterator.Create(valueIterator.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                    while (!found && innerValueIterator.MoveNext())
                                    {
                                        if (string.Equals(innerValueIterator.Current.Value, "true"))
                                        {
                                            found = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (found)
            {
                output.WriteStringUnchecked("2");
            }

            // Third check, for element name 41. A match writes "3" after any digits already
            // written.
            found = false;
            contentIterator.Create(navigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!found && contentIterator.MoveNext())
            {
                itemsIterator.Create(contentIterator.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (!found && itemsIterator.MoveNext())
                {
                    dataIterator.Create(itemsIterator.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                    while (!found && dataIterator.MoveNext())
                    {
                        groupIterator.Create(dataIterator.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(1));
                        while (!found && groupIterator.MoveNext())
                        {
                            elementIterator.Create(groupIterator.Current, runtime.GetAtomizedName(41), runtime.GetAtomizedName(1));
                            while (!found && elementIterator.MoveNext())
                            {
                                valueIterator.Create(elementIterator.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!found && valueIterator.MoveNext())
                                {
                                    innerValueIterator.Create(valueIterator.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                    while (!found && innerValueIterator.MoveNext())
                                    {
                                        if (string.Equals(innerValueIterator.Current.Value, "true"))
                                        {
                                            found = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (found)
            {
                output.WriteStringUnchecked("3");
            }
            // Closes box-content and then box 6's outer div, so WriteUrgencyAndReasonBoxes starts
            // box 8 at the depth at which box 6 started.
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            WriteUrgencyAndReasonBoxes(runtime, navigator);
        }

        /// <summary>
        /// Writes box 8 and then box 7 as the last two boxes of the chain, so box 7 follows box 8
        /// in the output. The urgency text comes from four full passes over the same path (names 0,
        /// 8, 22, 42, 5, 15 and 16), and each pass compares the code string with one fixed code.
        /// The first pass that matches fixes the text. Every later pass then exits at its outer
        /// loop, because urgency is no longer null. The pass order therefore sets the precedence:
        /// if the document holds both "at0137" and "at0.0.45", the result is "REDNO", whichever
        /// code comes first in the document. If no code matches, nothing follows the label. Box 7's
        /// content is written by WriteTreatmentReason while its box-content div is open.
        /// </summary>
        private static void WriteUrgencyAndReasonBoxes(XmlQueryRuntime runtime, XPathNavigator navigator)
        {
            // All four urgency passes reuse this iterator set. Each pass re-Creates
            // contentIterator from the navigator, so it starts again at the top of the tree.
            ElementContentIterator contentIterator = default(ElementContentIterator);
            ElementContentIterator itemsIterator = default(ElementContentIterator);
            ElementContentIterator dataIterator = default(ElementContentIterator);
            ElementContentIterator elementIterator = default(ElementContentIterator);
            ElementContentIterator valueIterator = default(ElementContentIterator);
            ElementContentIterator definingCodeIterator = default(ElementContentIterator);
            ElementContentIterator codeStringIterator = default(ElementContentIterator);
            XmlQueryOutput output = runtime.Output;
            // Box 8 floats left, and box 7 is written after it to float right.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box left");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("8 - STOPNJA NUJNOSTI");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Stopnja nujnosti:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");
            // Null means no match yet. It is the loop guard at every level of all four passes, and
            // it also decides whether anything is written after the label.
            string urgency = null;
            contentIterator.Create(navigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (urgency == null && contentIterator.MoveNext())
            {
                itemsIterator.Create(contentIterator.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (urgency == null && itemsIterator.MoveNext())
                {
                    dataIterator.Create(itemsIterator.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                    while (urgency == null && dataIterator.MoveNext())
                    {
                        elementIterator.Create(dataIterator.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                        while (urgency == null && elementIterator.MoveNext())
                        {
                            valueIterator.Create(elementIterator.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                            while (urgency == null && valueIterator.MoveNext())
                            {
                                definingCodeIterator.Create(valueIterator.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                while (urgency == null && definingCodeIterator.MoveNext())
                                {
                                    codeStringIterator.Create(definingCodeIterator.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                    while (urgency == null && codeStringIterator.MoveNext())
                                    {
                                        // Ordinal comparison with the exact code string. In this
                                        // first, highest-precedence pass, "at0.0.45" gives
                                        // "REDNO".
                                        if (string.Equals(codeStringIterator.Current.Value, "at0.0.45"))
                                        {
                                            urgency = "REDNO";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Second pass, where "at0137" gives "NUJNO". If the first pass matched, the outer
            // while fails on its first test and this pass does no work.
            contentIterator.Create(navigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (urgency == null && contentIterator.MoveNext())
            {
                itemsIterator.Create(contentIterator.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (urgency == null && itemsIterator.MoveNext())
                {
                    dataIterator.Create(itemsIterator.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                    while (urgency == null && dataIterator.MoveNext())
                    {
                        elementIterator.Create(dataIterator.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                        while (urgency == null && elementIterator.MoveNext())
                        {
                            valueIterator.Create(elementIterator.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                            while (urgency == null && valueIterator.MoveNext())
                            {
                                definingCodeIterator.Create(valueIterator.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                while (urgency == null && definingCodeIterator.MoveNext())
                                {
                                    codeStringIterator.Create(definingCodeIterator.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                    while (urgency == null && codeStringIterator.MoveNext())
                                    {
                                        if (string.Equals(codeStringIterator.Current.Value, "at0137"))
                                        {
                                            urgency = "NUJNO";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Third pass, where "at0.0.44" gives "HITRO". It runs only when neither earlier code
            // was found anywhere on the path.
            contentIterator.Create(navigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (urgency == null && contentIterator.MoveNext())
            {
                itemsIterator.Create(contentIterator.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (urgency == null && itemsIterator.MoveNext())
                {
                    dataIterator.Create(itemsIterator.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                    while (urgency == null && dataIterator.MoveNext())
                    {
                        elementIterator.Create(dataIterator.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                        while (urgency == null && elementIterator.MoveNext())
                        {
                            valueIterator.Create(elementIterator.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                            while (urgency == null && valueIterator.MoveNext())
                            {
                                definingCodeIterator.Create(valueIterator.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                while (urgency == null && definingCodeIterator.MoveNext())
                                {
                                    codeStringIterator.Create(definingCodeIterator.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                    while (urgency == null && codeStringIterator.MoveNext())
                                    {
                                        if (string.Equals(codeStringIterator.Current.Value, "at0.0.44"))
                                        {
                                            urgency = "HITRO";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Fourth and lowest-precedence pass, where "at0.0.62" gives "ZELO HITRO".
            contentIterator.Create(navigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (urgency == null && contentIterator.MoveNext())
            {
                itemsIterator.Create(contentIterator.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (urgency == null && itemsIterator.MoveNext())
                {
                    dataIterator.Create(itemsIterator.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                    while (urgency == null && dataIterator.MoveNext())
                    {
                        elementIterator.Create(dataIterator.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                        while (urgency == null && elementIterator.MoveNext())
                        {
                            valueIterator.Create(elementIterator.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                            while (urgency == null && valueIterator.MoveNext())
                            {
                                definingCodeIterator.Create(valueIterator.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                while (urgency == null && definingCodeIterator.MoveNext())
                                {
                                    codeStringIterator.Create(definingCodeIterator.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                    while (urgency == null && codeStringIterator.MoveNext())
                                    {
                                        if (string.Equals(codeStringIterator.Current.Value, "at0.0.62"))
                                        {
                                            urgency = "ZELO HITRO";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Skipped when no pass matched, which leaves box 8's content as just the label and its
            // trailing space.
            if (urgency != null)
            {
                output.WriteStringUnchecked(urgency);
            }
            // Closes box-content and then box 8's outer div, so box 7 opens at the same depth as
            // the other boxes.
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // Box 7's outer div carries the same namespace declarations and the same box right
            // class as boxes 4, 5 and 6.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("margin-top:10px");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box right");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("7 - RAZLOG OBRAVNAVE");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementLocalName("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Razlog obrav.:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");
            // WriteTreatmentReason writes the reason text and must leave the nesting balanced. The two
            // WriteEndElement calls after it close box-content and then the box 7 div.
            WriteTreatmentReason(runtime, navigator);
            output.WriteEndElement();
            output.WriteEndElement();
        }
    }
}
