/*
 * Builds table output for one node of an XML document through the query runtime's output: a payer
 * label, a td answering the ...0001.16 code with DA or NE, and a td holding a treatment-cause
 * label. Every decision comes from walking nested child elements with ElementContentIterator,
 * selected by atomized names, and testing an atom-7 attribute against a fixed OID and an atom-9
 * attribute against fixed strings. Label lookups are chains of scans that each restart from the
 * current node: the first scan that matches fixes the text, and a final scan falls back to the raw
 * code value or to an empty string. WriteReferencedCoPayment and WriteTreatmentReasonCell gate on
 * the same ...0001.37 element with opposite code tests. WriteInteractionsCheckedCell ignores the
 * current node's subtree and reads from the document root.
 */
#pragma warning disable 1591

namespace TALRITIX.eHealth.IK.Transform {
    using System;
    using System.Xml.Schema;
    using System.Xml.XPath;
    using System.Xml.Xsl.Runtime;
    
    
    internal static partial class IzdajaZdravila {
        
        /// <summary>
        /// Writes the label for who pays the co-payment as bare text, with no element of its own,
        /// so the text lands in whatever element the caller has open. Nothing is written unless the
        /// current node has a code under root ...0001.37 that is anything other than "D". That is
        /// the opposite of the condition in WriteTreatmentReasonCell, so for the same node at most one of the two writes
        /// its label text.
        /// </summary>
        private static void WriteReferencedCoPayment(XmlQueryRuntime runtime, XPathNavigator current) {
            // There are four iterator slots, one for each element level a scan can go down. Each
            // is re-created with Create at the start of every scan, so the same structs are reused
            // by all the scans in this method.
            ElementContentIterator first = default(ElementContentIterator);
            ElementContentIterator second = default(ElementContentIterator);
            ElementContentIterator third = default(ElementContentIterator);
            ElementContentIterator fourth = default(ElementContentIterator);
            // The type, root and code tests each use their own navigator. Each navigator is
            // re-synced to the element before its test, because a successful MoveToAttribute
            // leaves it on the attribute rather than on the element.
            XPathNavigator typeAttribute = default(XPathNavigator);
            XPathNavigator rootAttribute = default(XPathNavigator);
            XPathNavigator codeAttribute = default(XPathNavigator);
            XmlQueryOutput output = runtime.Output;
            // found both marks a match and, through the !found test in every loop condition, stops
            // all levels of iteration at the first match, so later siblings are never examined.
            bool found = false;
            // Guard scan: take the atom-15 children of current, then their atom-16 children, and
            // look for one whose atom-7 value is ...0001.37 and whose atom-9 value is anything but
            // "D".
            first.Create(current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (!found && first.MoveNext()) {
                second.Create(first.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (!found && second.MoveNext()) {
                    rootAttribute = SyncToNavigator(rootAttribute, second.Current);
                    if (rootAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(rootAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37")) {
                        codeAttribute = SyncToNavigator(codeAttribute, second.Current);
                        // An element with the right root but no atom-9 attribute does not pass,
                        // because MoveToAttribute returns false. Example: code "X" passes and the
                        // lookup below runs; code "D" fails, and unless another ...0001.37 element
                        // passes, the method returns.
                        if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && !string.Equals(codeAttribute.Value, "D")) {
                            found = true;
                        }
                    }
                }
            }
            // Returning here writes nothing at all, not even an empty string, into the caller's
            // output.
            if (!found) {
                return;
            }
            
            // text stays null until some scan matches, and each later block runs only while it is
            // still null. The order of the blocks below is therefore the order of precedence
            // between codes.
            string text = null;
            
            // found must be cleared here because the guard scan left it true.
            found = false;
            // Payer path: take the atom-15 children of current, then atom-17 children whose
            // atom-18 value is "REFR", then atom-19 children, then atom-16 elements whose atom-7
            // value is ...0001.28. Only the atom-9 value compared at the end changes from scan to
            // scan.
            first.Create(current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (!found && first.MoveNext()) {
                second.Create(first.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                while (!found && second.MoveNext()) {
                    typeAttribute = SyncToNavigator(typeAttribute, second.Current);
                    // Atom-17 elements with any other atom-18 value, or with none, are skipped
                    // without going into their children.
                    if (typeAttribute.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(typeAttribute.Value, "REFR")) {
                        third.Create(second.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                        while (!found && third.MoveNext()) {
                            // The atom-16 elements read at this depth sit under atom-19, not
                            // directly under atom-15 as in the guard scan. The guard's ...0001.37
                            // element is therefore never matched here.
                            fourth.Create(third.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                            while (!found && fourth.MoveNext()) {
                                rootAttribute = SyncToNavigator(rootAttribute, fourth.Current);
                                if (rootAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(rootAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28")) {
                                    codeAttribute = SyncToNavigator(codeAttribute, fourth.Current);
                                    // Example: a REFR relation holding a ...0001.28 element with
                                    // code "BrezDoplacila" ends all four loops at once and selects
                                    // the first label.
                                    if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(codeAttribute.Value, "BrezDoplacila")) {
                                        found = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (found) {
                // The literal keeps the newline and indentation around the label, and they are
                // written out as part of the text.
                text = "\n                    Brez doplačila\n                  ";
            }
            
            if (text == null) {
                // This scan repeats the same path from current with the next code, and is reached
                // only when no "BrezDoplacila" code was found anywhere on it.
                found = false;
                first.Create(current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (!found && first.MoveNext()) {
                    second.Create(first.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                    while (!found && second.MoveNext()) {
                        typeAttribute = SyncToNavigator(typeAttribute, second.Current);
                        if (typeAttribute.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(typeAttribute.Value, "REFR")) {
                            third.Create(second.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                            while (!found && third.MoveNext()) {
                                fourth.Create(third.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                while (!found && fourth.MoveNext()) {
                                    rootAttribute = SyncToNavigator(rootAttribute, fourth.Current);
                                    if (rootAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(rootAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28")) {
                                        codeAttribute = SyncToNavigator(codeAttribute, fourth.Current);
                                        if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(codeAttribute.Value, "ZavarovanaOseba")) {
                                            found = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (found) {
                    text = "\n                    Zavarovana oseba\n                  ";
                }
            }
            
            // Reached only when neither "BrezDoplacila" nor "ZavarovanaOseba" matched. If both
            // codes were present, the earlier block has already won.
            if (text == null) {
                found = false;
                first.Create(current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (!found && first.MoveNext()) {
                    second.Create(first.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                    while (!found && second.MoveNext()) {
                        typeAttribute = SyncToNavigator(typeAttribute, second.Current);
                        if (typeAttribute.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(typeAttribute.Value, "REFR")) {
                            third.Create(second.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                            while (!found && third.MoveNext()) {
                                fourth.Create(third.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                while (!found && fourth.MoveNext()) {
                                    rootAttribute = SyncToNavigator(rootAttribute, fourth.Current);
                                    if (rootAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(rootAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28")) {
                                        codeAttribute = SyncToNavigator(codeAttribute, fourth.Current);
                                        if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(codeAttribute.Value, "Zavarovalnica")) {
                                            found = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (found) {
                    text = "\n                    Zavarovalnica\n                  ";
                }
            }
            
            // Example: a ...0001.28 element with code "Proracun" fails the three scans above and
            // matches here, giving "Proračun" with a diacritic that the code value lacks.
            if (text == null) {
                found = false;
                first.Create(current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (!found && first.MoveNext()) {
                    second.Create(first.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                    while (!found && second.MoveNext()) {
                        typeAttribute = SyncToNavigator(typeAttribute, second.Current);
                        if (typeAttribute.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(typeAttribute.Value, "REFR")) {
                            third.Create(second.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                            while (!found && third.MoveNext()) {
                                fourth.Create(third.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                while (!found && fourth.MoveNext()) {
                                    rootAttribute = SyncToNavigator(rootAttribute, fourth.Current);
                                    if (rootAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(rootAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28")) {
                                        codeAttribute = SyncToNavigator(codeAttribute, fourth.Current);
                                        if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(codeAttribute.Value, "Proracun")) {
                                            found = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (found) {
                    text = "\n                    Proračun\n                  ";
                }
            }
            
            // Last resort: the same path is walked again, but any ...0001.28 element with an
            // atom-9 attribute counts. A code not listed above therefore appears as its raw value.
            if (text == null) {
                found = false;
                first.Create(current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (!found && first.MoveNext()) {
                    second.Create(first.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                    while (!found && second.MoveNext()) {
                        typeAttribute = SyncToNavigator(typeAttribute, second.Current);
                        if (typeAttribute.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(typeAttribute.Value, "REFR")) {
                            third.Create(second.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                            while (!found && third.MoveNext()) {
                                fourth.Create(third.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                while (!found && fourth.MoveNext()) {
                                    rootAttribute = SyncToNavigator(rootAttribute, fourth.Current);
                                    if (rootAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(rootAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28")) {
                                        codeAttribute = SyncToNavigator(codeAttribute, fourth.Current);
                                        // There is no value test here. The first qualifying
                                        // element met by the nested loops wins, and codeAttribute
                                        // stays positioned on its attribute because every loop
                                        // exits as soon as found is set.
                                        if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8))) {
                                            found = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Example: code "Q" gives text "Q" with no surrounding whitespace; no ...0001.28
                // code at all gives "". Either way text is no longer null when it is written.
                text = found ? codeAttribute.Value : "";
            }
            
            // This uses the checked WriteString, with no preceding StartElementContentUnchecked
            // call, because the method opens no element of its own.
            output.WriteString(text);
        }
        
        /// <summary>
        /// Writes a td answering the ...0001.16 code: "DA" when some atom-16 element under the
        /// document element has code "D", and "NE" when some has any other code. The two scans are
        /// independent, so a document with one of each gets both texts, DA first, and a document
        /// with neither gets an empty td. Because the lookup starts at the root, every call on
        /// nodes of the same document writes the same content.
        /// </summary>
        private static void WriteInteractionsCheckedCell(XmlQueryRuntime runtime, XPathNavigator current) {
            ElementContentIterator first = default(ElementContentIterator);
            ElementContentIterator second = default(ElementContentIterator);
            XPathNavigator rootNavigator = default(XPathNavigator);
            XPathNavigator rootAttribute = default(XPathNavigator);
            XPathNavigator codeAttribute = default(XPathNavigator);
            XmlQueryOutput output = runtime.Output;
            // The td is opened by local name only, and both namespace declarations are attached to
            // it before any content is written.
            output.WriteStartElementLocalName("td");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            
            bool found = false;
            // current serves only to reach its document. The navigator is synced to it, moved to
            // the root node, and the root's atom-0 children are scanned.
            rootNavigator = SyncToNavigator(rootNavigator, current);
            rootNavigator.MoveToRoot();
            first.Create(rootNavigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!found && first.MoveNext()) {
                second.Create(first.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (!found && second.MoveNext()) {
                    rootAttribute = SyncToNavigator(rootAttribute, second.Current);
                    // Unlike the other scans in this file, this one reads atom-16 elements
                    // directly under the document element, so elements deeper in the tree are not
                    // considered.
                    if (rootAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(rootAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.16")) {
                        codeAttribute = SyncToNavigator(codeAttribute, second.Current);
                        if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(codeAttribute.Value, "D")) {
                            found = true;
                        }
                    }
                }
            }
            if (found) {
                // Content is started explicitly because the following write is the unchecked form.
                // When this branch is skipped, the NE branch relies on the checked WriteString
                // instead.
                output.StartElementContentUnchecked();
                output.WriteStringUnchecked("\n                DA\n              ");
            }
            
            // The second scan restarts from the root with the code test inverted. It runs even
            // when the first one matched.
            found = false;
            rootNavigator = SyncToNavigator(rootNavigator, current);
            rootNavigator.MoveToRoot();
            first.Create(rootNavigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!found && first.MoveNext()) {
                second.Create(first.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (!found && second.MoveNext()) {
                    rootAttribute = SyncToNavigator(rootAttribute, second.Current);
                    if (rootAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(rootAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.16")) {
                        codeAttribute = SyncToNavigator(codeAttribute, second.Current);
                        // Example: a single ...0001.16 element with code "N" writes only NE; a
                        // single element with code "D" writes only DA.
                        if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && !string.Equals(codeAttribute.Value, "D")) {
                            found = true;
                        }
                    }
                }
            }
            if (found) {
                // This is the checked write, so it is used both after the DA branch has started
                // content and when nothing has been written into the td yet.
                output.WriteString("\n                NE\n              ");
            }
            
            // The td is closed on every path, so an empty td is still emitted when neither scan
            // matched.
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Writes the treatment-cause cell. The cause text appears only when the current node has a
        /// code "D" under root ...0001.37, the complement of the guard in WriteReferencedCoPayment. WriteReferencedTreatmentReason is then called
        /// inside the same td in every case.
        /// </summary>
        private static void WriteTreatmentReasonCell(XmlQueryRuntime runtime, XPathNavigator current) {
            ElementContentIterator first = default(ElementContentIterator);
            ElementContentIterator second = default(ElementContentIterator);
            ElementContentIterator third = default(ElementContentIterator);
            ElementContentIterator fourth = default(ElementContentIterator);
            XPathNavigator typeAttribute = default(XPathNavigator);
            // moodAttribute is the extra navigator for the atom-32 test on atom-26 elements. The
            // cause path has this level, which the payer path lacks.
            XPathNavigator moodAttribute = default(XPathNavigator);
            XPathNavigator rootAttribute = default(XPathNavigator);
            XPathNavigator codeAttribute = default(XPathNavigator);
            XmlQueryOutput output = runtime.Output;
            // The td is opened before the guard is evaluated, so the cell exists even when no
            // cause text is written.
            output.WriteStartElementLocalName("td");
            // These are the checked forms of the namespace declarations, unlike the unchecked ones
            // in WriteInteractionsCheckedCell.
            output.WriteNamespaceDeclaration("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclaration("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            
            bool found = false;
            // Guard scan: the same atom-15/atom-16 path and ...0001.37 root as the payer guard,
            // but only the code "D" passes here. An element without an atom-9 attribute passes
            // neither guard.
            first.Create(current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (!found && first.MoveNext()) {
                second.Create(first.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (!found && second.MoveNext()) {
                    rootAttribute = SyncToNavigator(rootAttribute, second.Current);
                    if (rootAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(rootAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37")) {
                        codeAttribute = SyncToNavigator(codeAttribute, second.Current);
                        if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(codeAttribute.Value, "D")) {
                            found = true;
                        }
                    }
                }
            }
            
            // Content is started explicitly because the cause text is written with the unchecked
            // method. When the guard fails, this step is skipped and the td is left for WriteReferencedTreatmentReason alone.
            if (found) {
                output.StartElementContentUnchecked();
                // text follows the same null-until-matched precedence as the payer lookup. Each
                // block below runs only while no earlier code has matched.
                string text = null;
                
                // found is reset because the guard scan left it true.
                found = false;
                // Path for the cause code: atom-19 children of current, then an atom-17 child
                // whose atom-18 attribute is "RSON", then atom-26 children, then atom-6 elements
                // with root ...0001.41. This differs from the payer path in WriteReferencedCoPayment, so the two cannot
                // share a lookup.
                first.Create(current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                while (!found && first.MoveNext()) {
                    second.Create(first.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                    while (!found && second.MoveNext()) {
                        typeAttribute = SyncToNavigator(typeAttribute, second.Current);
                        if (typeAttribute.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(typeAttribute.Value, "RSON")) {
                            third.Create(second.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                            while (!found && third.MoveNext()) {
                                moodAttribute = SyncToNavigator(moodAttribute, third.Current);
                                // Only atom-26 elements whose atom-32 value equals "ACT" are
                                // searched further. An element with another value, or none,
                                // contributes no cause code even if it holds a ...0001.41 element.
                                if (moodAttribute.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(8)) && string.Equals(moodAttribute.Value, "ACT")) {
                                    fourth.Create(third.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                                    while (!found && fourth.MoveNext()) {
                                        rootAttribute = SyncToNavigator(rootAttribute, fourth.Current);
                                        if (rootAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(rootAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.41")) {
                                            codeAttribute = SyncToNavigator(codeAttribute, fourth.Current);
                                            if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(codeAttribute.Value, "BolezenPreventiva")) {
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
                    // Example: a ...0001.41 code "BolezenPreventiva" reached through an RSON
                    // relation and an ACT element gives "Bolezen - preventiva".
                    text = "\n                    Bolezen - preventiva\n                  ";
                }
                
                // Codes are tried in the order BolezenPreventiva, PoskodbaIzvenDela,
                // PoklicnaBolezen, PoskodbaPriDelu, PoskodbaPoTretjiOsebiIzvenDela, then any code.
                // Each scan walks the whole path again from current.
                if (text == null) {
                    found = false;
                    first.Create(current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                    while (!found && first.MoveNext()) {
                        second.Create(first.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                        while (!found && second.MoveNext()) {
                            typeAttribute = SyncToNavigator(typeAttribute, second.Current);
                            if (typeAttribute.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(typeAttribute.Value, "RSON")) {
                                third.Create(second.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                while (!found && third.MoveNext()) {
                                    moodAttribute = SyncToNavigator(moodAttribute, third.Current);
                                    if (moodAttribute.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(8)) && string.Equals(moodAttribute.Value, "ACT")) {
                                        fourth.Create(third.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                                        while (!found && fourth.MoveNext()) {
                                            rootAttribute = SyncToNavigator(rootAttribute, fourth.Current);
                                            if (rootAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(rootAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.41")) {
                                                codeAttribute = SyncToNavigator(codeAttribute, fourth.Current);
                                                if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(codeAttribute.Value, "PoskodbaIzvenDela")) {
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
                        // As with the payer labels, the shown text adds spaces and diacritics, so
                        // it differs from the matched code value.
                        text = "\n                    Poškodba izven dela\n                  ";
                    }
                }
                
                // When several ...0001.41 codes exist, a later code is shown only if no earlier
                // code in the order appears anywhere under current.
                if (text == null) {
                    found = false;
                    first.Create(current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                    while (!found && first.MoveNext()) {
                        second.Create(first.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                        while (!found && second.MoveNext()) {
                            typeAttribute = SyncToNavigator(typeAttribute, second.Current);
                            if (typeAttribute.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(typeAttribute.Value, "RSON")) {
                                third.Create(second.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                while (!found && third.MoveNext()) {
                                    moodAttribute = SyncToNavigator(moodAttribute, third.Current);
                                    if (moodAttribute.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(8)) && string.Equals(moodAttribute.Value, "ACT")) {
                                        fourth.Create(third.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                                        while (!found && fourth.MoveNext()) {
                                            rootAttribute = SyncToNavigator(rootAttribute, fourth.Current);
                                            if (rootAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(rootAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.41")) {
                                                codeAttribute = SyncToNavigator(codeAttribute, fourth.Current);
                                                if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(codeAttribute.Value, "PoklicnaBolezen")) {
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
                        text = "\n                    Poklicna bolezen\n                  ";
                    }
                }
                
                if (text == null) {
                    found = false;
                    first.Create(current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                    while (!found && first.MoveNext()) {
                        second.Create(first.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                        while (!found && second.MoveNext()) {
                            typeAttribute = SyncToNavigator(typeAttribute, second.Current);
                            if (typeAttribute.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(typeAttribute.Value, "RSON")) {
                                third.Create(second.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                while (!found && third.MoveNext()) {
                                    moodAttribute = SyncToNavigator(moodAttribute, third.Current);
                                    if (moodAttribute.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(8)) && string.Equals(moodAttribute.Value, "ACT")) {
                                        fourth.Create(third.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                                        while (!found && fourth.MoveNext()) {
                                            rootAttribute = SyncToNavigator(rootAttribute, fourth.Current);
                                            if (rootAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(rootAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.41")) {
                                                codeAttribute = SyncToNavigator(codeAttribute, fourth.Current);
                                                if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(codeAttribute.Value, "PoskodbaPriDelu")) {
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
                        text = "\n                    Poškodba pri delu\n                  ";
                    }
                }
                
                if (text == null) {
                    found = false;
                    first.Create(current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                    while (!found && first.MoveNext()) {
                        second.Create(first.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                        while (!found && second.MoveNext()) {
                            typeAttribute = SyncToNavigator(typeAttribute, second.Current);
                            if (typeAttribute.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(typeAttribute.Value, "RSON")) {
                                third.Create(second.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                while (!found && third.MoveNext()) {
                                    moodAttribute = SyncToNavigator(moodAttribute, third.Current);
                                    if (moodAttribute.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(8)) && string.Equals(moodAttribute.Value, "ACT")) {
                                        fourth.Create(third.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                                        while (!found && fourth.MoveNext()) {
                                            rootAttribute = SyncToNavigator(rootAttribute, fourth.Current);
                                            if (rootAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(rootAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.41")) {
                                                codeAttribute = SyncToNavigator(codeAttribute, fourth.Current);
                                                // This is the last fixed code. Any other value falls
                                                // through to the final block and is shown as its raw
                                                // value.
                                                if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(codeAttribute.Value, "PoskodbaPoTretjiOsebiIzvenDela")) {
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
                        text = "\n                    Poškodba po tretji osebi izven dela\n                  ";
                    }
                }
                
                // Last resort: any ...0001.41 element reached through the same RSON and ACT
                // filters supplies its atom-9 value. Example: code "Q" yields text "Q".
                if (text == null) {
                    found = false;
                    first.Create(current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                    while (!found && first.MoveNext()) {
                        second.Create(first.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                        while (!found && second.MoveNext()) {
                            typeAttribute = SyncToNavigator(typeAttribute, second.Current);
                            if (typeAttribute.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(typeAttribute.Value, "RSON")) {
                                third.Create(second.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                while (!found && third.MoveNext()) {
                                    moodAttribute = SyncToNavigator(moodAttribute, third.Current);
                                    if (moodAttribute.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(8)) && string.Equals(moodAttribute.Value, "ACT")) {
                                        fourth.Create(third.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                                        while (!found && fourth.MoveNext()) {
                                            rootAttribute = SyncToNavigator(rootAttribute, fourth.Current);
                                            if (rootAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(rootAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.41")) {
                                                codeAttribute = SyncToNavigator(codeAttribute, fourth.Current);
                                                if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8))) {
                                                    found = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // As in WriteReferencedCoPayment, codeAttribute is trusted only when found is true. With no
                    // ...0001.41 code, the text is empty and the cell gets no cause text.
                    text = found ? codeAttribute.Value : "";
                }
                
                // The unchecked write is valid here because StartElementContentUnchecked ran on
                // entry to this branch. An empty text still goes through this call.
                output.WriteStringUnchecked(text);
            }
            
            // WriteReferencedTreatmentReason runs whether or not the guard matched, and its output follows any cause text
            // inside the same td before the cell is closed.
            WriteReferencedTreatmentReason(runtime, current);
            // On the path where the guard failed, whether the td ends up empty depends only on
            // what WriteReferencedTreatmentReason writes.
            output.WriteEndElement();
        }
    }
}

#pragma warning restore 1591
