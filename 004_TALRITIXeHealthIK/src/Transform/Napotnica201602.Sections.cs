/*
 * Writes bordered HTML boxes for several numbered sections into the runtime's XmlQueryOutput,
 * filling each box from the input XML. renderPotekZdravljenja writes four full-width boxes and
 * then calls renderAlergije for a fifth, so those five boxes come out in a fixed order.
 * renderUtemeljitev201602 separately writes a narrow left box holding one chosen label and a right
 * box whose body comes from WriteReferralReason. Every lookup walks child elements one level at a
 * time with ElementContentIterator, matching atomized names taken from the runtime by index, and
 * stops at the first hit. All methods write into the shared runtime.Output, so each must close
 * every element it opens, innermost first, before the next writer continues.
 */
namespace TALRITIX.eHealth.IK.Transform
{
    using System;
    using System.Xml;
    using System.Xml.Xsl;
    using System.Xml.Xsl.Runtime;
    using System.Numerics;
    
    internal static partial class Napotnica201602 {
        
        /// <summary>
        /// Emits four consecutive boxes, each built the same way: an outer 840px div, a 838px
        /// "box-white" div, a title div and a "box-content" div holding one looked-up string. It
        /// then hands over to renderAlergije, with output still positioned after the fourth outer
        /// div.
        /// </summary>
        private static void renderPotekZdravljenja(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input) {
            // Every write goes to this shared writer, so the order of calls below is the order of
            // the HTML produced.
            XmlQueryOutput output = runtime.Output;
            // Each section needs six iterators, one per nesting level, because every level keeps
            // its own cursor while the inner ones are re-created. iter_35 to iter_40 serve the
            // first section, iter_41 to iter_46 the second, iter_47 to iter_52 the third and
            // iter_53 to iter_58 the fourth. ElementContentIterator is a struct, so default gives
            // an unstarted value that Create sets up.
            ElementContentIterator iter_35 = default(ElementContentIterator);
            ElementContentIterator iter_36 = default(ElementContentIterator);
            ElementContentIterator iter_37 = default(ElementContentIterator);
            ElementContentIterator iter_38 = default(ElementContentIterator);
            ElementContentIterator iter_39 = default(ElementContentIterator);
            ElementContentIterator iter_40 = default(ElementContentIterator);
            ElementContentIterator iter_41 = default(ElementContentIterator);
            ElementContentIterator iter_42 = default(ElementContentIterator);
            ElementContentIterator iter_43 = default(ElementContentIterator);
            ElementContentIterator iter_44 = default(ElementContentIterator);
            ElementContentIterator iter_45 = default(ElementContentIterator);
            ElementContentIterator iter_46 = default(ElementContentIterator);
            ElementContentIterator iter_47 = default(ElementContentIterator);
            ElementContentIterator iter_48 = default(ElementContentIterator);
            ElementContentIterator iter_49 = default(ElementContentIterator);
            ElementContentIterator iter_50 = default(ElementContentIterator);
            ElementContentIterator iter_51 = default(ElementContentIterator);
            ElementContentIterator iter_52 = default(ElementContentIterator);
            ElementContentIterator iter_53 = default(ElementContentIterator);
            ElementContentIterator iter_54 = default(ElementContentIterator);
            ElementContentIterator iter_55 = default(ElementContentIterator);
            ElementContentIterator iter_56 = default(ElementContentIterator);
            ElementContentIterator iter_57 = default(ElementContentIterator);
            ElementContentIterator iter_58 = default(ElementContentIterator);
            // The outer div is opened with the checked WriteStartElementLocalName and closed by
            // the checked WriteEndElement after the content. The nested divs use the Unchecked
            // calls with explicit names.
            output.WriteStartElementLocalName("div");
            // The four namespace declarations are repeated on the outer div of every box, so each
            // box carries the same prefixes wherever it lands in the output.
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            // Attributes must be written before StartElementContentUnchecked. After that call,
            // only content can be added to this element.
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:840px; margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // The 838px inner box sits inside the 840px outer one. It is closed second-to-last, by
            // the second WriteEndElementUnchecked("div") after the text.
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:838px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-white");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // The title div is opened, filled and closed before the content div, so the two are
            // siblings inside the inner box.
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("6. Potek dosedanjega zdravljenja");
            output.WriteEndElementUnchecked("div");
            // The content div stays open while the lookup runs, because the found text is written
            // into it.
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // null marks "not found yet". Every loop condition below tests it, so the first
            // assignment stops all six levels at once.
            string treatmentHistory = null;
            // The lookup descends child elements by name indices 0, 20, 21, 22, 31 and then 5, all
            // matched with namespace index 1. Only the fifth step differs between sections: 31
            // here, then 32, 33 and 34, and 35 in renderAlergije.
            iter_35.Create(input, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            // The null test in each while header ends every enclosing loop as soon as a value is
            // found. The result is therefore the first match in document order.
            while (treatmentHistory == null && iter_35.MoveNext()) {
                iter_36.Create(iter_35.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                while (treatmentHistory == null && iter_36.MoveNext()) {
                    iter_37.Create(iter_36.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(1));
                    while (treatmentHistory == null && iter_37.MoveNext()) {
                        iter_38.Create(iter_37.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                        while (treatmentHistory == null && iter_38.MoveNext()) {
                            // Index 31 is the step that picks this section's element. Every other
                            // step in the chain is shared with the other sections.
                            iter_39.Create(iter_38.Current, runtime.GetAtomizedName(31), runtime.GetAtomizedName(1));
                            while (treatmentHistory == null && iter_39.MoveNext()) {
                                // The last step uses if rather than while, so only the first
                                // name-5 child of each candidate is read. If a candidate has no
                                // such child, the search moves on to the next candidate.
                                iter_40.Create(iter_39.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                if (iter_40.MoveNext()) {
                                    // Value is the element's string value. If the element has no
                                    // text, the value is an empty string, which is still non-null,
                                    // so the search stops there with an empty result.
                                    treatmentHistory = iter_40.Current.Value;
                                }
                            }
                        }
                    }
                }
            }
            // When nothing matched, an empty string is written. The box and its title are still
            // emitted, just with an empty body.
            output.WriteStringUnchecked(treatmentHistory ?? "");
            // Closes box-content, then the next line closes the inner box, and WriteEndElement
            // closes the outer div. Changing this order would misplace the next box.
            output.WriteEndElementUnchecked("div");
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // The second box repeats the first one's markup exactly, apart from its title text and
            // the fifth lookup step (index 32).
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:840px; margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:838px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-white");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("7. Cepljenja");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // Fresh null marker for this section. A value found by the previous section does not
            // carry over.
            string vaccinations = null;
            iter_41.Create(input, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (vaccinations == null && iter_41.MoveNext()) {
                iter_42.Create(iter_41.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                while (vaccinations == null && iter_42.MoveNext()) {
                    iter_43.Create(iter_42.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(1));
                    while (vaccinations == null && iter_43.MoveNext()) {
                        iter_44.Create(iter_43.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                        while (vaccinations == null && iter_44.MoveNext()) {
                            // Index 32 selects this section's element. The rest of the path
                            // matches the first section's.
                            iter_45.Create(iter_44.Current, runtime.GetAtomizedName(32), runtime.GetAtomizedName(1));
                            while (vaccinations == null && iter_45.MoveNext()) {
                                iter_46.Create(iter_45.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                if (iter_46.MoveNext()) {
                                    vaccinations = iter_46.Current.Value;
                                }
                            }
                        }
                    }
                }
            }
            // An empty string is written when nothing matched, so the box still appears with an
            // empty body.
            output.WriteStringUnchecked(vaccinations ?? "");
            output.WriteEndElementUnchecked("div");
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // The third box again repeats the same markup, with its own title and fifth step
            // (index 33).
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:840px; margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:838px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-white");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("8. Družinska anamneza");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // Starts null so the loop conditions below can stop at the first value found.
            string familyHistory = null;
            iter_47.Create(input, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (familyHistory == null && iter_47.MoveNext()) {
                iter_48.Create(iter_47.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                while (familyHistory == null && iter_48.MoveNext()) {
                    iter_49.Create(iter_48.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(1));
                    while (familyHistory == null && iter_49.MoveNext()) {
                        iter_50.Create(iter_49.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                        while (familyHistory == null && iter_50.MoveNext()) {
                            // Index 33 distinguishes this lookup from the other sections. Levels
                            // 0, 20, 21 and 22 are shared.
                            iter_51.Create(iter_50.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(1));
                            while (familyHistory == null && iter_51.MoveNext()) {
                                iter_52.Create(iter_51.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                if (iter_52.MoveNext()) {
                                    familyHistory = iter_52.Current.Value;
                                }
                            }
                        }
                    }
                }
            }
            // Writes the found text, or an empty string when no element matched.
            output.WriteStringUnchecked(familyHistory ?? "");
            output.WriteEndElementUnchecked("div");
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // The fourth box follows the same pattern, with index 34 at the fifth step.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:840px; margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:838px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-white");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("9. Zdravila");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // null until found. Every loop below checks it.
            string medications = null;
            iter_53.Create(input, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (medications == null && iter_53.MoveNext()) {
                iter_54.Create(iter_53.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                while (medications == null && iter_54.MoveNext()) {
                    iter_55.Create(iter_54.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(1));
                    while (medications == null && iter_55.MoveNext()) {
                        iter_56.Create(iter_55.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                        while (medications == null && iter_56.MoveNext()) {
                            // Index 34 selects this section's element.
                            iter_57.Create(iter_56.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(1));
                            while (medications == null && iter_57.MoveNext()) {
                                iter_58.Create(iter_57.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                if (iter_58.MoveNext()) {
                                    medications = iter_58.Current.Value;
                                }
                            }
                        }
                    }
                }
            }
            // Missing data yields an empty body, not a missing box.
            output.WriteStringUnchecked(medications ?? "");
            output.WriteEndElementUnchecked("div");
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // Called only after the fourth box's outer div is closed, so the allergy box becomes a
            // sibling that directly follows it rather than a child.
            renderAlergije(runtime, input);
        }
        
        /// <summary>
        /// Writes one more box with the same structure as those in renderPotekZdravljenja, using
        /// its own six iterators. It is called from the end of renderPotekZdravljenja and closes
        /// every element it opens, leaving output at the same depth it found it.
        /// </summary>
        private static void renderAlergije(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input) {
            XmlQueryOutput output = runtime.Output;
            // Six iterators, one per level of the lookup path. They are local to this method, so
            // they do not clash with the caller's.
            ElementContentIterator iter_28 = default(ElementContentIterator);
            ElementContentIterator iter_29 = default(ElementContentIterator);
            ElementContentIterator iter_30 = default(ElementContentIterator);
            ElementContentIterator iter_31 = default(ElementContentIterator);
            ElementContentIterator iter_32 = default(ElementContentIterator);
            ElementContentIterator iter_33 = default(ElementContentIterator);
            // The outer div has the same width, margin and namespace declarations as the preceding
            // boxes, so the boxes line up.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:840px; margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:838px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-white");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("10. Alergije");
            output.WriteEndElementUnchecked("div");
            // The content div stays open until the lookup has written its text.
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // null means not found. Once set, the remaining loops exit immediately.
            string allergies = null;
            // The path is the same as in the other sections except for index 35 at the fifth step.
            // The last step takes the first name-5 child of each candidate.
            iter_28.Create(input, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (allergies == null && iter_28.MoveNext()) {
                iter_29.Create(iter_28.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                while (allergies == null && iter_29.MoveNext()) {
                    iter_30.Create(iter_29.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(1));
                    while (allergies == null && iter_30.MoveNext()) {
                        iter_31.Create(iter_30.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                        while (allergies == null && iter_31.MoveNext()) {
                            iter_32.Create(iter_31.Current, runtime.GetAtomizedName(35), runtime.GetAtomizedName(1));
                            while (allergies == null && iter_32.MoveNext()) {
                                iter_33.Create(iter_32.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                if (iter_33.MoveNext()) {
                                    // The first candidate that has a name-5 child supplies the
                                    // value, even if that value is an empty string.
                                    allergies = iter_33.Current.Value;
                                }
                            }
                        }
                    }
                }
            }
            // An empty body is written when no element matched.
            output.WriteStringUnchecked(allergies ?? "");
            // Closes box-content, then the inner box. WriteEndElement then closes the outer div
            // opened with the checked call.
            output.WriteEndElementUnchecked("div");
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Writes two boxes side by side. The left one shows at most one of four fixed labels,
        /// chosen by testing four flags in a set order. The right one shows a bold label followed
        /// by whatever WriteReferralReason writes. The 28 iterators give each of the four flag
        /// checks its own seven-level chain.
        /// </summary>
        private static void renderUtemeljitev201602(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input) {
            XmlQueryOutput output = runtime.Output;
            // iter_0 to iter_6 serve the first flag check, iter_7 to iter_13 the second, iter_14
            // to iter_20 the third and iter_21 to iter_27 the fourth. A later set is only used
            // when every earlier check came out false.
            ElementContentIterator iter_0 = default(ElementContentIterator);
            ElementContentIterator iter_1 = default(ElementContentIterator);
            ElementContentIterator iter_2 = default(ElementContentIterator);
            ElementContentIterator iter_3 = default(ElementContentIterator);
            ElementContentIterator iter_4 = default(ElementContentIterator);
            ElementContentIterator iter_5 = default(ElementContentIterator);
            ElementContentIterator iter_6 = default(ElementContentIterator);
            ElementContentIterator iter_7 = default(ElementContentIterator);
            ElementContentIterator iter_8 = default(ElementContentIterator);
            ElementContentIterator iter_9 = default(ElementContentIterator);
            ElementContentIterator iter_10 = default(ElementContentIterator);
            ElementContentIterator iter_11 = default(ElementContentIterator);
            ElementContentIterator iter_12 = default(ElementContentIterator);
            ElementContentIterator iter_13 = default(ElementContentIterator);
            ElementContentIterator iter_14 = default(ElementContentIterator);
            ElementContentIterator iter_15 = default(ElementContentIterator);
            ElementContentIterator iter_16 = default(ElementContentIterator);
            ElementContentIterator iter_17 = default(ElementContentIterator);
            ElementContentIterator iter_18 = default(ElementContentIterator);
            ElementContentIterator iter_19 = default(ElementContentIterator);
            ElementContentIterator iter_20 = default(ElementContentIterator);
            ElementContentIterator iter_21 = default(ElementContentIterator);
            ElementContentIterator iter_22 = default(ElementContentIterator);
            ElementContentIterator iter_23 = default(ElementContentIterator);
            ElementContentIterator iter_24 = default(ElementContentIterator);
            ElementContentIterator iter_25 = default(ElementContentIterator);
            ElementContentIterator iter_26 = default(ElementContentIterator);
            ElementContentIterator iter_27 = default(ElementContentIterator);
            // The left box is narrower (203px, with a 9px left margin) and has no inner
            // "box-white" wrapper. That is why only two elements are closed after its content.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:203px;margin-left:9px;");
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
            output.WriteStringUnchecked("9 - PREDNOSTNI KRITERIJ");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // The bold label is written first, so any chosen label text follows it inside the same
            // content div.
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Pred. krit.:");
            output.WriteEndElementUnchecked("b");
            // Set to true only when a matching node's value is exactly "true".
            bool isPregnancy = false;
            // The path is name indices 0, 8, 18, 36, 37 and 5 with namespace index 1, then a final
            // name-5 step with namespace index 6. Only the fifth step (37, 38, 39 or 40) differs
            // between the four checks.
            iter_0.Create(input, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!isPregnancy && iter_0.MoveNext()) {
                iter_1.Create(iter_0.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (!isPregnancy && iter_1.MoveNext()) {
                    iter_2.Create(iter_1.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                    while (!isPregnancy && iter_2.MoveNext()) {
                        iter_3.Create(iter_2.Current, runtime.GetAtomizedName(36), runtime.GetAtomizedName(1));
                        while (!isPregnancy && iter_3.MoveNext()) {
                            iter_4.Create(iter_3.Current, runtime.GetAtomizedName(37), runtime.GetAtomizedName(1));
                            while (!isPregnancy && iter_4.MoveNext()) {
                                iter_5.Create(iter_4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!isPregnancy && iter_5.MoveNext()) {
                                    // This last step uses namespace index 6 rather than 1. A
                                    // name-5 child matched under namespace index 1 is therefore
                                    // not enough on its own.
                                    iter_6.Create(iter_5.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                    while (!isPregnancy && iter_6.MoveNext()) {
                                        // string.Equals is ordinal and case-sensitive, so "True",
                                        // "1" or " true" leave the flag false. Unlike the text
                                        // lookups, a non-matching value does not end the search:
                                        // the loops keep going, so any "true" anywhere along this
                                        // path sets the flag.
                                        isPregnancy = string.Equals(iter_6.Current.Value, "true");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The checks form a priority chain. Once one flag is true, its label is written and
            // none of the later checks run.
            if (isPregnancy) {
                output.WriteStringUnchecked("\nNOSEČNOST\n     ");
            }
            else {
                // Reached only when no "true" was found for index 37. For example, if both the 38
                // and 40 paths hold "true", only the second label is written and the 40 path is
                // never read.
                bool isBreastfeeding = false;
                iter_7.Create(input, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!isBreastfeeding && iter_7.MoveNext()) {
                    iter_8.Create(iter_7.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                    while (!isBreastfeeding && iter_8.MoveNext()) {
                        iter_9.Create(iter_8.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                        while (!isBreastfeeding && iter_9.MoveNext()) {
                            iter_10.Create(iter_9.Current, runtime.GetAtomizedName(36), runtime.GetAtomizedName(1));
                            while (!isBreastfeeding && iter_10.MoveNext()) {
                                // Index 38 is the only step that differs from the first check's
                                // path.
                                iter_11.Create(iter_10.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(1));
                                while (!isBreastfeeding && iter_11.MoveNext()) {
                                    iter_12.Create(iter_11.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    while (!isBreastfeeding && iter_12.MoveNext()) {
                                        iter_13.Create(iter_12.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                        while (!isBreastfeeding && iter_13.MoveNext()) {
                                            isBreastfeeding = string.Equals(iter_13.Current.Value, "true");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (isBreastfeeding) {
                    // The written strings include surrounding line breaks and spaces, so the label
                    // sits as its own text line after the bold label. This one also has a space
                    // before its closing newline.
                    output.WriteStringUnchecked("\nDOJENJE \n     ");
                }
                else {
                    // Evaluated only when both earlier flags are false.
                    bool isPrevention = false;
                    iter_14.Create(input, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                    while (!isPrevention && iter_14.MoveNext()) {
                        iter_15.Create(iter_14.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                        while (!isPrevention && iter_15.MoveNext()) {
                            iter_16.Create(iter_15.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                            while (!isPrevention && iter_16.MoveNext()) {
                                iter_17.Create(iter_16.Current, runtime.GetAtomizedName(36), runtime.GetAtomizedName(1));
                                while (!isPrevention && iter_17.MoveNext()) {
                                    // Index 39 selects this check's element. Levels 0, 8, 18 and
                                    // 36 are the same as before.
                                    iter_18.Create(iter_17.Current, runtime.GetAtomizedName(39), runtime.GetAtomizedName(1));
                                    while (!isPrevention && iter_18.MoveNext()) {
                                        iter_19.Create(iter_18.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                        while (!isPrevention && iter_19.MoveNext()) {
                                            iter_20.Create(iter_19.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                            while (!isPrevention && iter_20.MoveNext()) {
                                                isPrevention = string.Equals(iter_20.Current.Value, "true");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (isPrevention) {
                        output.WriteStringUnchecked("\n PREVENTIVA\n     ");
                    }
                    else {
                        // This is the last check. If it is also false, nothing follows the bold
                        // label.
                        bool isIncapacity = false;
                        iter_21.Create(input, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                        while (!isIncapacity && iter_21.MoveNext()) {
                            iter_22.Create(iter_21.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                            while (!isIncapacity && iter_22.MoveNext()) {
                                iter_23.Create(iter_22.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                                while (!isIncapacity && iter_23.MoveNext()) {
                                    iter_24.Create(iter_23.Current, runtime.GetAtomizedName(36), runtime.GetAtomizedName(1));
                                    while (!isIncapacity && iter_24.MoveNext()) {
                                        // Index 40 is the only step that differs from the previous
                                        // checks.
                                        iter_25.Create(iter_24.Current, runtime.GetAtomizedName(40), runtime.GetAtomizedName(1));
                                        while (!isIncapacity && iter_25.MoveNext()) {
                                            iter_26.Create(iter_25.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                            while (!isIncapacity && iter_26.MoveNext()) {
                                                iter_27.Create(iter_26.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                                while (!isIncapacity && iter_27.MoveNext()) {
                                                    isIncapacity = string.Equals(iter_27.Current.Value, "true");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // No else branch: when all four flags are false, the content div holds
                        // just the label "Pred. krit.:".
                        if (isIncapacity) {
                            output.WriteStringUnchecked("\n NEZMOŽNOST\n     ");
                        }
                    }
                }
            }
            // Closes box-content, then WriteEndElement closes the left box. There is no inner
            // wrapper to close here, unlike the full-width boxes.
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // The right box has only a class, with no style attribute. It carries the same four
            // namespace declarations as every other outer div.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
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
            // Unlike the other content divs, this one is opened with the checked
            // WriteStartElementLocalName. It is closed by the first checked WriteEndElement after
            // the call below, not by WriteEndElementUnchecked("div").
            output.WriteStartElementLocalName("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // The bold label comes before the delegated content, so anything WriteReferralReason
            // writes appears after it.
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Razlog obrav.:");
            output.WriteEndElementUnchecked("b");
            // Whatever WriteReferralReason writes lands inside box-content after the bold label. The two
            // WriteEndElement calls that follow close box-content and then "box right", so any
            // element WriteReferralReason opens must also be closed by WriteReferralReason.
            WriteReferralReason(runtime, input);
            output.WriteEndElement();
            output.WriteEndElement();
        }
    }
}
