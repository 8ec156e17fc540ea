namespace TALRITIX.eHealth.IK.Transform {
    using System;
    using System.CodeDom.Compiler;
    using System.Xml;
    using System.Xml.Xsl;
    using System.Xml.XPath;
    using System.Xml.Xsl.Runtime;

    internal static partial class IzdajaZdravila {
        
        /// <summary>
        /// Writes two table rows: the first holds the free-dispense flag and the dispensing mode,
        /// the second holds the unused repeats and the online ID. It then writes the rows from
        /// WriteCombinedDispensingRows. Every lookup below is a first-match search over the
        /// children of context0. A missing element or attribute gives an empty cell, never an
        /// exception.
        /// </summary>
        private static void WriteDispensingDetailsRows(XmlQueryRuntime runtime, XPathNavigator context0) {
            ElementContentIterator iter0 = default(ElementContentIterator);
            ElementContentIterator iter1 = default(ElementContentIterator);
            XPathNavigator node0 = default(XPathNavigator);
            XPathNavigator node1 = default(XPathNavigator);
            ElementContentIterator iter2 = default(ElementContentIterator);
            ElementContentIterator iter3 = default(ElementContentIterator);
            XPathNavigator node2 = default(XPathNavigator);
            XPathNavigator node3 = default(XPathNavigator);
            ElementContentIterator iter4 = default(ElementContentIterator);
            ElementContentIterator iter5 = default(ElementContentIterator);
            XPathNavigator node4 = default(XPathNavigator);
            XPathNavigator node5 = default(XPathNavigator);
            ElementContentIterator iter6 = default(ElementContentIterator);
            ElementContentIterator iter7 = default(ElementContentIterator);
            XPathNavigator node6 = default(XPathNavigator);
            XPathNavigator node7 = default(XPathNavigator);
            ElementContentIterator iter8 = default(ElementContentIterator);
            ElementContentIterator iter9 = default(ElementContentIterator);
            XPathNavigator node8 = default(XPathNavigator);
            XPathNavigator node9 = default(XPathNavigator);
            ElementContentIterator iter10 = default(ElementContentIterator);
            ElementContentIterator iter11 = default(ElementContentIterator);
            XPathNavigator node10 = default(XPathNavigator);
            XPathNavigator node11 = default(XPathNavigator);
            XmlQueryOutput outputDocument = runtime.Output;
            outputDocument.WriteStartElementLocalName("tr");
            // Each top-level tr is written with both namespace declarations. Dropping them changes
            // the emitted markup, even though no element here uses the prefixes.
            outputDocument.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            outputDocument.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            outputDocument.StartElementContentUnchecked();
            outputDocument.WriteStartElementUnchecked("td");
            outputDocument.StartElementContentUnchecked();
            outputDocument.WriteStringUnchecked("\n              Izdaja brez el. predpisa:\n            ");
            outputDocument.WriteEndElementUnchecked("td");
            outputDocument.WriteStartElementLocalName("td");
            // The attribute is written before any content is started. The cell's content is opened
            // further down, only when a value is found.
            outputDocument.WriteStartAttributeUnchecked("", "style", "");
            outputDocument.WriteStringUnchecked("padding-right:60px");
            outputDocument.WriteEndAttributeUnchecked();

            // Looks for a child named by atom 16, under a child named by atom 15, whose atom-7
            // attribute is the ...37 OID and whose atom-9 attribute is exactly "D". The search
            // stops at the first such node.
            bool found0 = false;
            iter0.Create(context0, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (!found0 && iter0.MoveNext()) {
                iter1.Create(iter0.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (iter1.MoveNext()) {
                    // MoveToAttribute leaves node0 on the attribute. The atom-9 test therefore
                    // uses a second navigator, node1, re-synced to the element.
                    node0 = SyncToNavigator(node0, iter1.Current);
                    if (node0.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(node0.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37")) {
                        node1 = SyncToNavigator(node1, iter1.Current);
                        if (node1.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(node1.Value, "D")) {
                            found0 = true;
                            // The break only leaves the inner loop. The outer loop stops because
                            // its condition also tests found0.
                            break;
                        }
                    }
                }
            }
            if (found0) {
                // Element content is opened only on this branch. If nothing matched, the td is
                // still in attribute state when the next search runs.
                outputDocument.StartElementContentUnchecked();
                outputDocument.WriteStringUnchecked("\n                DA\n              ");
            }

            // This test is independent of the "D" test above. A source with one "D" entry and one
            // non-"D" entry writes both "DA" and "NE" into the same cell. A source with no
            // matching attribute writes neither, and the cell stays empty.
            bool found1 = false;
            iter2.Create(context0, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (!found1 && iter2.MoveNext()) {
                iter3.Create(iter2.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (iter3.MoveNext()) {
                    node2 = SyncToNavigator(node2, iter3.Current);
                    if (node2.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(node2.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37")) {
                        node3 = SyncToNavigator(node3, iter3.Current);
                        if (node3.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && !string.Equals(node3.Value, "D")) {
                            found1 = true;
                            break;
                        }
                    }
                }
            }
            if (found1) {
                // The checked WriteString is used because the open td may or may not have had its
                // content started, depending on found0.
                outputDocument.WriteString("\n                NE\n              ");
            }
            // The checked end call closes the td whichever state it was left in.
            outputDocument.WriteEndElement();
            outputDocument.WriteStartElementUnchecked("td");
            outputDocument.StartElementContentUnchecked();
            outputDocument.WriteStringUnchecked("\n              Način izdaje:\n            ");
            outputDocument.WriteEndElementUnchecked("td");
            // This td has no attribute and no content until a match is found. The checked
            // WriteEndElement below closes it in either case.
            outputDocument.WriteStartElementLocalName("td");

            // "Delno" is tested first. "VCeloti" is searched only when no "Delno" entry exists, so
            // "Delno" wins if both are present. Any other value leaves the cell empty.
            bool found2 = false;
            iter4.Create(context0, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (!found2 && iter4.MoveNext()) {
                iter5.Create(iter4.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (iter5.MoveNext()) {
                    node4 = SyncToNavigator(node4, iter5.Current);
                    if (node4.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(node4.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.23")) {
                        node5 = SyncToNavigator(node5, iter5.Current);
                        if (node5.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(node5.Value, "Delno")) {
                            found2 = true;
                            break;
                        }
                    }
                }
            }
            if (found2) {
                outputDocument.StartElementContentUnchecked();
                outputDocument.WriteStringUnchecked("\n                  Delno\n                ");
            }
            else {
                bool found3 = false;
                iter6.Create(context0, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (!found3 && iter6.MoveNext()) {
                    iter7.Create(iter6.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                    while (iter7.MoveNext()) {
                        node6 = SyncToNavigator(node6, iter7.Current);
                        if (node6.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(node6.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.23")) {
                            node7 = SyncToNavigator(node7, iter7.Current);
                            if (node7.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(node7.Value, "VCeloti")) {
                                found3 = true;
                                break;
                            }
                        }
                    }
                }
                if (found3) {
                    outputDocument.StartElementContentUnchecked();
                    outputDocument.WriteStringUnchecked("\n                  V celoti\n                ");
                }
            }
            // The first call closes the mode td and the second closes the row.
            outputDocument.WriteEndElement();
            outputDocument.WriteEndElement();
            outputDocument.WriteStartElementLocalName("tr");
            outputDocument.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            outputDocument.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            outputDocument.StartElementContentUnchecked();
            outputDocument.WriteStartElementUnchecked("td");
            outputDocument.StartElementContentUnchecked();
            outputDocument.WriteStringUnchecked("\n              Neupor. ponovitve:\n            ");
            outputDocument.WriteEndElementUnchecked("td");
            outputDocument.WriteStartElementUnchecked("td");
            outputDocument.WriteStartAttributeUnchecked("", "style", "");
            outputDocument.WriteStringUnchecked("padding-right:60px");
            outputDocument.WriteEndAttributeUnchecked();
            outputDocument.StartElementContentUnchecked();

            // The first ...39 entry that carries an atom-9 attribute supplies the value, even if
            // that value is empty. With no such entry, an empty string is written and the td is
            // still emitted.
            string result0 = "";
            bool found4 = false;
            iter8.Create(context0, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (!found4 && iter8.MoveNext()) {
                iter9.Create(iter8.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (iter9.MoveNext()) {
                    node8 = SyncToNavigator(node8, iter9.Current);
                    if (node8.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(node8.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.39")) {
                        node9 = SyncToNavigator(node9, iter9.Current);
                        if (node9.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8))) {
                            result0 = node9.Value;
                            found4 = true;
                            break;
                        }
                    }
                }
            }
            outputDocument.WriteStringUnchecked(result0);
            outputDocument.WriteEndElementUnchecked("td");
            outputDocument.WriteStartElementUnchecked("td");
            outputDocument.StartElementContentUnchecked();
            outputDocument.WriteStringUnchecked("\n              Online ID:\n            ");
            outputDocument.WriteEndElementUnchecked("td");
            outputDocument.WriteStartElementUnchecked("td");
            outputDocument.StartElementContentUnchecked();

            string result1 = "";
            bool found5 = false;
            iter10.Create(context0, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (!found5 && iter10.MoveNext()) {
                // This lookup reads children named by atom 6, not atom 16, under the same atom-15
                // parents.
                iter11.Create(iter10.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                while (iter11.MoveNext()) {
                    node10 = SyncToNavigator(node10, iter11.Current);
                    if (node10.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(node10.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.42")) {
                        node11 = SyncToNavigator(node11, iter11.Current);
                        if (node11.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8))) {
                            result1 = node11.Value;
                            found5 = true;
                            break;
                        }
                    }
                }
            }
            outputDocument.WriteStringUnchecked(result1);
            outputDocument.WriteEndElementUnchecked("td");
            outputDocument.WriteEndElement();
            // The combined-dispensing rows are always written after these two rows, under the same
            // context node.
            WriteCombinedDispensingRows(runtime, context0);
        }

        /// <summary>
        /// Writes up to three rows. The first is the combined-dispensing row, which appears under
        /// the conditions below. The second is the status row, which appears only for a ...38 value
        /// of "D". The third is the note row, which is always written.
        /// </summary>
        private static void WriteCombinedDispensingRows(XmlQueryRuntime runtime, XPathNavigator context0) {
            ElementContentIterator iter0 = default(ElementContentIterator);
            ElementContentIterator iter1 = default(ElementContentIterator);
            XPathNavigator node0 = default(XPathNavigator);
            XPathNavigator node1 = default(XPathNavigator);
            ElementContentIterator iter2 = default(ElementContentIterator);
            ElementContentIterator iter3 = default(ElementContentIterator);
            XPathNavigator node2 = default(XPathNavigator);
            XPathNavigator node3 = default(XPathNavigator);
            ElementContentIterator iter4 = default(ElementContentIterator);
            ElementContentIterator iter5 = default(ElementContentIterator);
            XPathNavigator node4 = default(XPathNavigator);
            XPathNavigator node5 = default(XPathNavigator);
            ElementContentIterator iter6 = default(ElementContentIterator);
            ElementContentIterator iter7 = default(ElementContentIterator);
            ElementContentIterator iter8 = default(ElementContentIterator);
            ElementContentIterator iter9 = default(ElementContentIterator);
            XPathNavigator node6 = default(XPathNavigator);
            XPathNavigator node7 = default(XPathNavigator);
            ElementContentIterator iter10 = default(ElementContentIterator);
            ElementContentIterator iter11 = default(ElementContentIterator);
            XPathNavigator node8 = default(XPathNavigator);
            XPathNavigator node9 = default(XPathNavigator);
            ElementContentIterator iter12 = default(ElementContentIterator);
            ElementContentIterator iter13 = default(ElementContentIterator);
            ElementContentIterator iter14 = default(ElementContentIterator);
            ElementContentIterator iter15 = default(ElementContentIterator);
            XPathNavigator node10 = default(XPathNavigator);
            XPathNavigator node11 = default(XPathNavigator);
            ElementContentIterator iter16 = default(ElementContentIterator);
            ElementContentIterator iter17 = default(ElementContentIterator);
            XPathNavigator node12 = default(XPathNavigator);
            XPathNavigator node13 = default(XPathNavigator);
            ElementContentIterator iter18 = default(ElementContentIterator);
            ElementContentIterator iter19 = default(ElementContentIterator);
            XPathNavigator node14 = default(XPathNavigator);
            ElementContentIterator iter20 = default(ElementContentIterator);
            XPathNavigator node15 = default(XPathNavigator);
            ElementContentIterator iter21 = default(ElementContentIterator);
            XPathNavigator node16 = default(XPathNavigator);
            ElementContentIterator iter22 = default(ElementContentIterator);
            XPathNavigator node17 = default(XPathNavigator);
            XmlQueryOutput outputDocument = runtime.Output;

            // found0, found1 and found2 form a chain over the ...53 value. Each stage runs only if
            // the previous one matched, and each scans all entries again. Worked example with one
            // entry: "3" sets all three flags. "1" stops at found2. "0" stops at found1. An empty
            // or missing value stops at found0.
            bool found0 = false;
            iter0.Create(context0, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (!found0 && iter0.MoveNext()) {
                iter1.Create(iter0.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (iter1.MoveNext()) {
                    node0 = SyncToNavigator(node0, iter1.Current);
                    if (node0.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(node0.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.53")) {
                        node1 = SyncToNavigator(node1, iter1.Current);
                        if (node1.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && !string.Equals(node1.Value, "")) {
                            found0 = true;
                            break;
                        }
                    }
                }
            }

            // Tests for a ...53 value other than "0". With several ...53 entries, the entry that
            // matches here need not be the one that matched found0.
            bool found1 = false;
            if (found0) {
                iter2.Create(context0, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (!found1 && iter2.MoveNext()) {
                    iter3.Create(iter2.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                    while (iter3.MoveNext()) {
                        node2 = SyncToNavigator(node2, iter3.Current);
                        if (node2.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(node2.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.53")) {
                            node3 = SyncToNavigator(node3, iter3.Current);
                            if (node3.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && !string.Equals(node3.Value, "0")) {
                                found1 = true;
                                break;
                            }
                        }
                    }
                }
            }

            // Tests for a ...53 value other than "1". A true result alone is enough to write the
            // combined row.
            bool found2 = false;
            if (found1) {
                iter4.Create(context0, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (!found2 && iter4.MoveNext()) {
                    iter5.Create(iter4.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                    while (iter5.MoveNext()) {
                        node4 = SyncToNavigator(node4, iter5.Current);
                        if (node4.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(node4.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.53")) {
                            node5 = SyncToNavigator(node5, iter5.Current);
                            if (node5.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && !string.Equals(node5.Value, "1")) {
                                found2 = true;
                                break;
                            }
                        }
                    }
                }
            }

            // This search runs only when found2 is false. It checks for a non-empty ...52 value at
            // the path atom 15 / 29 / 30 / 6. So a ...53 value of "1", "0" or empty still produces
            // the row when that ...52 value is present.
            bool found3 = false;
            if (!found2) {
                iter6.Create(context0, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (!found3 && iter6.MoveNext()) {
                    iter7.Create(iter6.Current, runtime.GetAtomizedName(29), runtime.GetAtomizedName(1));
                    // Every loop level tests found3, because the break below only leaves the
                    // innermost loop.
                    while (!found3 && iter7.MoveNext()) {
                        iter8.Create(iter7.Current, runtime.GetAtomizedName(30), runtime.GetAtomizedName(1));
                        while (!found3 && iter8.MoveNext()) {
                            iter9.Create(iter8.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                            while (iter9.MoveNext()) {
                                node6 = SyncToNavigator(node6, iter9.Current);
                                if (node6.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(node6.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.52")) {
                                    node7 = SyncToNavigator(node7, iter9.Current);
                                    if (node7.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && !string.Equals(node7.Value, "")) {
                                        found3 = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The row is written when the ...53 value passed all three tests, or when a ...52
            // value exists. For example, "1" with a ...52 value "X" writes the row with count "1"
            // and ID "X".
            if (found2 || found3) {
                outputDocument.WriteStartElementLocalName("tr");
                outputDocument.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
                outputDocument.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
                outputDocument.StartElementContentUnchecked();
                outputDocument.WriteStartElementUnchecked("td");
                outputDocument.StartElementContentUnchecked();
                outputDocument.WriteStringUnchecked("\n                Število združenih izdaj:\n              ");
                outputDocument.WriteEndElementUnchecked("td");
                outputDocument.WriteStartElementUnchecked("td");
                outputDocument.WriteStartAttributeUnchecked("", "style", "");
                outputDocument.WriteStringUnchecked("padding-right:60px");
                outputDocument.WriteEndAttributeUnchecked();
                outputDocument.StartElementContentUnchecked();

                // Shows the first ...53 value that has an atom-9 attribute. This value is read
                // again, so it can differ from the entry that satisfied the chain when there are
                // several entries.
                string result0 = "";
                bool found4 = false;
                iter10.Create(context0, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (!found4 && iter10.MoveNext()) {
                    iter11.Create(iter10.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                    while (iter11.MoveNext()) {
                        node8 = SyncToNavigator(node8, iter11.Current);
                        if (node8.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(node8.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.53")) {
                            node9 = SyncToNavigator(node9, iter11.Current);
                            if (node9.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8))) {
                                result0 = node9.Value;
                                found4 = true;
                                break;
                            }
                        }
                    }
                }
                outputDocument.WriteStringUnchecked(result0);
                outputDocument.WriteEndElementUnchecked("td");
                outputDocument.WriteStartElementUnchecked("td");
                outputDocument.StartElementContentUnchecked();
                outputDocument.WriteStringUnchecked("\n                ID papirnatega recepta:\n              ");
                outputDocument.WriteEndElementUnchecked("td");
                outputDocument.WriteStartElementUnchecked("td");
                outputDocument.StartElementContentUnchecked();

                // Reads the ...52 value through the same four-level path as found3. It is written
                // as empty if the row was triggered by found2 and no ...52 entry exists.
                string result1 = "";
                bool found5 = false;
                iter12.Create(context0, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (!found5 && iter12.MoveNext()) {
                    iter13.Create(iter12.Current, runtime.GetAtomizedName(29), runtime.GetAtomizedName(1));
                    while (!found5 && iter13.MoveNext()) {
                        iter14.Create(iter13.Current, runtime.GetAtomizedName(30), runtime.GetAtomizedName(1));
                        while (!found5 && iter14.MoveNext()) {
                            iter15.Create(iter14.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                            while (iter15.MoveNext()) {
                                node10 = SyncToNavigator(node10, iter15.Current);
                                if (node10.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(node10.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.52")) {
                                    node11 = SyncToNavigator(node11, iter15.Current);
                                    if (node11.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8))) {
                                        result1 = node11.Value;
                                        found5 = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                outputDocument.WriteStringUnchecked(result1);
                outputDocument.WriteEndElementUnchecked("td");
                outputDocument.WriteEndElement();
            }

            // The status row is written only when a ...38 entry has the value exactly "D". Any
            // other value, or no entry, omits the row entirely.
            bool found6 = false;
            iter16.Create(context0, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (!found6 && iter16.MoveNext()) {
                iter17.Create(iter16.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (iter17.MoveNext()) {
                    node12 = SyncToNavigator(node12, iter17.Current);
                    if (node12.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(node12.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.38")) {
                        node13 = SyncToNavigator(node13, iter17.Current);
                        if (node13.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(node13.Value, "D")) {
                            found6 = true;
                            break;
                        }
                    }
                }
            }
            if (found6) {
                outputDocument.WriteStartElementLocalName("tr");
                outputDocument.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
                outputDocument.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
                outputDocument.StartElementContentUnchecked();
                outputDocument.WriteStartElementUnchecked("td");
                outputDocument.StartElementContentUnchecked();
                outputDocument.WriteStartElementUnchecked("b");
                outputDocument.StartElementContentUnchecked();
                outputDocument.WriteStringUnchecked("Status zdravila:");
                outputDocument.WriteEndElementUnchecked("b");
                outputDocument.WriteEndElementUnchecked("td");
                outputDocument.WriteStartElementUnchecked("td");
                outputDocument.WriteStartAttributeUnchecked("", "style", "");
                outputDocument.WriteStringUnchecked("padding-right:60px");
                outputDocument.WriteEndAttributeUnchecked();
                outputDocument.StartElementContentUnchecked();
                outputDocument.WriteStringUnchecked("V PRIPRAVI");
                outputDocument.WriteEndElementUnchecked("td");
                // The two empty cells pad the row to four columns, matching the colspan="4" of the
                // note row.
                outputDocument.WriteStartElementUnchecked("td");
                outputDocument.StartElementContentUnchecked();
                outputDocument.WriteEndElementUnchecked("td");
                outputDocument.WriteStartElementUnchecked("td");
                outputDocument.StartElementContentUnchecked();
                outputDocument.WriteEndElementUnchecked("td");
                outputDocument.WriteEndElement();
            }

            // The note row is written unconditionally. Its single cell spans the four columns used
            // by the other rows.
            outputDocument.WriteStartElementLocalName("tr");
            outputDocument.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            outputDocument.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            outputDocument.StartElementContentUnchecked();
            outputDocument.WriteStartElementUnchecked("td");
            outputDocument.WriteStartAttributeUnchecked("", "colspan", "");
            outputDocument.WriteStringUnchecked("4");
            outputDocument.WriteEndAttributeUnchecked();
            outputDocument.StartElementContentUnchecked();
            // The non-breaking space keeps a visible gap between the label and the value after
            // HTML whitespace collapsing.
            outputDocument.WriteStringUnchecked("\n              Obvestilo zdravniku:\u00A0  ");

            // Walks atom 17 children with an atom-18 attribute of "REFR", then their atom 31
            // children with an atom-32 attribute of "OBS", then their atom 27 children. A
            // candidate counts only if its parent has an atom-16 child with the ...1.9.1.3.3 OID.
            // The first match wins.
            string result2 = "";
            bool found7 = false;
            iter18.Create(context0, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (!found7 && iter18.MoveNext()) {
                iter19.Create(iter18.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                while (!found7 && iter19.MoveNext()) {
                    node14 = SyncToNavigator(node14, iter19.Current);
                    // Non-"REFR" entries are skipped without ending the outer search.
                    if (!(node14.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(node14.Value, "REFR")))
                        continue;
                    iter20.Create(iter19.Current, runtime.GetAtomizedName(31), runtime.GetAtomizedName(1));
                    while (!found7 && iter20.MoveNext()) {
                        node15 = SyncToNavigator(node15, iter20.Current);
                        if (!(node15.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(8)) && string.Equals(node15.Value, "OBS")))
                            continue;
                        iter21.Create(iter20.Current, runtime.GetAtomizedName(27), runtime.GetAtomizedName(1));
                        while (!found7 && iter21.MoveNext()) {
                            node16 = SyncToNavigator(node16, iter21.Current);
                            // node16 moves up from the atom-27 node to its parent, so the OID test
                            // applies to that parent's atom-16 children.
                            if (!node16.MoveToParent())
                                continue;
                            iter22.Create(node16, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                            while (iter22.MoveNext()) {
                                node17 = SyncToNavigator(node17, iter22.Current);
                                if (node17.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(node17.Value, "1.3.6.1.4.1.19376.1.9.1.3.3")) {
                                    // The value is taken from iter21.Current and not from node16,
                                    // because node16 now sits on the parent. Value is the string
                                    // value of the atom-27 element, which is all of its descendant
                                    // text joined together.
                                    result2 = iter21.Current.Value;
                                    found7 = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // With no match, only the label and the spacing are written, and the cell is still
            // emitted.
            outputDocument.WriteStringUnchecked(result2);
            outputDocument.WriteEndElementUnchecked("td");
            outputDocument.WriteEndElement();
        }
    }
}
