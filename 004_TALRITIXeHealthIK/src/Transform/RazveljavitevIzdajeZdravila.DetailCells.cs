/*
 * Renders parts of a detail table from an XML document read through XPathNavigator, writing to the
 * writer held by the XmlQueryRuntime. Each method walks fixed chains of child elements with
 * ElementContentIterator and picks elements by an identifier attribute. It then maps a coded
 * attribute value to a display label, or falls back to the raw code or an empty string.
 * WriteReferredCopaymentMethod writes bare text into whatever element its caller has open.
 * WriteInteractionsCheckedCell and WriteTreatmentReasonCell each open a td, fill it and close it,
 * and the latter calls WriteReferredTreatmentReason before closing. The methods read no fields:
 * runtime.Output and the input navigator are all they share.
 */
namespace TALRITIX.eHealth.IK.Transform {
    using System;
    using System.Xml.Xsl;
    using System.Xml.XPath;
    using System.Xml.Xsl.Runtime;
    
    
    internal static partial class RazveljavitevIzdajeZdravila {
        
        /// <summary>
        /// Writes the copayment label as text with no element of its own, so the caller must
        /// already have an element open. It first checks a gate on the ".37" element, then runs up
        /// to five searches over the ".28" elements, in a fixed code order, until one yields a
        /// label.
        /// </summary>
        private static void WriteReferredCopaymentMethod(XmlQueryRuntime runtime, XPathNavigator input) {
            // Each search pass below has its own iterators and navigators, and all of them start
            // at their default values. A navigator that a pass never reaches stays null, which the
            // final fallback at the end depends on.
            ElementContentIterator _iter_0 = default(ElementContentIterator);
            ElementContentIterator _iter_1 = default(ElementContentIterator);
            XPathNavigator _value_0 = default(XPathNavigator);
            XPathNavigator _value_1 = default(XPathNavigator);
            ElementContentIterator _iter_2 = default(ElementContentIterator);
            ElementContentIterator _iter_3 = default(ElementContentIterator);
            ElementContentIterator _iter_4 = default(ElementContentIterator);
            ElementContentIterator _iter_5 = default(ElementContentIterator);
            XPathNavigator _value_2 = default(XPathNavigator);
            XPathNavigator _value_3 = default(XPathNavigator);
            XPathNavigator _value_4 = default(XPathNavigator);
            ElementContentIterator _iter_6 = default(ElementContentIterator);
            ElementContentIterator _iter_7 = default(ElementContentIterator);
            ElementContentIterator _iter_8 = default(ElementContentIterator);
            ElementContentIterator _iter_9 = default(ElementContentIterator);
            XPathNavigator _value_5 = default(XPathNavigator);
            XPathNavigator _value_6 = default(XPathNavigator);
            XPathNavigator _value_7 = default(XPathNavigator);
            ElementContentIterator _iter_10 = default(ElementContentIterator);
            ElementContentIterator _iter_11 = default(ElementContentIterator);
            ElementContentIterator _iter_12 = default(ElementContentIterator);
            ElementContentIterator _iter_13 = default(ElementContentIterator);
            XPathNavigator _value_8 = default(XPathNavigator);
            XPathNavigator _value_9 = default(XPathNavigator);
            XPathNavigator _value_10 = default(XPathNavigator);
            ElementContentIterator _iter_14 = default(ElementContentIterator);
            ElementContentIterator _iter_15 = default(ElementContentIterator);
            ElementContentIterator _iter_16 = default(ElementContentIterator);
            ElementContentIterator _iter_17 = default(ElementContentIterator);
            XPathNavigator _value_11 = default(XPathNavigator);
            XPathNavigator _value_12 = default(XPathNavigator);
            XPathNavigator _value_13 = default(XPathNavigator);
            ElementContentIterator _iter_18 = default(ElementContentIterator);
            ElementContentIterator _iter_19 = default(ElementContentIterator);
            ElementContentIterator _iter_20 = default(ElementContentIterator);
            ElementContentIterator _iter_21 = default(ElementContentIterator);
            XPathNavigator _value_14 = default(XPathNavigator);
            XPathNavigator _value_15 = default(XPathNavigator);
            XPathNavigator _value_16 = default(XPathNavigator);
            // The writer is fetched once. Every write in this method goes to the element the
            // caller currently has open.
            XmlQueryOutput output = runtime.Output;
            // found is the single flag for every search. Each loop condition tests !found, so the
            // first element that passes stops all nesting levels at once, and document order
            // decides which element wins within a pass.
            bool found = false;
            // The gate searches input's children named by atom 15, then their children named by
            // atom 16. Atom 1 is the namespace for every element step in this file.
            _iter_0.Create(input, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (!found && _iter_0.MoveNext()) {
                _iter_1.Create(_iter_0.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (!found && _iter_1.MoveNext()) {
                    // The attribute tests move the navigator returned by SyncToNavigator, not the
                    // iterator's Current, onto the attribute.
                    _value_0 = SyncToNavigator(_value_0, _iter_1.Current);
                    // Only elements whose attribute 7 equals this exact identifier are considered.
                    // Others are skipped without changing found.
                    if (_value_0.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(_value_0.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37")) {
                        _value_1 = SyncToNavigator(_value_1, _iter_1.Current);
                        // found is assigned, not OR-ed. A ".37" element whose attribute 9 is "D",
                        // or which has no attribute 9, leaves found false and the search moves on.
                        // A later ".37" element with any other value still opens the gate.
                        found = _value_1.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && !string.Equals(_value_1.Value, "D");
                    }
                }
            }
            // When the gate fails, the method returns before writing anything, not even an empty
            // string, so the caller's element receives no text node from here.
            if (!found) {
                return;
            }
            // null in text_0 means no label has been chosen yet. Each later pass runs only while
            // it is still null, which gives a first-match-wins chain.
            string text_0 = null;
            // The gate search left found true, so it must be reset here. Otherwise the loops below
            // would not run at all.
            found = false;
            // The label path is input's atom-15 children, then their atom-17 children whose
            // attribute 18 is "REFR", then those elements' atom-19 children, then atom-16 children
            // carrying the ".28" identifier.
            _iter_2.Create(input, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (!found && _iter_2.MoveNext()) {
                _iter_3.Create(_iter_2.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                while (!found && _iter_3.MoveNext()) {
                    _value_2 = SyncToNavigator(_value_2, _iter_3.Current);
                    // An atom-17 element whose attribute 18 is missing or holds another value is
                    // skipped together with everything under it.
                    if (_value_2.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(_value_2.Value, "REFR")) {
                        _iter_4.Create(_iter_3.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                        while (!found && _iter_4.MoveNext()) {
                            _iter_5.Create(_iter_4.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                            while (!found && _iter_5.MoveNext()) {
                                _value_3 = SyncToNavigator(_value_3, _iter_5.Current);
                                if (_value_3.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(_value_3.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28")) {
                                    _value_4 = SyncToNavigator(_value_4, _iter_5.Current);
                                    // string.Equals compares ordinally, so the code must match
                                    // exactly in case and spelling. "brezdoplacila" would fall
                                    // through to later passes and, at worst, to the raw-value
                                    // fallback.
                                    found = _value_4.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(_value_4.Value, "BrezDoplacila");
                                }
                            }
                        }
                    }
                }
            }
            if (found) {
                // The label keeps its leading newline and indentation, and they are written as
                // they stand.
                text_0 = "\n                    Brez doplačila\n                  ";
            }
            // Every remaining pass repeats the whole walk from input for one more code, so codes
            // are ranked by this fixed order, not by document order. For example, if the first
            // ".28" element says "Proracun" and a later one says "BrezDoplacila", the first pass
            // already matched the later element and wrote the "Brez doplačila" label.
            if (text_0 == null) {
                // Reset again, because the previous pass ended with found false only when it
                // failed. This pass runs only in that case, but the assignment keeps each pass
                // self-contained.
                found = false;
                _iter_6.Create(input, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (!found && _iter_6.MoveNext()) {
                    _iter_7.Create(_iter_6.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                    while (!found && _iter_7.MoveNext()) {
                        _value_5 = SyncToNavigator(_value_5, _iter_7.Current);
                        if (_value_5.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(_value_5.Value, "REFR")) {
                            _iter_8.Create(_iter_7.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                            while (!found && _iter_8.MoveNext()) {
                                _iter_9.Create(_iter_8.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                while (!found && _iter_9.MoveNext()) {
                                    _value_6 = SyncToNavigator(_value_6, _iter_9.Current);
                                    if (_value_6.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(_value_6.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28")) {
                                        _value_7 = SyncToNavigator(_value_7, _iter_9.Current);
                                        // Second priority. This pass is reached only when no ".28"
                                        // element under a "REFR" entry carried "BrezDoplacila".
                                        found = _value_7.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(_value_7.Value, "ZavarovanaOseba");
                                    }
                                }
                            }
                        }
                    }
                }
                if (found) {
                    text_0 = "\n                    Zavarovana oseba\n                  ";
                }
            }
            // Third pass, reached only when neither of the first two codes appeared anywhere along
            // the path.
            if (text_0 == null) {
                found = false;
                _iter_10.Create(input, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (!found && _iter_10.MoveNext()) {
                    _iter_11.Create(_iter_10.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                    while (!found && _iter_11.MoveNext()) {
                        _value_8 = SyncToNavigator(_value_8, _iter_11.Current);
                        if (_value_8.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(_value_8.Value, "REFR")) {
                            _iter_12.Create(_iter_11.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                            while (!found && _iter_12.MoveNext()) {
                                _iter_13.Create(_iter_12.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                while (!found && _iter_13.MoveNext()) {
                                    _value_9 = SyncToNavigator(_value_9, _iter_13.Current);
                                    if (_value_9.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(_value_9.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28")) {
                                        _value_10 = SyncToNavigator(_value_10, _iter_13.Current);
                                        // Same walk and identifier as the earlier passes. Only the
                                        // compared code differs.
                                        found = _value_10.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(_value_10.Value, "Zavarovalnica");
                                    }
                                }
                            }
                        }
                    }
                }
                if (found) {
                    text_0 = "\n                    Zavarovalnica\n                  ";
                }
            }
            // Fourth pass. It is the last one that maps a code to a fixed label.
            if (text_0 == null) {
                found = false;
                _iter_14.Create(input, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (!found && _iter_14.MoveNext()) {
                    _iter_15.Create(_iter_14.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                    while (!found && _iter_15.MoveNext()) {
                        _value_11 = SyncToNavigator(_value_11, _iter_15.Current);
                        if (_value_11.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(_value_11.Value, "REFR")) {
                            _iter_16.Create(_iter_15.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                            while (!found && _iter_16.MoveNext()) {
                                _iter_17.Create(_iter_16.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                while (!found && _iter_17.MoveNext()) {
                                    _value_12 = SyncToNavigator(_value_12, _iter_17.Current);
                                    if (_value_12.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(_value_12.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28")) {
                                        _value_13 = SyncToNavigator(_value_13, _iter_17.Current);
                                        // The code compared here is the unaccented spelling, while
                                        // the label written below carries the accented form.
                                        found = _value_13.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(_value_13.Value, "Proracun");
                                    }
                                }
                            }
                        }
                    }
                }
                if (found) {
                    text_0 = "\n                    Proračun\n                  ";
                }
            }
            // Fallback pass. It runs when none of the four known codes was found and takes
            // whatever code the first reachable ".28" element holds.
            if (text_0 == null) {
                found = false;
                _iter_18.Create(input, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (!found && _iter_18.MoveNext()) {
                    _iter_19.Create(_iter_18.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                    while (!found && _iter_19.MoveNext()) {
                        _value_14 = SyncToNavigator(_value_14, _iter_19.Current);
                        if (_value_14.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(_value_14.Value, "REFR")) {
                            _iter_20.Create(_iter_19.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                            while (!found && _iter_20.MoveNext()) {
                                _iter_21.Create(_iter_20.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                while (!found && _iter_21.MoveNext()) {
                                    _value_15 = SyncToNavigator(_value_15, _iter_21.Current);
                                    if (_value_15.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(_value_15.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28")) {
                                        _value_16 = SyncToNavigator(_value_16, _iter_21.Current);
                                        // No value is compared here. The first ".28" element that
                                        // has attribute 9 at all ends the search, and _value_16 is
                                        // left positioned on that attribute.
                                        found = _value_16.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                                    }
                                }
                            }
                        }
                    }
                }
                // _value_16 is read only when found is true. If no candidate was reached,
                // _value_16 may still be null from its default. Example: a lone ".28" element
                // whose attribute 9 is "Drugo" writes "Drugo" with no surrounding whitespace, and
                // with no such element the empty string is written.
                text_0 = found ? _value_16.Value : "";
            }
            // text_0 is never null at this point, because every path either set a label or fell
            // into the fallback. The checked WriteString leaves the writer to manage the caller's
            // open element state.
            output.WriteString(text_0);
        }
        
        /// <summary>
        /// Writes a td holding "DA", "NE", both or nothing, depending on attribute 9 of the ".16"
        /// elements. These elements are searched from the document root, not from input.
        /// </summary>
        private static void WriteInteractionsCheckedCell(XmlQueryRuntime runtime, XPathNavigator input) {
            ElementContentIterator _iter_0 = default(ElementContentIterator);
            ElementContentIterator _iter_1 = default(ElementContentIterator);
            XPathNavigator _value_0 = default(XPathNavigator);
            XPathNavigator _value_1 = default(XPathNavigator);
            XPathNavigator _value_2 = default(XPathNavigator);
            ElementContentIterator _iter_2 = default(ElementContentIterator);
            ElementContentIterator _iter_3 = default(ElementContentIterator);
            XPathNavigator _value_3 = default(XPathNavigator);
            XPathNavigator _value_4 = default(XPathNavigator);
            XPathNavigator _value_5 = default(XPathNavigator);
            // The td below is opened, filled and closed entirely within this method, so the
            // caller's open element is the same before and after.
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("td");
            // The unchecked namespace declarations must directly follow the start tag, before any
            // content is started. Moving them after the DA branch would place them after element
            // content had begun.
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            // The search starts at the root of input's document, so the result is the same
            // whichever node inside that document input points at.
            _value_0 = SyncToNavigator(_value_0, input);
            _value_0.MoveToRoot();
            bool found = false;
            // The path is the root's children named by atom 0, then their atom-16 children
            // carrying the ".16" identifier.
            _iter_0.Create(_value_0, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!found && _iter_0.MoveNext()) {
                _iter_1.Create(_iter_0.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (!found && _iter_1.MoveNext()) {
                    _value_1 = SyncToNavigator(_value_1, _iter_1.Current);
                    if (_value_1.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(_value_1.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.16")) {
                        _value_2 = SyncToNavigator(_value_2, _iter_1.Current);
                        // Only an exact "D" counts here. A missing attribute 9 or any other value
                        // leaves found false, and the search continues.
                        found = _value_2.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(_value_2.Value, "D");
                    }
                }
            }
            if (found) {
                // Content is started explicitly because WriteStringUnchecked does not end the
                // start tag itself. Dropping this call would break the writer's element state.
                output.StartElementContentUnchecked();
                output.WriteStringUnchecked("\n                DA\n              ");
            }
            // This second search is independent of the first, not an else branch. With one ".16"
            // element carrying "D" and another carrying "N", the cell holds both labels, DA first.
            // With no ".16" element, or only elements without attribute 9, neither search matches
            // and the td stays empty.
            _value_3 = SyncToNavigator(_value_3, input);
            _value_3.MoveToRoot();
            // found still holds the DA result, so it is reset before the second search.
            found = false;
            _iter_2.Create(_value_3, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!found && _iter_2.MoveNext()) {
                _iter_3.Create(_iter_2.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (!found && _iter_3.MoveNext()) {
                    _value_4 = SyncToNavigator(_value_4, _iter_3.Current);
                    if (_value_4.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(_value_4.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.16")) {
                        _value_5 = SyncToNavigator(_value_5, _iter_3.Current);
                        // Any value other than "D" counts, including an empty one. An element
                        // without attribute 9 does not count for either label.
                        found = _value_5.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && !string.Equals(_value_5.Value, "D");
                    }
                }
            }
            if (found) {
                // The checked WriteString is used here, so it works whether or not the DA branch
                // already started element content.
                output.WriteString("\n                NE\n              ");
            }
            // The td is closed in every case, including when neither label was written.
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Writes the treatment-reason cell and then appends WriteReferredTreatmentReason's output inside it. The reason is
        /// shown only when the ".37" element under input carries "D". That is the exact inverse of
        /// the per-element gate in WriteReferredCopaymentMethod.
        /// </summary>
        private static void WriteTreatmentReasonCell(XmlQueryRuntime runtime, XPathNavigator input) {
            // As in WriteReferredCopaymentMethod, each of the gate and the six reason passes has
            // its own iterators and navigators, all starting at their defaults.
            ElementContentIterator _iter_0 = default(ElementContentIterator);
            ElementContentIterator _iter_1 = default(ElementContentIterator);
            XPathNavigator _value_0 = default(XPathNavigator);
            XPathNavigator _value_1 = default(XPathNavigator);
            ElementContentIterator _iter_2 = default(ElementContentIterator);
            ElementContentIterator _iter_3 = default(ElementContentIterator);
            ElementContentIterator _iter_4 = default(ElementContentIterator);
            ElementContentIterator _iter_5 = default(ElementContentIterator);
            XPathNavigator _value_2 = default(XPathNavigator);
            XPathNavigator _value_3 = default(XPathNavigator);
            XPathNavigator _value_4 = default(XPathNavigator);
            XPathNavigator _value_5 = default(XPathNavigator);
            ElementContentIterator _iter_6 = default(ElementContentIterator);
            ElementContentIterator _iter_7 = default(ElementContentIterator);
            ElementContentIterator _iter_8 = default(ElementContentIterator);
            ElementContentIterator _iter_9 = default(ElementContentIterator);
            XPathNavigator _value_6 = default(XPathNavigator);
            XPathNavigator _value_7 = default(XPathNavigator);
            XPathNavigator _value_8 = default(XPathNavigator);
            XPathNavigator _value_9 = default(XPathNavigator);
            ElementContentIterator _iter_10 = default(ElementContentIterator);
            ElementContentIterator _iter_11 = default(ElementContentIterator);
            ElementContentIterator _iter_12 = default(ElementContentIterator);
            ElementContentIterator _iter_13 = default(ElementContentIterator);
            XPathNavigator _value_10 = default(XPathNavigator);
            XPathNavigator _value_11 = default(XPathNavigator);
            XPathNavigator _value_12 = default(XPathNavigator);
            XPathNavigator _value_13 = default(XPathNavigator);
            ElementContentIterator _iter_14 = default(ElementContentIterator);
            ElementContentIterator _iter_15 = default(ElementContentIterator);
            ElementContentIterator _iter_16 = default(ElementContentIterator);
            ElementContentIterator _iter_17 = default(ElementContentIterator);
            XPathNavigator _value_14 = default(XPathNavigator);
            XPathNavigator _value_15 = default(XPathNavigator);
            XPathNavigator _value_16 = default(XPathNavigator);
            XPathNavigator _value_17 = default(XPathNavigator);
            ElementContentIterator _iter_18 = default(ElementContentIterator);
            ElementContentIterator _iter_19 = default(ElementContentIterator);
            ElementContentIterator _iter_20 = default(ElementContentIterator);
            ElementContentIterator _iter_21 = default(ElementContentIterator);
            XPathNavigator _value_18 = default(XPathNavigator);
            XPathNavigator _value_19 = default(XPathNavigator);
            XPathNavigator _value_20 = default(XPathNavigator);
            XPathNavigator _value_21 = default(XPathNavigator);
            ElementContentIterator _iter_22 = default(ElementContentIterator);
            ElementContentIterator _iter_23 = default(ElementContentIterator);
            ElementContentIterator _iter_24 = default(ElementContentIterator);
            ElementContentIterator _iter_25 = default(ElementContentIterator);
            XPathNavigator _value_22 = default(XPathNavigator);
            XPathNavigator _value_23 = default(XPathNavigator);
            XPathNavigator _value_24 = default(XPathNavigator);
            XPathNavigator _value_25 = default(XPathNavigator);
            // The td opened here must be closed only by the final WriteEndElement, after
            // WriteReferredTreatmentReason has added its output.
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("td");
            // Unlike WriteInteractionsCheckedCell, the checked form of the namespace declaration
            // is used here.
            output.WriteNamespaceDeclaration("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclaration("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            bool found = false;
            // The gate walks input's atom-15 children and their atom-16 children carrying the
            // ".37" identifier.
            _iter_0.Create(input, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (!found && _iter_0.MoveNext()) {
                _iter_1.Create(_iter_0.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (!found && _iter_1.MoveNext()) {
                    _value_0 = SyncToNavigator(_value_0, _iter_1.Current);
                    if (_value_0.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(_value_0.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37")) {
                        _value_1 = SyncToNavigator(_value_1, _iter_1.Current);
                        // Same path and identifier as WriteReferredCopaymentMethod's gate, but here "D" is required. A
                        // missing attribute 9 shows no reason.
                        found = _value_1.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(_value_1.Value, "D");
                    }
                }
            }
            // When the gate fails, no reason text is written, but WriteReferredTreatmentReason still runs and the cell is
            // still closed.
            if (found) {
                // Content is started only on this branch. When the gate fails, the td start tag is
                // still open when WriteReferredTreatmentReason runs.
                output.StartElementContentUnchecked();
                // output_24 is another reference to the same writer, so text written through it
                // lands in this same td.
                XmlQueryOutput output_24 = output;
                // null again means no reason label chosen yet. Each following pass runs only while
                // it stays null.
                string text_0 = null;
                // The gate search left found true, so it must be cleared before the reason
                // searches.
                found = false;
                // The reason search starts from input's children named by atom 19, not from atom
                // 15 as in WriteReferredCopaymentMethod.
                _iter_2.Create(input, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                // Below the atom-19 children, the path takes atom-17 children whose attribute 18
                // is "RSON", then atom-26 children whose attribute 32 is "ACT", then atom-6
                // children carrying the ".41" identifier.
                while (!found && _iter_2.MoveNext()) {
                    _iter_3.Create(_iter_2.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                    while (!found && _iter_3.MoveNext()) {
                        _value_2 = SyncToNavigator(_value_2, _iter_3.Current);
                        if (_value_2.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(_value_2.Value, "RSON")) {
                            _iter_4.Create(_iter_3.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                            while (!found && _iter_4.MoveNext()) {
                                _value_3 = SyncToNavigator(_value_3, _iter_4.Current);
                                // An atom-26 element without attribute 32, or with a value other
                                // than "ACT", is skipped together with its whole subtree.
                                if (_value_3.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(8)) && string.Equals(_value_3.Value, "ACT")) {
                                    _iter_5.Create(_iter_4.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                                    while (!found && _iter_5.MoveNext()) {
                                        _value_4 = SyncToNavigator(_value_4, _iter_5.Current);
                                        if (_value_4.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(_value_4.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.41")) {
                                            _value_5 = SyncToNavigator(_value_5, _iter_5.Current);
                                            // This is an exact ordinal comparison. The first
                                            // reachable ".41" element holding this code ends the
                                            // pass.
                                            found = _value_5.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(_value_5.Value, "BolezenPreventiva");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (found) {
                    // Labels keep their newline and indentation, as in WriteReferredCopaymentMethod.
                    text_0 = "\n                    Bolezen - preventiva\n                  ";
                }
                // The five known codes are tried in this fixed order, each with a full walk from
                // input, so a higher-ranked code anywhere wins over a lower-ranked one that
                // appears earlier in the document.
                if (text_0 == null) {
                    found = false;
                    _iter_6.Create(input, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                    while (!found && _iter_6.MoveNext()) {
                        _iter_7.Create(_iter_6.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                        while (!found && _iter_7.MoveNext()) {
                            _value_6 = SyncToNavigator(_value_6, _iter_7.Current);
                            if (_value_6.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(_value_6.Value, "RSON")) {
                                _iter_8.Create(_iter_7.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                while (!found && _iter_8.MoveNext()) {
                                    _value_7 = SyncToNavigator(_value_7, _iter_8.Current);
                                    if (_value_7.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(8)) && string.Equals(_value_7.Value, "ACT")) {
                                        _iter_9.Create(_iter_8.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                                        while (!found && _iter_9.MoveNext()) {
                                            _value_8 = SyncToNavigator(_value_8, _iter_9.Current);
                                            if (_value_8.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(_value_8.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.41")) {
                                                _value_9 = SyncToNavigator(_value_9, _iter_9.Current);
                                                // Second priority. This pass is reached only when no
                                                // ".41" element along the path carried
                                                // "BolezenPreventiva".
                                                found = _value_9.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(_value_9.Value, "PoskodbaIzvenDela");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (found) {
                        text_0 = "\n                    Poškodba izven dela\n                  ";
                    }
                }
                // Third pass. Same walk as before, with only the compared code changed.
                if (text_0 == null) {
                    found = false;
                    _iter_10.Create(input, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                    while (!found && _iter_10.MoveNext()) {
                        _iter_11.Create(_iter_10.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                        while (!found && _iter_11.MoveNext()) {
                            _value_10 = SyncToNavigator(_value_10, _iter_11.Current);
                            if (_value_10.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(_value_10.Value, "RSON")) {
                                _iter_12.Create(_iter_11.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                while (!found && _iter_12.MoveNext()) {
                                    _value_11 = SyncToNavigator(_value_11, _iter_12.Current);
                                    if (_value_11.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(8)) && string.Equals(_value_11.Value, "ACT")) {
                                        _iter_13.Create(_iter_12.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                                        while (!found && _iter_13.MoveNext()) {
                                            _value_12 = SyncToNavigator(_value_12, _iter_13.Current);
                                            if (_value_12.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(_value_12.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.41")) {
                                                _value_13 = SyncToNavigator(_value_13, _iter_13.Current);
                                                // An element with a different code leaves found
                                                // false, and the loops move on to the next
                                                // candidate.
                                                found = _value_13.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(_value_13.Value, "PoklicnaBolezen");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (found) {
                        text_0 = "\n                    Poklicna bolezen\n                  ";
                    }
                }
                // Fourth pass, reached only when none of the first three codes was found.
                if (text_0 == null) {
                    found = false;
                    _iter_14.Create(input, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                    while (!found && _iter_14.MoveNext()) {
                        _iter_15.Create(_iter_14.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                        while (!found && _iter_15.MoveNext()) {
                            _value_14 = SyncToNavigator(_value_14, _iter_15.Current);
                            if (_value_14.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(_value_14.Value, "RSON")) {
                                _iter_16.Create(_iter_15.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                while (!found && _iter_16.MoveNext()) {
                                    _value_15 = SyncToNavigator(_value_15, _iter_16.Current);
                                    if (_value_15.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(8)) && string.Equals(_value_15.Value, "ACT")) {
                                        _iter_17.Create(_iter_16.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                                        while (!found && _iter_17.MoveNext()) {
                                            _value_16 = SyncToNavigator(_value_16, _iter_17.Current);
                                            if (_value_16.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(_value_16.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.41")) {
                                                _value_17 = SyncToNavigator(_value_17, _iter_17.Current);
                                                // The code compared here is unaccented, while the
                                                // label written below uses the accented form.
                                                found = _value_17.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(_value_17.Value, "PoskodbaPriDelu");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (found) {
                        text_0 = "\n                    Poškodba pri delu\n                  ";
                    }
                }
                // Fifth and last mapped code before the raw-value fallback.
                if (text_0 == null) {
                    found = false;
                    _iter_18.Create(input, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                    while (!found && _iter_18.MoveNext()) {
                        _iter_19.Create(_iter_18.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                        while (!found && _iter_19.MoveNext()) {
                            _value_18 = SyncToNavigator(_value_18, _iter_19.Current);
                            if (_value_18.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(_value_18.Value, "RSON")) {
                                _iter_20.Create(_iter_19.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                while (!found && _iter_20.MoveNext()) {
                                    _value_19 = SyncToNavigator(_value_19, _iter_20.Current);
                                    if (_value_19.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(8)) && string.Equals(_value_19.Value, "ACT")) {
                                        _iter_21.Create(_iter_20.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                                        while (!found && _iter_21.MoveNext()) {
                                            _value_20 = SyncToNavigator(_value_20, _iter_21.Current);
                                            if (_value_20.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(_value_20.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.41")) {
                                                _value_21 = SyncToNavigator(_value_21, _iter_21.Current);
                                                // This is the longest code. It must match in full
                                                // and in exact case.
                                                found = _value_21.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(_value_21.Value, "PoskodbaPoTretjiOsebiIzvenDela");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (found) {
                        text_0 = "\n                    Poškodba po tretji osebi izven dela\n                  ";
                    }
                }
                // Fallback pass. It takes the code of the first reachable ".41" element that has
                // attribute 9, whatever its value.
                if (text_0 == null) {
                    found = false;
                    _iter_22.Create(input, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                    while (!found && _iter_22.MoveNext()) {
                        _iter_23.Create(_iter_22.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                        while (!found && _iter_23.MoveNext()) {
                            _value_22 = SyncToNavigator(_value_22, _iter_23.Current);
                            if (_value_22.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(_value_22.Value, "RSON")) {
                                _iter_24.Create(_iter_23.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                while (!found && _iter_24.MoveNext()) {
                                    _value_23 = SyncToNavigator(_value_23, _iter_24.Current);
                                    if (_value_23.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(8)) && string.Equals(_value_23.Value, "ACT")) {
                                        _iter_25.Create(_iter_24.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                                        while (!found && _iter_25.MoveNext()) {
                                            _value_24 = SyncToNavigator(_value_24, _iter_25.Current);
                                            if (_value_24.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(_value_24.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.41")) {
                                                _value_25 = SyncToNavigator(_value_25, _iter_25.Current);
                                                // No value is compared here. Any attribute 9 ends
                                                // the search and leaves _value_25 positioned on it.
                                                found = _value_25.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // _value_25 is read only when found is true, since it may still be null if no
                    // candidate was reached. Example: a lone ".41" element holding "Ostalo" writes
                    // "Ostalo" as it stands, and with none the empty string is written.
                    text_0 = found ? _value_25.Value : "";
                }
                // The unchecked write is valid only because content was started at the top of this
                // branch. text_0 is never null here.
                output_24.WriteStringUnchecked(text_0);
            }
            // WriteReferredTreatmentReason runs in every case, inside this cell and after the reason text. Moving the call
            // after WriteEndElement would put its output outside the cell.
            RazveljavitevIzdajeZdravila.WriteReferredTreatmentReason(runtime, input);
            // The cell is closed only after WriteReferredTreatmentReason returns, so WriteReferredTreatmentReason must leave the writer in the same
            // open element it was given.
            output.WriteEndElement();
        }
    }
}
