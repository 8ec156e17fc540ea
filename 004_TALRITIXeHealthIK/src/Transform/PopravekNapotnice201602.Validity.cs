/*
 * Renders three boxes of a referral page as HTML through the XSLT runtime's XmlQueryOutput: box 4
 * with the referral number, box 5 with the validity type and period, and box 6 with the
 * scope-of-authorisation flags. Every value is looked up by walking child elements from the
 * context node with nested ElementContentIterator loops, using atomized names fetched by index
 * from the runtime and a shared found flag that stops the walk. The only state the methods share
 * is runtime.Output, so elements must be opened and closed in strict nesting order across calls:
 * box 5's outer div is opened here, and its content div is opened and closed by the validity
 * methods. The remaining methods are one-line links in the template chain that pass the same
 * context node on unchanged.
 */
namespace TALRITIX.eHealth.IK.Transform {
    using System;
    using System.Xml.Xsl;
    using System.Xml.XPath;
    using System.Xml.Xsl.Runtime;
    
    
    internal static partial class PopravekNapotnice201602 {
        
        /// <summary>
        /// Writes boxes 4, 5 and 6 of the referral as three sibling "box right" divs: the referral
        /// number, the validity (delegated to WriteValidityBoxContent) and the scope of authorisation. Each box is
        /// closed before the next starts, so the order of the writes is the order of the boxes on
        /// the page.
        /// </summary>
        private static void WriteNumberValidityAndScopeBoxes(XmlQueryRuntime runtime, XPathNavigator context) {
            // Each step of a lookup path needs its own iterator because an inner iterator is
            // re-created for every node the outer one yields. The three lookups below use seven
            // levels each, hence 27 iterators, and none is reused between lookups.
            ElementContentIterator iter1 = default(ElementContentIterator);
            ElementContentIterator iter2 = default(ElementContentIterator);
            ElementContentIterator iter3 = default(ElementContentIterator);
            ElementContentIterator iter4 = default(ElementContentIterator);
            ElementContentIterator iter5 = default(ElementContentIterator);
            ElementContentIterator iter6 = default(ElementContentIterator);
            ElementContentIterator iter7 = default(ElementContentIterator);
            ElementContentIterator iter8 = default(ElementContentIterator);
            ElementContentIterator iter9 = default(ElementContentIterator);
            ElementContentIterator iter10 = default(ElementContentIterator);
            ElementContentIterator iter11 = default(ElementContentIterator);
            ElementContentIterator iter12 = default(ElementContentIterator);
            ElementContentIterator iter13 = default(ElementContentIterator);
            ElementContentIterator iter14 = default(ElementContentIterator);
            ElementContentIterator iter15 = default(ElementContentIterator);
            ElementContentIterator iter16 = default(ElementContentIterator);
            ElementContentIterator iter17 = default(ElementContentIterator);
            ElementContentIterator iter18 = default(ElementContentIterator);
            ElementContentIterator iter19 = default(ElementContentIterator);
            ElementContentIterator iter20 = default(ElementContentIterator);
            ElementContentIterator iter21 = default(ElementContentIterator);
            ElementContentIterator iter22 = default(ElementContentIterator);
            ElementContentIterator iter23 = default(ElementContentIterator);
            ElementContentIterator iter24 = default(ElementContentIterator);
            ElementContentIterator iter25 = default(ElementContentIterator);
            ElementContentIterator iter26 = default(ElementContentIterator);
            ElementContentIterator iter27 = default(ElementContentIterator);
            // Every write in this method and in the methods it calls goes to this one output, so
            // the order of the calls is the order of the HTML.
            XmlQueryOutput output = runtime.Output;
            // Box 4's outer div is opened by local name, and the four prefix declarations are
            // written on it. Each box div opened here repeats the same four declarations, and so
            // does the box-content div in WriteValidityBoxContent.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box right");
            output.WriteEndAttributeUnchecked();
            // Ends the attribute section of the open element. Every attribute write has to come
            // before this call, which is why the class attribute precedes it.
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
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Št. napotnice:");
            output.WriteEndElementUnchecked("b");
            // The value is looked up in full before anything is written, so the label above and
            // the text below stay adjacent. The lookup itself writes nothing.
            XmlQueryOutput outputVar = output;
            // The text starts empty, so when the path is missing an empty string is written and
            // only the label shows.
            string text = "";
            bool found = false;
            // The path is: children named 0 of the context, then names 2, 3, 56 and 5 (all in
            // namespace name 1), and finally children named 5 in namespace name 6. The !found
            // guard on every level ends all loops as soon as one value is taken, so the first
            // match in document order wins.
            iter1.Create(context, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!found && iter1.MoveNext()) {
                iter2.Create(iter1.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                while (!found && iter2.MoveNext()) {
                    iter3.Create(iter2.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(1));
                    while (!found && iter3.MoveNext()) {
                        iter4.Create(iter3.Current, runtime.GetAtomizedName(56), runtime.GetAtomizedName(1));
                        while (!found && iter4.MoveNext()) {
                            iter5.Create(iter4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                            while (!found && iter5.MoveNext()) {
                                iter6.Create(iter5.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                // This is an if rather than a while: only the first qualifying
                                // child of each level-5 node is considered, and taking it ends the
                                // whole search.
                                if (iter6.MoveNext()) {
                                    // Value is the element's string value, meaning the
                                    // concatenated text of all its descendants, not only its
                                    // direct text.
                                    text = iter6.Current.Value;
                                    found = true;
                                }
                            }
                        }
                    }
                }
            }
            // Written straight after the "Št. napotnice:" label with no separating space. An empty
            // string adds no visible text.
            outputVar.WriteStringUnchecked(text);
            // The line break is written as an element with no content, closed at once.
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Zdravnik:");
            output.WriteEndElementUnchecked("b");
            output.WriteEndElementUnchecked("div");
            // Closes box 4's outer div, pairing with the WriteStartElementLocalName call at the
            // top. The box-content div was already closed on the previous line.
            output.WriteEndElement();
            // Box 5 differs from box 4 in its style attribute (a 10px top margin), which is
            // written before the class attribute.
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
            // WriteValidityBoxContent writes box 5's "box-content" div itself and closes it. It must run after the
            // title div and before this box is closed.
            WriteValidityBoxContent(runtime, context);
            // Closes box 5's outer div. The box-content div inside it has already been closed by
            // WriteValidityBoxContent, so the nesting stays balanced.
            output.WriteEndElement();
            // Box 6 is opened the same way as box 5, with a top margin and the same namespace
            // declarations.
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
            // The flag must be reset, because the number lookup above leaves it true whenever a
            // number was found. Without the reset, every scope loop would be skipped and no flag
            // would ever print.
            found = false;
            // Scope flag 1 follows the path names 0, 8, 18, 57, 58, 5, then name 5 in namespace
            // name 6. Unlike the number lookup, the innermost level is a while: every leaf is
            // tested until one has the value "true".
            iter7.Create(context, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!found && iter7.MoveNext()) {
                iter8.Create(iter7.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (!found && iter8.MoveNext()) {
                    iter9.Create(iter8.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                    while (!found && iter9.MoveNext()) {
                        iter10.Create(iter9.Current, runtime.GetAtomizedName(57), runtime.GetAtomizedName(1));
                        while (!found && iter10.MoveNext()) {
                            iter11.Create(iter10.Current, runtime.GetAtomizedName(58), runtime.GetAtomizedName(1));
                            while (!found && iter11.MoveNext()) {
                                iter12.Create(iter11.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!found && iter12.MoveNext()) {
                                    iter13.Create(iter12.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                    while (!found && iter13.MoveNext()) {
                                        // string.Equals is an exact ordinal comparison, so "True",
                                        // "TRUE" or " true" do not count as set.
                                        if (string.Equals(iter13.Current.Value, "true")) {
                                            found = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // When any flag-1 leaf is "true", "1" is written on its own line. If no leaf matches,
            // or the path is absent, nothing is written.
            if (found) {
                output.WriteStringUnchecked("\n1\n     ");
            }
            // Flag 2 uses the same path as flag 1 except that name 59 replaces name 58 at the
            // fifth step. The three checks are independent, so any combination of flags can print.
            found = false;
            iter14.Create(context, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!found && iter14.MoveNext()) {
                iter15.Create(iter14.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (!found && iter15.MoveNext()) {
                    iter16.Create(iter15.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                    while (!found && iter16.MoveNext()) {
                        iter17.Create(iter16.Current, runtime.GetAtomizedName(57), runtime.GetAtomizedName(1));
                        while (!found && iter17.MoveNext()) {
                            iter18.Create(iter17.Current, runtime.GetAtomizedName(59), runtime.GetAtomizedName(1));
                            while (!found && iter18.MoveNext()) {
                                iter19.Create(iter18.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!found && iter19.MoveNext()) {
                                    iter20.Create(iter19.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                    while (!found && iter20.MoveNext()) {
                                        if (string.Equals(iter20.Current.Value, "true")) {
                                            found = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (found) {
                // Unlike the flag-1 text, this starts with no newline, so when flags 1 and 2 are
                // both set the output reads "\n1\n     2\n     ".
                output.WriteStringUnchecked("2\n     ");
            }
            // Flag 3 uses name 60 at the fifth step. Its reset is needed for the same reason as
            // before: a set flag 2 would otherwise suppress this check.
            found = false;
            iter21.Create(context, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!found && iter21.MoveNext()) {
                iter22.Create(iter21.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (!found && iter22.MoveNext()) {
                    iter23.Create(iter22.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                    while (!found && iter23.MoveNext()) {
                        iter24.Create(iter23.Current, runtime.GetAtomizedName(57), runtime.GetAtomizedName(1));
                        while (!found && iter24.MoveNext()) {
                            iter25.Create(iter24.Current, runtime.GetAtomizedName(60), runtime.GetAtomizedName(1));
                            while (!found && iter25.MoveNext()) {
                                iter26.Create(iter25.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!found && iter26.MoveNext()) {
                                    iter27.Create(iter26.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                    while (!found && iter27.MoveNext()) {
                                        if (string.Equals(iter27.Current.Value, "true")) {
                                            found = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // For example, with flags 1 and 3 set and flag 2 absent, the content after "Obseg
            // poobl.:" is "\n1\n     3\n     ".
            if (found) {
                output.WriteStringUnchecked("3\n     ");
            }
            // Closes box 6's box-content div, then box 6's outer div on the next line. This leaves
            // the output at the same depth as before the method was called.
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Writes the "box-content" part of box 5: the validity type, then the "Perioda:" label
        /// followed by WriteValidityPeriod's output. The type is chosen by a priority chain in which the first
        /// matching branch wins. When no branch matches, nothing follows "Veljavnost:".
        /// </summary>
        private static void WriteValidityBoxContent(XmlQueryRuntime runtime, XPathNavigator context) {
            // As in the box method, each of the seven to nine levels of the five lookups below has
            // its own iterator: 7 for the duration and 8 for each of the four code checks, making
            // 39 in total.
            ElementContentIterator iter1 = default(ElementContentIterator);
            ElementContentIterator iter2 = default(ElementContentIterator);
            ElementContentIterator iter3 = default(ElementContentIterator);
            ElementContentIterator iter4 = default(ElementContentIterator);
            ElementContentIterator iter5 = default(ElementContentIterator);
            ElementContentIterator iter6 = default(ElementContentIterator);
            ElementContentIterator iter7 = default(ElementContentIterator);
            ElementContentIterator iter8 = default(ElementContentIterator);
            ElementContentIterator iter9 = default(ElementContentIterator);
            ElementContentIterator iter10 = default(ElementContentIterator);
            ElementContentIterator iter11 = default(ElementContentIterator);
            ElementContentIterator iter12 = default(ElementContentIterator);
            ElementContentIterator iter13 = default(ElementContentIterator);
            ElementContentIterator iter14 = default(ElementContentIterator);
            ElementContentIterator iter15 = default(ElementContentIterator);
            ElementContentIterator iter16 = default(ElementContentIterator);
            ElementContentIterator iter17 = default(ElementContentIterator);
            ElementContentIterator iter18 = default(ElementContentIterator);
            ElementContentIterator iter19 = default(ElementContentIterator);
            ElementContentIterator iter20 = default(ElementContentIterator);
            ElementContentIterator iter21 = default(ElementContentIterator);
            ElementContentIterator iter22 = default(ElementContentIterator);
            ElementContentIterator iter23 = default(ElementContentIterator);
            ElementContentIterator iter24 = default(ElementContentIterator);
            ElementContentIterator iter25 = default(ElementContentIterator);
            ElementContentIterator iter26 = default(ElementContentIterator);
            ElementContentIterator iter27 = default(ElementContentIterator);
            ElementContentIterator iter28 = default(ElementContentIterator);
            ElementContentIterator iter29 = default(ElementContentIterator);
            ElementContentIterator iter30 = default(ElementContentIterator);
            ElementContentIterator iter31 = default(ElementContentIterator);
            ElementContentIterator iter32 = default(ElementContentIterator);
            ElementContentIterator iter33 = default(ElementContentIterator);
            ElementContentIterator iter34 = default(ElementContentIterator);
            ElementContentIterator iter35 = default(ElementContentIterator);
            ElementContentIterator iter36 = default(ElementContentIterator);
            ElementContentIterator iter37 = default(ElementContentIterator);
            ElementContentIterator iter38 = default(ElementContentIterator);
            ElementContentIterator iter39 = default(ElementContentIterator);
            XmlQueryOutput output = runtime.Output;
            // This div is the box-content of box 5. It is opened with the same four namespace
            // declarations as the box divs, and it stays open until the end of this method.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclaration("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclaration("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclaration("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclaration("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Veljavnost:");
            output.WriteEndElementUnchecked("b");
            // The text stays empty when the duration path is missing. The Translate check below
            // then gives "", which sends control straight to the else chain.
            string text = "";
            bool found = false;
            // The duration path is: names 0, 8, 18, 61, 62, 5 and then 5 again, all in namespace
            // name 1. Only the first leaf found in document order is kept.
            iter1.Create(context, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!found && iter1.MoveNext()) {
                iter2.Create(iter1.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (!found && iter2.MoveNext()) {
                    iter3.Create(iter2.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                    while (!found && iter3.MoveNext()) {
                        iter4.Create(iter3.Current, runtime.GetAtomizedName(61), runtime.GetAtomizedName(1));
                        while (!found && iter4.MoveNext()) {
                            iter5.Create(iter4.Current, runtime.GetAtomizedName(62), runtime.GetAtomizedName(1));
                            while (!found && iter5.MoveNext()) {
                                iter6.Create(iter5.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!found && iter6.MoveNext()) {
                                    iter7.Create(iter6.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    // Only the first child of each level-6 node is read. Taking it
                                    // sets found, which ends every enclosing loop.
                                    if (iter7.MoveNext()) {
                                        text = iter7.Current.Value;
                                        found = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Resets the flag after the duration lookup, so that the code checks below start from
            // false rather than from the duration search's result.
            found = false;
            // Translate with an empty replacement deletes every P and M. For example, "P99M"
            // becomes "99" and enters the TRAJNA check, while "P6M" becomes "6" and skips to the
            // else chain. The comparison is exact, so "099" or " 99" would not match.
            if (string.Equals(XsltFunctions.Translate(text, "PM", ""), "99")) {
                iter8.Create(context, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!found && iter8.MoveNext()) {
                    iter9.Create(iter8.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                    while (!found && iter9.MoveNext()) {
                        iter10.Create(iter9.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                        while (!found && iter10.MoveNext()) {
                            iter11.Create(iter10.Current, runtime.GetAtomizedName(61), runtime.GetAtomizedName(1));
                            while (!found && iter11.MoveNext()) {
                                iter12.Create(iter11.Current, runtime.GetAtomizedName(63), runtime.GetAtomizedName(1));
                                while (!found && iter12.MoveNext()) {
                                    iter13.Create(iter12.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    while (!found && iter13.MoveNext()) {
                                        iter14.Create(iter13.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                        while (!found && iter14.MoveNext()) {
                                            iter15.Create(iter14.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                            while (!found && iter15.MoveNext()) {
                                                if (string.Equals(iter15.Current.Value, "at0.0.0.66")) {
                                                    found = true;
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
            if (found) {
                output.WriteStringUnchecked("\nTRAJNA\n     ");
            }
            else {
                iter16.Create(context, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!found && iter16.MoveNext()) {
                    iter17.Create(iter16.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                    while (!found && iter17.MoveNext()) {
                        iter18.Create(iter17.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                        while (!found && iter18.MoveNext()) {
                            iter19.Create(iter18.Current, runtime.GetAtomizedName(61), runtime.GetAtomizedName(1));
                            while (!found && iter19.MoveNext()) {
                                iter20.Create(iter19.Current, runtime.GetAtomizedName(63), runtime.GetAtomizedName(1));
                                while (!found && iter20.MoveNext()) {
                                    iter21.Create(iter20.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    while (!found && iter21.MoveNext()) {
                                        iter22.Create(iter21.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                        while (!found && iter22.MoveNext()) {
                                            iter23.Create(iter22.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                            while (!found && iter23.MoveNext()) {
                                                if (string.Equals(iter23.Current.Value, "at0.0.0.65")) {
                                                    found = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (found) {
                    output.WriteStringUnchecked("\nENKRATNA\n\t\t\t ");
                }
                else {
                    iter24.Create(context, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                    while (!found && iter24.MoveNext()) {
                        iter25.Create(iter24.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                        while (!found && iter25.MoveNext()) {
                            iter26.Create(iter25.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                            while (!found && iter26.MoveNext()) {
                                iter27.Create(iter26.Current, runtime.GetAtomizedName(61), runtime.GetAtomizedName(1));
                                while (!found && iter27.MoveNext()) {
                                    iter28.Create(iter27.Current, runtime.GetAtomizedName(63), runtime.GetAtomizedName(1));
                                    while (!found && iter28.MoveNext()) {
                                        iter29.Create(iter28.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                        while (!found && iter29.MoveNext()) {
                                            iter30.Create(iter29.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                            while (!found && iter30.MoveNext()) {
                                                iter31.Create(iter30.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                while (!found && iter31.MoveNext()) {
                                                    if (string.Equals(iter31.Current.Value, "at0.0.0.66")) {
                                                        found = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (found) {
                        output.WriteStringUnchecked("\nS TRAJANJEM\n\t\t\t ");
                    }
                    else {
                        iter32.Create(context, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                        while (!found && iter32.MoveNext()) {
                            iter33.Create(iter32.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                            while (!found && iter33.MoveNext()) {
                                iter34.Create(iter33.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                                while (!found && iter34.MoveNext()) {
                                    iter35.Create(iter34.Current, runtime.GetAtomizedName(61), runtime.GetAtomizedName(1));
                                    while (!found && iter35.MoveNext()) {
                                        iter36.Create(iter35.Current, runtime.GetAtomizedName(63), runtime.GetAtomizedName(1));
                                        while (!found && iter36.MoveNext()) {
                                            iter37.Create(iter36.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                            while (!found && iter37.MoveNext()) {
                                                iter38.Create(iter37.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                                while (!found && iter38.MoveNext()) {
                                                    iter39.Create(iter38.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                    while (!found && iter39.MoveNext()) {
                                                        if (string.Equals(iter39.Current.Value, "at0.0.0.67")) {
                                                            found = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // When none of the codes matches, nothing is written between the
                        // "Veljavnost:" label and the line break.
                        if (found) {
                            output.WriteStringUnchecked("\nTRAJNA\n\t\t\t ");
                        }
                    }
                }
            }
            // The line break and the "Perioda: " label are written on every path through the
            // method, including when no validity type was printed.
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Perioda: ");
            output.WriteEndElementUnchecked("b");
            // WriteValidityPeriod writes into the still-open "box-content" div, so its output appears right after
            // the "Perioda:" label.
            WriteValidityPeriod(runtime, context);
            // Closes the "box-content" div opened at the top of this method. The enclosing box 5
            // div is closed by WriteNumberValidityAndScopeBoxes.
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Writes the period after WriteValidityBoxContent's "Perioda: " label, inside box 5's box-content div, which
        /// WriteValidityBoxContent closes after this returns. WriteCodeValue writes the duration (P and M removed) only
        /// for a validity coded at0.0.0.66 whose duration is not "99"; otherwise nothing follows
        /// the label.
        /// </summary>
        private static void WriteValidityPeriod(XmlQueryRuntime runtime, XPathNavigator context) {
            // Called with the same context node as its caller. Whatever WriteCodeValue writes
            // lands directly after the "Perioda: " label.
            WriteCodeValue(runtime, context);
        }
        
        /// <summary>
        /// Writes the rest of box 3 after WriteInsuredPersonBox's street line: the house number, then the post code,
        /// place, telephone and e-mail lines (WriteAddressAndContacts). It runs inside box 3's
        /// box-content div; WriteInsuredPersonBox closes that div and the box after this returns.
        /// </summary>
        private static void WriteHouseNumberAndContacts(XmlQueryRuntime runtime, XPathNavigator context) {
            // Passes the context on unchanged. The output continues in box 3's open box-content
            // div, so WriteAddressAndContacts must leave the element depth as it found it.
            WriteAddressAndContacts(runtime, context);
        }
        
        /// <summary>
        /// Writes what follows box 1 in the first row. WriteProviderSection has closed box 1 before the call and
        /// closes the row div after it, so nothing is left open here, and nothing in this class
        /// names what goes beside box 1; this writes nothing.
        /// </summary>
        private static void WriteAfterProviderBox(XmlQueryRuntime runtime, XPathNavigator context) {
        }
        
        /// <summary>
        /// The document template that Root calls with the input's root node. It hands that node
        /// unchanged to WriteHtmlDocument, which writes the whole html element; the lookups in the chain start
        /// at the root with the document element (name 0) as their first step.
        /// </summary>
        private static void WriteDocument(XmlQueryRuntime runtime, XPathNavigator context) {
            // The root node is passed on as is. Every path lookup further down the chain starts
            // from this node, and its first step selects the children named 0.
            WriteHtmlDocument(runtime, context);
        }
    }
}
