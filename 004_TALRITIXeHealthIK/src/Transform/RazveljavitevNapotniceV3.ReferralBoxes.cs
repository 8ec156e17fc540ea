/*
 * Renders a run of numbered form boxes as HTML div elements into the shared XmlQueryRuntime
 * output. Each displayed value is read by walking a fixed chain of child elements down from the
 * context navigator. WritePatientReferralValidityBoxes writes boxes 3 to 5 itself and calls
 * WriteInsuredPersonContent and WriteValidityContent for two of the box bodies. It then hands over
 * to WriteAuthorisationScopeBox, which writes box 6 and hands over to WriteUrgencyAndReasonBoxes
 * for boxes 8 and 7. The only shared state is runtime.Output: every method fetches the same
 * writer, so each one, and each helper it calls, must return with the element nesting it was
 * given.
 */
namespace TALRITIX.eHealth.IK.Transform {
    using System;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Xsl;
    using System.Xml.Xsl.Runtime;
    
    
    internal static partial class RazveljavitevNapotniceV3 {
        
        /// <summary>
        /// Writes box 3 on the left and boxes 4 and 5 on the right. Each box is an outer div whose
        /// namespace declarations and attributes must all be written before
        /// StartElementContentUnchecked begins its content. After that call only child elements and
        /// text may follow, so any new attribute has to be added above the content call, not after
        /// it.
        /// </summary>
        private static void WritePatientReferralValidityBoxes(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode) {
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("div");
            // The same four prefixes are declared on every outer box div in this file. Namespace
            // declarations, like attributes, are only accepted while the element's start tag is
            // still open, which is why they come right after the start call.
            output.WriteNamespaceDeclaration("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclaration("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclaration("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclaration("dt", "urn:schemas-microsoft-com:datatypes");
            // Attributes are written as start, value, end triples using the unchecked calls, which
            // skip the writer's state checks. Each WriteStartAttributeUnchecked therefore needs
            // its matching WriteEndAttributeUnchecked before the next attribute or the content
            // call.
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box left");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("margin-top:10px;height:215px;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // The title row holds two floating spans: the box label on the left and, on the right,
            // an optional marker that is filled in only if the search below succeeds.
            output.WriteStartElementUnchecked("span");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("float:left;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("3 - ZAVAROVANA OSEBA");
            output.WriteEndElementUnchecked("span");
            output.WriteStartElementUnchecked("span");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("float:right;");
            // No StartElementContentUnchecked follows this attribute. The right span's content is
            // started inside the newborn branch below, or else by the checked WriteString after
            // the search block.
            output.WriteEndAttributeUnchecked();
            {
                // There is one iterator per path step. ElementContentIterator is a struct, so
                // these default values cannot be used until Create binds each one to a parent
                // node. The inner iterators are created again for every node that the outer ones
                // visit.
                System.Xml.Xsl.Runtime.ElementContentIterator root = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level1 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level2 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level3 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level4 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator valueNode = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                bool isNewborn = false;

                // Create enumerates the element children of the given node that match an atomized
                // local name and namespace taken from the runtime's name table. This search goes
                // five steps down from contextNode and then one more step to the value element.
                root.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                // Every loop level tests isNewborn before calling MoveNext, so the first "true"
                // found ends the whole nest at once. This is an existence test over all matching
                // paths, not a read of the first path only.
                while (!isNewborn && root.MoveNext()) {
                    level1.Create(root.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                    while (!isNewborn && level1.MoveNext()) {
                        level2.Create(level1.Current, runtime.GetAtomizedName(35), runtime.GetAtomizedName(1));
                        while (!isNewborn && level2.MoveNext()) {
                            level3.Create(level2.Current, runtime.GetAtomizedName(36), runtime.GetAtomizedName(1));
                            while (!isNewborn && level3.MoveNext()) {
                                level4.Create(level3.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!isNewborn && level4.MoveNext()) {
                                    // The last step repeats the local-name index of the step
                                    // before it, but with a different namespace index. The text
                                    // compared is therefore that of a child of the level4 element,
                                    // not the text of level4 itself.
                                    valueNode.Create(level4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                    while (!isNewborn && valueNode.MoveNext()) {
                                        // Value gives the concatenated text of the element, and
                                        // the comparison is ordinal and exact. For example,
                                        // candidates holding "false" and then "true" set the flag
                                        // on the second one. "True", "1" or " true" never match,
                                        // and a value that does not match lets the search move on
                                        // to the next candidate.
                                        isNewborn = string.Equals(valueNode.Current.Value, "true");
                                    }
                                }
                            }
                        }
                    }
                }
                // The span's content is started and the marker written only when the flag is set.
                // When no "true" is found, the span's start tag is still open when control reaches
                // the line after this block.
                if (isNewborn) {
                    output.StartElementContentUnchecked();
                    output.WriteStringUnchecked("NOVOROJENČEK");
                }
            }
            // This checked WriteString closes the span's start tag itself when the branch above
            // did not. The unchecked form would write text into an open start tag on the path
            // without the marker. The two non-breaking spaces also keep the right span from being
            // empty.
            output.WriteString("\u00A0\u00A0");
            output.WriteEndElementUnchecked("span");
            // A single non-breaking space is written after the right span, still inside the
            // box-title div.
            output.WriteStringUnchecked("\u00A0");
            output.WriteEndElementUnchecked("div");
            // WriteInsuredPersonContent writes the body of box 3 after the title div has been closed explicitly. The
            // WriteEndElement that follows closes the outer "box left" div, so WriteInsuredPersonContent has to return
            // with its own elements balanced.
            WriteInsuredPersonContent(runtime, contextNode);
            output.WriteEndElement();
            // Box 4 begins. Its outer div is opened with the checked start call and is closed
            // later by a checked WriteEndElement that takes no name, as every box wrapper in this
            // file is.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            // Here style is written before class, the reverse of box 3. Attribute order only
            // changes the serialized text.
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
            // Below its title, box 4 holds one content div with two labelled lines: the referral
            // number, a line break, and a doctor label.
            output.WriteStringUnchecked("4 - NAPOTNICA");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Št. napotnice:");
            output.WriteEndElementUnchecked("b");
            // This single space separates the bold label from the number written by the search
            // block below.
            output.WriteStringUnchecked(" ");
            {
                System.Xml.Xsl.Runtime.ElementContentIterator root = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level1 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level2 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level3 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level4 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator valueNode = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                // numberOutput refers to the same writer as output, so text written through it
                // lands in the content div exactly where output would have put it.
                XmlQueryOutput numberOutput = output;
                // null means "not yet found". Any string, even an empty one, ends the search,
                // because the loops test for null rather than for non-empty text.
                string referralNumber = null;

                root.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                // This path shares its first two steps with the box 3 search but differs at the
                // third and fourth steps, so the two searches read different leaves under the same
                // branch.
                while (referralNumber == null && root.MoveNext()) {
                    level1.Create(root.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                    while (referralNumber == null && level1.MoveNext()) {
                        level2.Create(level1.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(1));
                        while (referralNumber == null && level2.MoveNext()) {
                            level3.Create(level2.Current, runtime.GetAtomizedName(37), runtime.GetAtomizedName(1));
                            while (referralNumber == null && level3.MoveNext()) {
                                level4.Create(level3.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (referralNumber == null && level4.MoveNext()) {
                                    valueNode.Create(level4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                    // Only the first value child of each level4 node is read. If
                                    // one level4 node has no value child, the level4 loop moves on
                                    // to the next. Example: the first candidate lacks a value and
                                    // the second holds "A1", so referralNumber becomes "A1" and
                                    // every loop stops.
                                    if (valueNode.MoveNext()) {
                                        referralNumber = valueNode.Current.Value;
                                    }
                                }
                            }
                        }
                    }
                }
                // The null-coalescing write turns a missing number into empty text. The content
                // div then still holds the label and the space, with nothing after them.
                numberOutput.WriteStringUnchecked(referralNumber ?? "");
            }
            // The br element is written as a start tag, empty content and an explicit end by name.
            // This keeps the nesting balanced for the unchecked end call that closes the content
            // div.
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            // The doctor label and its trailing space are written, but no value follows in this
            // method. The content div and the box are closed straight after.
            output.WriteStringUnchecked("Zdravnik:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");
            // The unchecked end closes the content div by name. The checked WriteEndElement after
            // it closes box 4's outer div.
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // Box 5 begins with the same wrapper pattern as box 4 but has no content div of its
            // own in this method.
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
            // The title div is closed before the body call, so WriteValidityContent starts with
            // box 5's outer div as the innermost open element.
            output.WriteEndElementUnchecked("div");
            // WriteValidityContent writes the body of box 5, and the WriteEndElement after it closes the outer div.
            // The same balancing rule as for WriteInsuredPersonContent applies.
            WriteValidityContent(runtime, contextNode);
            output.WriteEndElement();
            // Control passes to WriteAuthorisationScopeBox, which in turn calls WriteUrgencyAndReasonBoxes. One call to WritePatientReferralValidityBoxes therefore writes the
            // boxes in the order 3, 4, 5, 6, 8, 7.
            WriteAuthorisationScopeBox(runtime, contextNode);
        }
        
        /// <summary>
        /// Writes box 6 and then calls WriteUrgencyAndReasonBoxes. Calling this method alone still produces boxes 8 and 7
        /// after box 6.
        /// </summary>
        private static void WriteAuthorisationScopeBox(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode) {
            // This fetches the same writer as the caller, so its output follows directly after box
            // 5's closing tag.
            XmlQueryOutput output = runtime.Output;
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
            // The space ends the label. Up to three digits follow, one for each option found set.
            output.WriteStringUnchecked(" ");
            {
                // There are three independent blocks, one per option, each scoped with its own
                // iterators and flag. Each checks whether any path leads to a "true" value and, if
                // so, appends a digit. They differ only in the level4 step. Example: if the first
                // and third options hold "true" and the second is absent or "false", the output is
                // "13" with no separator.
                System.Xml.Xsl.Runtime.ElementContentIterator root = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level1 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level2 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level3 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level4 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level5 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator valueNode = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                bool found = false;

                root.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!found && root.MoveNext()) {
                    // This search starts from a different child of the root element than boxes 3
                    // and 4 (index 8 instead of 2), and the box 8 search shares its first three
                    // steps.
                    level1.Create(root.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                    while (!found && level1.MoveNext()) {
                        level2.Create(level1.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                        while (!found && level2.MoveNext()) {
                            level3.Create(level2.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(1));
                            while (!found && level3.MoveNext()) {
                                // The level4 name is the only step that sets this block apart from
                                // the two blocks after it.
                                level4.Create(level3.Current, runtime.GetAtomizedName(39), runtime.GetAtomizedName(1));
                                while (!found && level4.MoveNext()) {
                                    level5.Create(level4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    while (!found && level5.MoveNext()) {
                                        valueNode.Create(level5.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                        while (!found && valueNode.MoveNext()) {
                                            // This uses the same exact "true" test as box 3, and
                                            // the first match ends all seven loops at once.
                                            found = string.Equals(valueNode.Current.Value, "true");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // If no path matches, nothing is written and the next block starts from a clean
                // flag.
                if (found) {
                    output.WriteStringUnchecked("1");
                }
            }
            {
                // Fresh iterators and a fresh flag in a new scope mean this check does not depend
                // on the result of the first one.
                System.Xml.Xsl.Runtime.ElementContentIterator root = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level1 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level2 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level3 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level4 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level5 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator valueNode = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                bool found = false;

                root.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!found && root.MoveNext()) {
                    level1.Create(root.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                    while (!found && level1.MoveNext()) {
                        level2.Create(level1.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                        while (!found && level2.MoveNext()) {
                            level3.Create(level2.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(1));
                            while (!found && level3.MoveNext()) {
                                // Only this level4 step differs from the first block.
                                level4.Create(level3.Current, runtime.GetAtomizedName(40), runtime.GetAtomizedName(1));
                                while (!found && level4.MoveNext()) {
                                    level5.Create(level4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    while (!found && level5.MoveNext()) {
                                        valueNode.Create(level5.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                        while (!found && valueNode.MoveNext()) {
                                            found = string.Equals(valueNode.Current.Value, "true");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (found) {
                    // This digit is written directly after any "1", so the digits run together in
                    // option order.
                    output.WriteStringUnchecked("2");
                }
            }
            {
                System.Xml.Xsl.Runtime.ElementContentIterator root = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level1 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level2 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level3 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level4 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level5 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator valueNode = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                bool found = false;

                root.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!found && root.MoveNext()) {
                    level1.Create(root.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                    while (!found && level1.MoveNext()) {
                        level2.Create(level1.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                        while (!found && level2.MoveNext()) {
                            level3.Create(level2.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(1));
                            while (!found && level3.MoveNext()) {
                                // Only this level4 step differs from the other two blocks.
                                level4.Create(level3.Current, runtime.GetAtomizedName(41), runtime.GetAtomizedName(1));
                                while (!found && level4.MoveNext()) {
                                    level5.Create(level4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    while (!found && level5.MoveNext()) {
                                        valueNode.Create(level5.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                        while (!found && valueNode.MoveNext()) {
                                            found = string.Equals(valueNode.Current.Value, "true");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (found) {
                    // If none of the three options is "true", the label is followed by a lone
                    // space and nothing else.
                    output.WriteStringUnchecked("3");
                }
            }
            // The content div is closed by name, and then the checked call closes box 6's outer
            // div.
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // Boxes 8 and 7 are written only after box 6 is fully closed, so their divs become
            // siblings of box 6 rather than children.
            WriteUrgencyAndReasonBoxes(runtime, contextNode);
        }
        
        /// <summary>
        /// Writes box 8 (urgency level) and then box 7 (reason for treatment), in that order. The
        /// body of box 7 comes from WriteTreatmentReason.
        /// </summary>
        private static void WriteUrgencyAndReasonBoxes(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode) {
            // This takes the same shared writer, continuing straight after box 6's closing tag.
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("class");
            // Box 8 is a left-floated box, like box 3.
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
            {
                // The urgency label comes from four codes checked in a fixed order: "at0.0.45",
                // "at0137", "at0.0.44", then "at0.0.62". Each later code is tested only when all
                // earlier ones are absent, so at most one label is written. Example: a document
                // holding both "at0137" and "at0.0.62" prints only "NUJNO".
                System.Xml.Xsl.Runtime.ElementContentIterator root = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level1 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level2 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level3 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level4 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator level5 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                // codeNode reads a child of the level5 element in namespace index 1. This differs
                // from the boolean searches above, whose final value step uses namespace index 6.
                System.Xml.Xsl.Runtime.ElementContentIterator codeNode = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                bool isRegular = false;

                root.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!isRegular && root.MoveNext()) {
                    level1.Create(root.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                    while (!isRegular && level1.MoveNext()) {
                        level2.Create(level1.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                        while (!isRegular && level2.MoveNext()) {
                            // The third step (index 42) is where this path branches away from the
                            // box 6 path after their shared first three steps.
                            level3.Create(level2.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                            while (!isRegular && level3.MoveNext()) {
                                level4.Create(level3.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!isRegular && level4.MoveNext()) {
                                    level5.Create(level4.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                    while (!isRegular && level5.MoveNext()) {
                                        codeNode.Create(level5.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                        while (!isRegular && codeNode.MoveNext()) {
                                            // This is an exact ordinal match against the code
                                            // element's text, so surrounding whitespace or a
                                            // different case makes it miss.
                                            isRegular = string.Equals(codeNode.Current.Value, "at0.0.45");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The first priority code wins immediately, and none of the fallback searches run.
                if (isRegular) {
                    output.WriteStringUnchecked("REDNO");
                } else {
                    // Each fallback walks the whole path again from contextNode. Create rebinds
                    // the reused iterators, so nothing carries over from the search that failed.
                    bool isUrgent = false;

                    root.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                    while (!isUrgent && root.MoveNext()) {
                        level1.Create(root.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                        while (!isUrgent && level1.MoveNext()) {
                            level2.Create(level1.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                            while (!isUrgent && level2.MoveNext()) {
                                level3.Create(level2.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                                while (!isUrgent && level3.MoveNext()) {
                                    level4.Create(level3.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    while (!isUrgent && level4.MoveNext()) {
                                        level5.Create(level4.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                        while (!isUrgent && level5.MoveNext()) {
                                            codeNode.Create(level5.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                            while (!isUrgent && codeNode.MoveNext()) {
                                                isUrgent = string.Equals(codeNode.Current.Value, "at0137");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // This is the second priority. It is reached only when "at0.0.45" was found
                    // nowhere.
                    if (isUrgent) {
                        output.WriteStringUnchecked("NUJNO");
                    } else {
                        bool isFast = false;

                        root.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                        while (!isFast && root.MoveNext()) {
                            level1.Create(root.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                            while (!isFast && level1.MoveNext()) {
                                level2.Create(level1.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                                while (!isFast && level2.MoveNext()) {
                                    level3.Create(level2.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                                    while (!isFast && level3.MoveNext()) {
                                        level4.Create(level3.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                        while (!isFast && level4.MoveNext()) {
                                            level5.Create(level4.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                            while (!isFast && level5.MoveNext()) {
                                                codeNode.Create(level5.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                while (!isFast && codeNode.MoveNext()) {
                                                    isFast = string.Equals(codeNode.Current.Value, "at0.0.44");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // This is the third priority, checked only after both earlier codes were
                        // missing.
                        if (isFast) {
                            output.WriteStringUnchecked("HITRO");
                        } else {
                            bool isVeryFast = false;

                            root.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                            while (!isVeryFast && root.MoveNext()) {
                                level1.Create(root.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                                while (!isVeryFast && level1.MoveNext()) {
                                    level2.Create(level1.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                                    while (!isVeryFast && level2.MoveNext()) {
                                        level3.Create(level2.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                                        while (!isVeryFast && level3.MoveNext()) {
                                            level4.Create(level3.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                            while (!isVeryFast && level4.MoveNext()) {
                                                level5.Create(level4.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                                while (!isVeryFast && level5.MoveNext()) {
                                                    codeNode.Create(level5.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                    while (!isVeryFast && codeNode.MoveNext()) {
                                                        isVeryFast = string.Equals(codeNode.Current.Value, "at0.0.62");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // This is the last priority. When none of the four codes matches, the
                            // content div ends with just the label and its space.
                            if (isVeryFast) {
                                output.WriteStringUnchecked("ZELO HITRO");
                            }
                        }
                    }
                }
            }
            // The content div is closed by name, and then the checked call closes box 8's outer
            // div.
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // Box 7's wrapper repeats the pattern of the others: it declares the four prefixes,
            // writes style and class, and then starts its content.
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
            // The title div is closed by name, and the content div is opened next, inside the
            // still-open outer box.
            output.WriteEndElementUnchecked("div");
            // This content div is opened with the checked call and is closed, together with the
            // outer box, by the two checked WriteEndElement calls after WriteTreatmentReason returns. WriteTreatmentReason must
            // leave the element nesting as it found it, or those calls will close the wrong
            // elements.
            output.WriteStartElementLocalName("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Razlog obrav.:");
            output.WriteEndElementUnchecked("b");
            // The space separates the bold label from the text WriteTreatmentReason writes next.
            output.WriteStringUnchecked(" ");
            // WriteTreatmentReason continues inside the box-content div, directly after the space,
            // and its output forms the reason value.
            WriteTreatmentReason(runtime, contextNode);
            // The first checked end closes the content div. The second closes box 7's outer div,
            // which is the last element opened by this chain of three methods.
            output.WriteEndElement();
            output.WriteEndElement();
        }
    }
}
