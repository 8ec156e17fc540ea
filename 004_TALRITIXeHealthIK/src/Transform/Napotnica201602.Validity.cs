/*
 * Renders three boxes of an HTML fragment, titled "4 - NAPOTNICA", "5 - VELJAVNOST" and "6 - OBSEG
 * POOBLASTILA", from an XPathNavigator positioned on the source XML. Render writes through the
 * XmlQueryOutput taken from runtime.Output, and the helpers write into whatever element is open
 * when they are called, so the nesting depends on the order Render calls them in. Each value comes
 * from nested ElementContentIterator loops, one loop per path step over atomized name indices, and
 * a boolean flag checked in every loop condition stops the whole nest once a match is found. The
 * validity word and the period text are chosen by the same tests on the same paths.
 */
namespace TALRITIX.eHealth.IK.Transform {
    using System;
    using System.Xml.Xsl;
    using System.Xml.Xsl.Runtime;
    using System.Xml.XPath;
    
    
    internal static partial class Napotnica201602 {
        /// <summary>
        /// Writes the three boxes as siblings at the current output position. Every search starts
        /// again from nav rather than from an earlier result, so the order of the boxes does not
        /// change what is found.
        /// </summary>
        private static void Render(XmlQueryRuntime runtime, XPathNavigator nav) {
            // One iterator for each path step of each search. Create sets an iterator up again for
            // every parent node it is given, so the default value is only a placeholder until the
            // first Create.
            ElementContentIterator iter0_0 = default;
            ElementContentIterator iter1_0 = default;
            ElementContentIterator iter2_0 = default;
            ElementContentIterator iter3_0 = default;
            ElementContentIterator iter4_0 = default;
            ElementContentIterator iter5_0 = default;
            ElementContentIterator iter6_0 = default;
            ElementContentIterator iter7_0 = default;
            ElementContentIterator iter8_0 = default;
            ElementContentIterator iter9_0 = default;
            ElementContentIterator iter10_0 = default;
            ElementContentIterator iter11_0 = default;
            ElementContentIterator iter12_0 = default;
            ElementContentIterator iter13_0 = default;
            ElementContentIterator iter14_0 = default;
            ElementContentIterator iter15_0 = default;
            ElementContentIterator iter16_0 = default;
            ElementContentIterator iter17_0 = default;
            ElementContentIterator iter18_0 = default;
            ElementContentIterator iter19_0 = default;
            ElementContentIterator iter20_0 = default;
            ElementContentIterator iter21_0 = default;
            ElementContentIterator iter22_0 = default;
            ElementContentIterator iter23_0 = default;
            ElementContentIterator iter24_0 = default;
            ElementContentIterator iter25_0 = default;
            ElementContentIterator iter26_0 = default;
            XmlQueryOutput output = runtime.Output;
            // The outer box is opened with WriteStartElementLocalName and closed by the checked
            // WriteEndElement after its box-content div. Every element written in between must be
            // closed first so that this call pairs with this div.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box right");
            output.WriteEndAttributeUnchecked();
            // Ends the attribute list of the outer div. Only child content can follow, so a new
            // attribute must be added before this call.
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            // The box title is plain text with no lookup, so it is written whether or not the
            // source has any data.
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
            // Refers to the same output object, so the found value is written directly after the
            // bold "Št. napotnice:" label, inside box-content.
            XmlQueryOutput VoucherSequentialLevelOutput = output;
            // Stays empty when the path has no match. The label is then followed by nothing, and
            // no error is raised.
            string tmp_Item_Value_out = string.Empty;
            bool itemValueFound = false;
            // Search path: elements with atomized names 0, 2, 3, 56 and 5, each in namespace index
            // 1, then a child named 5 in namespace index 6. Each level runs over all matching
            // children until itemValueFound becomes true.
            iter0_0.Create(nav, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!itemValueFound && iter0_0.MoveNext()) {
                iter1_0.Create(iter0_0.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                while (!itemValueFound && iter1_0.MoveNext()) {
                    iter2_0.Create(iter1_0.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(1));
                    while (!itemValueFound && iter2_0.MoveNext()) {
                        iter3_0.Create(iter2_0.Current, runtime.GetAtomizedName(56), runtime.GetAtomizedName(1));
                        while (!itemValueFound && iter3_0.MoveNext()) {
                            iter4_0.Create(iter3_0.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                            while (!itemValueFound && iter4_0.MoveNext()) {
                                iter5_0.Create(iter4_0.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                // Only the first innermost child is read. If the first qualifying
                                // parent has two such children, the first one's value is taken and
                                // the search ends.
                                if (iter5_0.MoveNext()) {
                                    // An element's XPathNavigator.Value is the joined text of all
                                    // its descendant text nodes, so nested markup is flattened
                                    // into one string.
                                    tmp_Item_Value_out = iter5_0.Current.Value;
                                    itemValueFound = true;
                                }
                            }
                        }
                    }
                }
            }
            // Written even when it is empty, which leaves the label with no value after it.
            VoucherSequentialLevelOutput.WriteStringUnchecked(tmp_Item_Value_out);
            // The line break separates the number from the "Zdravnik:" label. That label closes
            // this box with no value after it.
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Zdravnik:");
            output.WriteEndElementUnchecked("b");
            // Closes box-content. The next call closes the outer box, leaving the output at the
            // same depth as before this box.
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // The second box declares its namespaces with the checked WriteNamespaceDeclaration.
            // Its content div is written by the helper, not here.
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
            // Opens and closes its own box-content div, then returns with this outer box still
            // open for the WriteEndElement that follows.
            RenderRule_activity_time_LimitedPeriodNestedLevelOutput(runtime, nav);
            output.WriteEndElement();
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
            // Each scope number is appended to this div's text after the label, so the numbers set
            // decide what follows "Obseg poobl.:".
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Obseg poobl.:");
            output.WriteEndElementUnchecked("b");
            // Three independent searches follow. Each uses names 0, 8, 18 and 57, differs only in
            // the fifth step (58, 59 or 60), and ends at 5, 5. A flag becomes true when any node
            // at the end of its path has the string value "true" exactly: the compare is ordinal
            // and case-sensitive, so "True" or " true" does not count.
            bool scopeForVoucherIssuer = false;
            // Restarts from nav, independent of the voucher search above. Reusing an earlier
            // iterator here would continue from where that search stopped.
            iter6_0.Create(nav, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!scopeForVoucherIssuer && iter6_0.MoveNext()) {
                iter7_0.Create(iter6_0.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (!scopeForVoucherIssuer && iter7_0.MoveNext()) {
                    iter8_0.Create(iter7_0.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                    while (!scopeForVoucherIssuer && iter8_0.MoveNext()) {
                        iter9_0.Create(iter8_0.Current, runtime.GetAtomizedName(57), runtime.GetAtomizedName(1));
                        while (!scopeForVoucherIssuer && iter9_0.MoveNext()) {
                            iter10_0.Create(iter9_0.Current, runtime.GetAtomizedName(58), runtime.GetAtomizedName(1));
                            while (!scopeForVoucherIssuer && iter10_0.MoveNext()) {
                                iter11_0.Create(iter10_0.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!scopeForVoucherIssuer && iter11_0.MoveNext()) {
                                    iter12_0.Create(iter11_0.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                    // Unlike the voucher search, the last step goes on through
                                    // every child until one equals "true", not just the first.
                                    while (!scopeForVoucherIssuer && iter12_0.MoveNext()) {
                                        if (string.Equals(iter12_0.Current.Value, "true")) {
                                            scopeForVoucherIssuer = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Only the first number carries a leading newline. With all three flags set the text
            // is "\n1\n     2\n     3\n     ". With none set the label stands alone.
            if (scopeForVoucherIssuer) {
                output.WriteStringUnchecked("\n1\n     ");
            }
            // Same path as the search above except for the fifth step, name 59, and it has its own
            // iterators. Its result does not depend on whether "1" was written.
            bool scopeForCareOrganization = false;
            iter13_0.Create(nav, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!scopeForCareOrganization && iter13_0.MoveNext()) {
                iter14_0.Create(iter13_0.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (!scopeForCareOrganization && iter14_0.MoveNext()) {
                    iter15_0.Create(iter14_0.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                    while (!scopeForCareOrganization && iter15_0.MoveNext()) {
                        iter16_0.Create(iter15_0.Current, runtime.GetAtomizedName(57), runtime.GetAtomizedName(1));
                        while (!scopeForCareOrganization && iter16_0.MoveNext()) {
                            iter17_0.Create(iter16_0.Current, runtime.GetAtomizedName(59), runtime.GetAtomizedName(1));
                            while (!scopeForCareOrganization && iter17_0.MoveNext()) {
                                iter18_0.Create(iter17_0.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!scopeForCareOrganization && iter18_0.MoveNext()) {
                                    iter19_0.Create(iter18_0.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                    while (!scopeForCareOrganization && iter19_0.MoveNext()) {
                                        if (string.Equals(iter19_0.Current.Value, "true")) {
                                            scopeForCareOrganization = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Written with no leading newline. With only this flag set the text after the label
            // starts directly with "2".
            if (scopeForCareOrganization) {
                output.WriteStringUnchecked("2\n     ");
            }
            // Third independent search, fifth step name 60. It is decided only by its own path.
            bool scopeForPlaceOfService = false;
            iter20_0.Create(nav, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!scopeForPlaceOfService && iter20_0.MoveNext()) {
                iter21_0.Create(iter20_0.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (!scopeForPlaceOfService && iter21_0.MoveNext()) {
                    iter22_0.Create(iter21_0.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                    while (!scopeForPlaceOfService && iter22_0.MoveNext()) {
                        iter23_0.Create(iter22_0.Current, runtime.GetAtomizedName(57), runtime.GetAtomizedName(1));
                        while (!scopeForPlaceOfService && iter23_0.MoveNext()) {
                            iter24_0.Create(iter23_0.Current, runtime.GetAtomizedName(60), runtime.GetAtomizedName(1));
                            while (!scopeForPlaceOfService && iter24_0.MoveNext()) {
                                iter25_0.Create(iter24_0.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!scopeForPlaceOfService && iter25_0.MoveNext()) {
                                    iter26_0.Create(iter25_0.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                    while (!scopeForPlaceOfService && iter26_0.MoveNext()) {
                                        if (string.Equals(iter26_0.Current.Value, "true")) {
                                            scopeForPlaceOfService = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Each number is independent, so "1" and "3" can appear without "2".
            if (scopeForPlaceOfService) {
                output.WriteStringUnchecked("3\n     ");
            }
            // Closes box-content. The checked WriteEndElement after it closes the third outer box.
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Writes the validity box's content div: the "Veljavnost:" label and at most one validity
        /// word, then a line break, the "Perioda: " label and the period text from the next helper.
        /// The div is opened and closed here, so the caller only closes the outer box.
        /// </summary>
        private static void RenderRule_activity_time_LimitedPeriodNestedLevelOutput(XmlQueryRuntime runtime, XPathNavigator nav) {
            ElementContentIterator iter0_0 = default;
            ElementContentIterator iter1_0 = default;
            ElementContentIterator iter2_0 = default;
            ElementContentIterator iter3_0 = default;
            ElementContentIterator iter4_0 = default;
            ElementContentIterator iter5_0 = default;
            ElementContentIterator iter6_0 = default;
            ElementContentIterator iter7_0 = default;
            ElementContentIterator iter8_0 = default;
            ElementContentIterator iter9_0 = default;
            ElementContentIterator iter10_0 = default;
            ElementContentIterator iter11_0 = default;
            ElementContentIterator iter12_0 = default;
            ElementContentIterator iter13_0 = default;
            ElementContentIterator iter14_0 = default;
            ElementContentIterator iter15_0 = default;
            ElementContentIterator iter16_0 = default;
            ElementContentIterator iter17_0 = default;
            ElementContentIterator iter18_0 = default;
            ElementContentIterator iter19_0 = default;
            ElementContentIterator iter20_0 = default;
            ElementContentIterator iter21_0 = default;
            ElementContentIterator iter22_0 = default;
            ElementContentIterator iter23_0 = default;
            ElementContentIterator iter24_0 = default;
            ElementContentIterator iter25_0 = default;
            ElementContentIterator iter26_0 = default;
            ElementContentIterator iter27_0 = default;
            ElementContentIterator iter28_0 = default;
            ElementContentIterator iter29_0 = default;
            ElementContentIterator iter30_0 = default;
            ElementContentIterator iter31_0 = default;
            ElementContentIterator iter32_0 = default;
            ElementContentIterator iter33_0 = default;
            ElementContentIterator iter34_0 = default;
            ElementContentIterator iter35_0 = default;
            ElementContentIterator iter36_0 = default;
            ElementContentIterator iter37_0 = default;
            ElementContentIterator iter38_0 = default;
            XmlQueryOutput output = runtime.Output;
            // Opened with WriteStartElementLocalName and closed by the checked WriteEndElement at
            // the end of this method, so all output from the called helper falls inside this div.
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
            // The period value, found at names 0, 8, 18, 61, 62, 5, 5 in namespace index 1. It
            // stays empty when absent, and an empty value can never translate to "99", so the
            // first test is skipped.
            string tmp_Item_Value_out = string.Empty;
            bool itemValueFound = false;
            iter0_0.Create(nav, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!itemValueFound && iter0_0.MoveNext()) {
                iter1_0.Create(iter0_0.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (!itemValueFound && iter1_0.MoveNext()) {
                    iter2_0.Create(iter1_0.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                    while (!itemValueFound && iter2_0.MoveNext()) {
                        iter3_0.Create(iter2_0.Current, runtime.GetAtomizedName(61), runtime.GetAtomizedName(1));
                        while (!itemValueFound && iter3_0.MoveNext()) {
                            iter4_0.Create(iter3_0.Current, runtime.GetAtomizedName(62), runtime.GetAtomizedName(1));
                            while (!itemValueFound && iter4_0.MoveNext()) {
                                iter5_0.Create(iter4_0.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!itemValueFound && iter5_0.MoveNext()) {
                                    iter6_0.Create(iter5_0.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    // Only the first child of the last step is read. Its full text
                                    // value is kept and the search ends.
                                    if (iter6_0.MoveNext()) {
                                        tmp_Item_Value_out = iter6_0.Current.Value;
                                        itemValueFound = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Set only when the first "TRAJNA" is written, and then the whole chain below is
            // skipped. With the else branches below, this allows at most one validity word.
            bool permanentWritten = false;
            // Translate deletes every P and every M and leaves the other characters. "P99M"
            // becomes "99" and passes. "P9M" becomes "9" and "99D" stays "99D", and both fail,
            // because the compare is exact and ordinal.
            if (string.Equals(XsltFunctions.Translate(tmp_Item_Value_out, @"PM", string.Empty), "99")) {
                bool isPermanent = false;
                iter7_0.Create(nav, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!isPermanent && iter7_0.MoveNext()) {
                    iter8_0.Create(iter7_0.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                    while (!isPermanent && iter8_0.MoveNext()) {
                        iter9_0.Create(iter8_0.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                        while (!isPermanent && iter9_0.MoveNext()) {
                            iter10_0.Create(iter9_0.Current, runtime.GetAtomizedName(61), runtime.GetAtomizedName(1));
                            while (!isPermanent && iter10_0.MoveNext()) {
                                iter11_0.Create(iter10_0.Current, runtime.GetAtomizedName(63), runtime.GetAtomizedName(1));
                                while (!isPermanent && iter11_0.MoveNext()) {
                                    iter12_0.Create(iter11_0.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    while (!isPermanent && iter12_0.MoveNext()) {
                                        iter13_0.Create(iter12_0.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                        while (!isPermanent && iter13_0.MoveNext()) {
                                            iter14_0.Create(iter13_0.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                            while (!isPermanent && iter14_0.MoveNext()) {
                                                if (string.Equals(iter14_0.Current.Value, "at0.0.0.66")) {
                                                    isPermanent = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (isPermanent) {
                    output.WriteStringUnchecked("\nTRAJNA\n     ");
                    permanentWritten = true;
                }
            }
            if (!permanentWritten) {
                bool isWithTimeLimit = false;
                iter15_0.Create(nav, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!isWithTimeLimit && iter15_0.MoveNext()) {
                    iter16_0.Create(iter15_0.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                    while (!isWithTimeLimit && iter16_0.MoveNext()) {
                        iter17_0.Create(iter16_0.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                        while (!isWithTimeLimit && iter17_0.MoveNext()) {
                            iter18_0.Create(iter17_0.Current, runtime.GetAtomizedName(61), runtime.GetAtomizedName(1));
                            while (!isWithTimeLimit && iter18_0.MoveNext()) {
                                iter19_0.Create(iter18_0.Current, runtime.GetAtomizedName(63), runtime.GetAtomizedName(1));
                                while (!isWithTimeLimit && iter19_0.MoveNext()) {
                                    iter20_0.Create(iter19_0.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    while (!isWithTimeLimit && iter20_0.MoveNext()) {
                                        iter21_0.Create(iter20_0.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                        while (!isWithTimeLimit && iter21_0.MoveNext()) {
                                            iter22_0.Create(iter21_0.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                            while (!isWithTimeLimit && iter22_0.MoveNext()) {
                                                if (string.Equals(iter22_0.Current.Value, "at0.0.0.65")) {
                                                    isWithTimeLimit = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The first match wins. The searches for .66 and .67 then do not run at all.
                if (isWithTimeLimit) {
                    output.WriteStringUnchecked("\nENKRATNA\n\t\t\t ");
                } else {
                    bool isOnDemand = false;
                    iter23_0.Create(nav, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                    while (!isOnDemand && iter23_0.MoveNext()) {
                        iter24_0.Create(iter23_0.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                        while (!isOnDemand && iter24_0.MoveNext()) {
                            iter25_0.Create(iter24_0.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                            while (!isOnDemand && iter25_0.MoveNext()) {
                                iter26_0.Create(iter25_0.Current, runtime.GetAtomizedName(61), runtime.GetAtomizedName(1));
                                while (!isOnDemand && iter26_0.MoveNext()) {
                                    iter27_0.Create(iter26_0.Current, runtime.GetAtomizedName(63), runtime.GetAtomizedName(1));
                                    while (!isOnDemand && iter27_0.MoveNext()) {
                                        iter28_0.Create(iter27_0.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                        while (!isOnDemand && iter28_0.MoveNext()) {
                                            iter29_0.Create(iter28_0.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                            while (!isOnDemand && iter29_0.MoveNext()) {
                                                iter30_0.Create(iter29_0.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                while (!isOnDemand && iter30_0.MoveNext()) {
                                                    if (string.Equals(iter30_0.Current.Value, "at0.0.0.66")) {
                                                        isOnDemand = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (isOnDemand) {
                        output.WriteStringUnchecked("\nS TRAJANJEM\n\t\t\t ");
                    } else {
                        bool isPermanentPeriod = false;
                        iter31_0.Create(nav, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                        while (!isPermanentPeriod && iter31_0.MoveNext()) {
                            iter32_0.Create(iter31_0.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                            while (!isPermanentPeriod && iter32_0.MoveNext()) {
                                iter33_0.Create(iter32_0.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                                while (!isPermanentPeriod && iter33_0.MoveNext()) {
                                    iter34_0.Create(iter33_0.Current, runtime.GetAtomizedName(61), runtime.GetAtomizedName(1));
                                    while (!isPermanentPeriod && iter34_0.MoveNext()) {
                                        iter35_0.Create(iter34_0.Current, runtime.GetAtomizedName(63), runtime.GetAtomizedName(1));
                                        while (!isPermanentPeriod && iter35_0.MoveNext()) {
                                            iter36_0.Create(iter35_0.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                            while (!isPermanentPeriod && iter36_0.MoveNext()) {
                                                iter37_0.Create(iter36_0.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                                while (!isPermanentPeriod && iter37_0.MoveNext()) {
                                                    iter38_0.Create(iter37_0.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                    while (!isPermanentPeriod && iter38_0.MoveNext()) {
                                                        if (string.Equals(iter38_0.Current.Value, "at0.0.0.67")) {
                                                            isPermanentPeriod = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (isPermanentPeriod) {
                            // The tab and space padding differs from the first "TRAJNA" text, but
                            // the word is the same.
                            output.WriteStringUnchecked("\nTRAJNA\n\t\t\t ");
                        }
                    }
                }
            }
            // The line break and the "Perioda: " label are written in every branch, even when no
            // validity word was found.
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Perioda: ");
            output.WriteEndElementUnchecked("b");
            // Writes the period text only in the "S TRAJANJEM" case. It runs its own searches from
            // nav, because nothing found here is passed to it.
            RenderRule_rule_repetitionIfNotRule__Permanent__repeat(runtime, nav);
            // Closes the box-content div opened at the start of this method. The caller then
            // closes the surrounding validity box.
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Writes the period after the "Perioda: " label, as text inside the caller's box-content
        /// div, which the caller closes. The value is the one the caller tests for "99", with every
        /// P and M removed, so "P3M" is written as "3". It is written only when the validity is not
        /// permanent and not one-off, that is exactly when the caller wrote "S TRAJANJEM".
        /// </summary>
        private static void RenderRule_rule_repetitionIfNotRule__Permanent__repeat(XmlQueryRuntime runtime, XPathNavigator nav) {
            // Uses the same output as its caller, so the period text follows the "Perioda: " label
            // directly inside the open box-content div.
            XmlQueryOutput output = runtime.Output;
            // Same path and namespace index (1 at every step) as tmp_Item_Value_out in the caller.
            string period = FindValue(runtime, nav, new int[] { 0, 8, 18, 61, 62, 5, 5 }, null) ?? string.Empty;
            // A null from FindValue has already become an empty string, so Translate always
            // receives a string, and an absent period writes nothing visible.
            string repeat = XsltFunctions.Translate(period, @"PM", string.Empty);
            // Same path as the validity-code searches in the caller.
            int[] codePath = { 0, 8, 18, 61, 63, 5, 15, 16 };
            // Permanent: "99" with at0.0.0.66, the caller's first "TRAJNA" test.
            if (string.Equals(repeat, "99") && FindValue(runtime, nav, codePath, "at0.0.0.66") != null) {
                // Returns without writing, so "Perioda: " has nothing after it when the validity
                // word was the first "TRAJNA".
                return;
            }
            // One-off: at0.0.0.65, the caller's "ENKRATNA".
            if (FindValue(runtime, nav, codePath, "at0.0.0.65") != null) {
                return;
            }
            // With a duration: at0.0.0.66, the caller's "S TRAJANJEM". With no code, or with
            // at0.0.0.67 alone, nothing is written and the label stands alone.
            if (FindValue(runtime, nav, codePath, "at0.0.0.66") != null) {
                // The stripped value is written, not the raw one. Any character other than P or M
                // is kept, so "P1Y" is written as "1Y".
                output.WriteStringUnchecked(repeat);
            }
        }
    }
}
