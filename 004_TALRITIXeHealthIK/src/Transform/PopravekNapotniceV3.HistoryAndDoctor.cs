/*
 * Writes HTML fragments into the runtime's shared XmlQueryOutput. There are four titled boxes that
 * each show the first text value found under one field, a right-floated issue date formatted as
 * day.month.year, and a doctor box whose type word comes from the first of four code strings found
 * in a fixed order. Each value is located by nesting ElementContentIterator loops over child
 * elements named through runtime.GetAtomizedName, stopping at the first hit and falling back to an
 * empty string or to no text. All methods write straight into one output stream, so the order of
 * start and end calls decides the nesting. WriteDoctorBox also calls WriteDoctorDetails and
 * WriteInsuredPersonAndPeriod, which write into that same stream.
 */
namespace TALRITIX.eHealth.IK.Transform {
    
    
    internal static partial class PopravekNapotniceV3 {
        
        /// <summary>
        /// Writes four boxes in a fixed order, titled 7 to 10, each built the same way: an outer
        /// div with namespace declarations and a top margin, a box-white div, a box-title div with
        /// the heading, and a box-content div holding one text value. The boxes differ only in the
        /// field name looked up at the fifth level (atomized names 30, 31, 32, 33). The path above
        /// it (names 0, 18, 19, 20) and the value step (name 5) are shared, all paired with
        /// namespace name 1.
        /// </summary>
        private static void WriteHistorySections(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
            // There is one iterator per level and per box. Each is a struct held in a local, and
            // Create re-points it at a new parent every time the loop above advances, so no
            // iterator carries state from one box into another.
            System.Xml.Xsl.Runtime.ElementContentIterator vaccinationRoot = default;
            System.Xml.Xsl.Runtime.ElementContentIterator vaccinationSection = default;
            System.Xml.Xsl.Runtime.ElementContentIterator vaccinationEntry = default;
            System.Xml.Xsl.Runtime.ElementContentIterator vaccinationItem = default;
            System.Xml.Xsl.Runtime.ElementContentIterator vaccinationField = default;
            System.Xml.Xsl.Runtime.ElementContentIterator vaccinationValue = default;
            System.Xml.Xsl.Runtime.ElementContentIterator familyRoot = default;
            System.Xml.Xsl.Runtime.ElementContentIterator familySection = default;
            System.Xml.Xsl.Runtime.ElementContentIterator familyEntry = default;
            System.Xml.Xsl.Runtime.ElementContentIterator familyItem = default;
            System.Xml.Xsl.Runtime.ElementContentIterator familyField = default;
            System.Xml.Xsl.Runtime.ElementContentIterator familyValue = default;
            System.Xml.Xsl.Runtime.ElementContentIterator medicationRoot = default;
            System.Xml.Xsl.Runtime.ElementContentIterator medicationSection = default;
            System.Xml.Xsl.Runtime.ElementContentIterator medicationEntry = default;
            System.Xml.Xsl.Runtime.ElementContentIterator medicationItem = default;
            System.Xml.Xsl.Runtime.ElementContentIterator medicationField = default;
            System.Xml.Xsl.Runtime.ElementContentIterator medicationValue = default;
            System.Xml.Xsl.Runtime.ElementContentIterator allergyRoot = default;
            System.Xml.Xsl.Runtime.ElementContentIterator allergySection = default;
            System.Xml.Xsl.Runtime.ElementContentIterator allergyEntry = default;
            System.Xml.Xsl.Runtime.ElementContentIterator allergyItem = default;
            System.Xml.Xsl.Runtime.ElementContentIterator allergyField = default;
            System.Xml.Xsl.Runtime.ElementContentIterator allergyValue = default;
            // Every write below goes to this one output, so each started element must be ended in
            // reverse order before the next box begins.
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            // The outer div is opened with WriteStartElementLocalName and later closed by the
            // plain WriteEndElement. The inner divs are opened and closed with the Unchecked calls
            // that take the element name.
            output.WriteStartElementLocalName("div");
            // The four namespace declarations sit on the outer div of each box, so they are in
            // scope for everything written inside it.
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            // Each attribute value is written between a start and an end attribute call.
            // StartElementContentUnchecked then ends the start tag, so all attributes of an
            // element must come before it.
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:830px;margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:830px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-white");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // box-title holds only the heading text and is closed at once, before box-content
            // opens as its sibling inside box-white.
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // The heading is a fixed literal; the number in it is display text only and drives no
            // logic.
            output.WriteStringUnchecked("7. Cepljenja");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // This is an alias of output, not a new writer; text written through it lands in the
            // box-content div opened just above.
            System.Xml.Xsl.Runtime.XmlQueryOutput vaccinationsOutput = output;
            // The search starts at the children of current rather than the document root, so the
            // result depends on the node the caller passes in.
            vaccinationRoot.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            string vaccinations = null;
            // Every loop condition tests vaccinations == null first, so the whole nest unwinds as
            // soon as a value is found and the result is the first match in depth-first document
            // order. For example, with two matching fields under one item, only the first field's
            // value is shown.
            while (vaccinations == null && vaccinationRoot.MoveNext()) {
                // Create is called again for every root child, re-pointing the same iterator at a
                // new parent; each deeper level does the same for each child of the level above.
                vaccinationSection.Create(vaccinationRoot.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                while (vaccinations == null && vaccinationSection.MoveNext()) {
                    vaccinationEntry.Create(vaccinationSection.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                    while (vaccinations == null && vaccinationEntry.MoveNext()) {
                        vaccinationItem.Create(vaccinationEntry.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                        while (vaccinations == null && vaccinationItem.MoveNext()) {
                            // Field name 30 is the only step that sets this box apart from the
                            // three after it.
                            vaccinationField.Create(vaccinationItem.Current, runtime.GetAtomizedName(30), runtime.GetAtomizedName(1));
                            while (vaccinations == null && vaccinationField.MoveNext()) {
                                vaccinationValue.Create(vaccinationField.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                // Only the first name-5 child of a field is read. A field with
                                // none leaves vaccinations null, and the loop moves on to the next
                                // field.
                                if (vaccinationValue.MoveNext()) {
                                    // Value on an element navigator is the concatenated text of
                                    // all its descendants, not just its first text node.
                                    vaccinations = vaccinationValue.Current.Value;
                                }
                            }
                        }
                    }
                }
            }
            // No match gives an empty box-content div rather than an omitted box; the heading is
            // written either way.
            if (vaccinations == null) {
                vaccinations = "";
            }
            // The value is written as the plain text of box-content, with no formatting or
            // trimming.
            vaccinationsOutput.WriteStringUnchecked(vaccinations);
            // These two ends close box-content and then box-white. The WriteEndElement after them
            // closes the outer div, so this box is complete before the next one starts.
            output.WriteEndElementUnchecked("div");
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // Second box, with the same markup as the first; only the heading and the field name
            // (atomized name 31) differ.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:830px;margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:830px;");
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
            // The same alias pattern as the first box. familyHistory is a separate local, so the
            // first box's result cannot carry over.
            System.Xml.Xsl.Runtime.XmlQueryOutput familyHistoryOutput = output;
            familyRoot.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            string familyHistory = null;
            // The same first-match rule as the first box applies: the null test in every condition
            // stops all levels once familyHistory is set.
            while (familyHistory == null && familyRoot.MoveNext()) {
                familySection.Create(familyRoot.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                while (familyHistory == null && familySection.MoveNext()) {
                    familyEntry.Create(familySection.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                    while (familyHistory == null && familyEntry.MoveNext()) {
                        familyItem.Create(familyEntry.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                        while (familyHistory == null && familyItem.MoveNext()) {
                            // Field name 31 selects this box's field; the steps above it match the
                            // first box exactly.
                            familyField.Create(familyItem.Current, runtime.GetAtomizedName(31), runtime.GetAtomizedName(1));
                            while (familyHistory == null && familyField.MoveNext()) {
                                familyValue.Create(familyField.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                if (familyValue.MoveNext()) {
                                    familyHistory = familyValue.Current.Value;
                                }
                            }
                        }
                    }
                }
            }
            // The empty fallback keeps the box present with an empty content area.
            if (familyHistory == null) {
                familyHistory = "";
            }
            // The found text, or the empty fallback, becomes the only content of box-content.
            familyHistoryOutput.WriteStringUnchecked(familyHistory);
            output.WriteEndElementUnchecked("div");
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // Third box, again with the same markup, looking up field name 32 under the same path.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:830px;margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:830px;");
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
            System.Xml.Xsl.Runtime.XmlQueryOutput medicationsOutput = output;
            medicationRoot.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            string medications = null;
            // The search stops at the first field under the path that has a name-5 child, as in
            // the boxes before it.
            while (medications == null && medicationRoot.MoveNext()) {
                medicationSection.Create(medicationRoot.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                while (medications == null && medicationSection.MoveNext()) {
                    medicationEntry.Create(medicationSection.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                    while (medications == null && medicationEntry.MoveNext()) {
                        medicationItem.Create(medicationEntry.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                        while (medications == null && medicationItem.MoveNext()) {
                            // Field name 32 is the only step that differs from the other three
                            // boxes.
                            medicationField.Create(medicationItem.Current, runtime.GetAtomizedName(32), runtime.GetAtomizedName(1));
                            while (medications == null && medicationField.MoveNext()) {
                                medicationValue.Create(medicationField.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                if (medicationValue.MoveNext()) {
                                    medications = medicationValue.Current.Value;
                                }
                            }
                        }
                    }
                }
            }
            // With no match, the heading is still written with an empty content area.
            if (medications == null) {
                medications = "";
            }
            medicationsOutput.WriteStringUnchecked(medications);
            output.WriteEndElementUnchecked("div");
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // Fourth and last box, looking up field name 33 under the same path.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:830px;margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:830px;");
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
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            System.Xml.Xsl.Runtime.XmlQueryOutput allergiesOutput = output;
            allergyRoot.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            string allergies = null;
            // The same nested first-match search, ending once allergies is non-null.
            while (allergies == null && allergyRoot.MoveNext()) {
                allergySection.Create(allergyRoot.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                while (allergies == null && allergySection.MoveNext()) {
                    allergyEntry.Create(allergySection.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                    while (allergies == null && allergyEntry.MoveNext()) {
                        allergyItem.Create(allergyEntry.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                        while (allergies == null && allergyItem.MoveNext()) {
                            // Field name 33 is the only step that differs from the other three
                            // boxes.
                            allergyField.Create(allergyItem.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(1));
                            while (allergies == null && allergyField.MoveNext()) {
                                allergyValue.Create(allergyField.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                if (allergyValue.MoveNext()) {
                                    allergies = allergyValue.Current.Value;
                                }
                            }
                        }
                    }
                }
            }
            // With no match, the box stays in the output with empty content.
            if (allergies == null) {
                allergies = "";
            }
            allergiesOutput.WriteStringUnchecked(allergies);
            output.WriteEndElementUnchecked("div");
            output.WriteEndElementUnchecked("div");
            // After this end, all four boxes are closed and the method leaves no element open.
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Writes a right-floated span with a bold label, followed by the issue date as
        /// day.month.year. Unlike the boxes above, the lookup starts from the document root rather
        /// than from current.
        /// </summary>
        private static void WriteIssueDate(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
            System.Xml.Xsl.Runtime.ElementContentIterator dateRoot = default;
            // Starts as null and is set from SyncToNavigator's result before the search begins.
            System.Xml.XPath.XPathNavigator rootNavigator = default;
            System.Xml.Xsl.Runtime.ElementContentIterator dateSection = default;
            System.Xml.Xsl.Runtime.ElementContentIterator dateEntry = default;
            System.Xml.Xsl.Runtime.ElementContentIterator dateItem = default;
            System.Xml.Xsl.Runtime.ElementContentIterator dateValue = default;
            System.Xml.Xsl.Runtime.ElementContentIterator dateText = default;
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("span");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("float:right;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Datum izdaje napotnice: ");
            output.WriteEndElementUnchecked("b");
            System.Xml.Xsl.Runtime.XmlQueryOutput dateOutput = output;
            // MoveToRoot on the navigator returned by SyncToNavigator puts the search at the
            // document root. The path of names 0, 2, 3, 34 is therefore matched from the top,
            // whatever node current is.
            rootNavigator = SyncToNavigator(rootNavigator, current);
            rootNavigator.MoveToRoot();
            // dateRoot iterates the root's children named 0, the same first step the boxes use
            // from current.
            dateRoot.Create(rootNavigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            string issueDate = null;
            // The same first-match rule applies: each condition checks issueDate == null, so only
            // the first date found in document order is used.
            while (issueDate == null && dateRoot.MoveNext()) {
                dateSection.Create(dateRoot.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                while (issueDate == null && dateSection.MoveNext()) {
                    dateEntry.Create(dateSection.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(1));
                    while (issueDate == null && dateEntry.MoveNext()) {
                        // Name 34 picks the date field; the steps above it (names 2 and 3) also
                        // differ from the boxes' path.
                        dateItem.Create(dateEntry.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(1));
                        while (issueDate == null && dateItem.MoveNext()) {
                            // This step and the next both use local name 5, but the next one pairs
                            // it with namespace name 6 instead of 1, so the text is read from a
                            // name-5 element in that other namespace nested inside a name-5
                            // element.
                            dateValue.Create(dateItem.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                            while (issueDate == null && dateValue.MoveNext()) {
                                // Only the first matching child is read; if a value element has
                                // none, the loop tries the next one.
                                dateText.Create(dateValue.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                if (dateText.MoveNext()) {
                                    issueDate = dateText.Current.Value;
                                }
                            }
                        }
                    }
                }
            }
            // The empty fallback still passes through Substring and MSFormatDateTime below, and
            // the bold label is written regardless.
            if (issueDate == null) {
                issueDate = "";
            }
            // Substring is 1-based as in XPath and keeps at most the first 19 characters; for
            // example, a 25-character value keeps characters 1 to 19 and drops the last 6.
            // MSFormatDateTime then formats that text with the pattern dd.MM.yyyy, an empty
            // language string, and true so it is treated as a date.
            dateOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltFunctions.MSFormatDateTime(System.Xml.Xsl.Runtime.XsltFunctions.Substring(issueDate, 1, 19), "dd.MM.yyyy", "", true));
            // Closes the span; the bold label was closed earlier, so the date text sits directly
            // in the span after it.
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Writes box 2, the doctor box: a "Tip zdravnika:" line with the doctor type, a line
        /// break, then "Zdravnik:" followed by WriteDoctorDetails's output. WriteInsuredPersonAndPeriod is called only after the box is
        /// closed.
        /// </summary>
        private static void WriteDoctorBox(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
            // Four iterator sets, one per doctor type searched, all walk the same path of names 0,
            // 8, 9, 10, 24, 25, 5, 15, 16 from current; only the code string compared at the end
            // differs.
            System.Xml.Xsl.Runtime.ElementContentIterator personalRoot = default;
            System.Xml.Xsl.Runtime.ElementContentIterator personalSection = default;
            System.Xml.Xsl.Runtime.ElementContentIterator personalEntry = default;
            System.Xml.Xsl.Runtime.ElementContentIterator personalData = default;
            System.Xml.Xsl.Runtime.ElementContentIterator personalCluster = default;
            System.Xml.Xsl.Runtime.ElementContentIterator personalElement = default;
            System.Xml.Xsl.Runtime.ElementContentIterator personalValue = default;
            System.Xml.Xsl.Runtime.ElementContentIterator personalCode = default;
            System.Xml.Xsl.Runtime.ElementContentIterator personalCodeString = default;
            System.Xml.Xsl.Runtime.ElementContentIterator substituteRoot = default;
            System.Xml.Xsl.Runtime.ElementContentIterator substituteSection = default;
            System.Xml.Xsl.Runtime.ElementContentIterator substituteEntry = default;
            System.Xml.Xsl.Runtime.ElementContentIterator substituteData = default;
            System.Xml.Xsl.Runtime.ElementContentIterator substituteCluster = default;
            System.Xml.Xsl.Runtime.ElementContentIterator substituteElement = default;
            System.Xml.Xsl.Runtime.ElementContentIterator substituteValue = default;
            System.Xml.Xsl.Runtime.ElementContentIterator substituteCode = default;
            System.Xml.Xsl.Runtime.ElementContentIterator substituteCodeString = default;
            System.Xml.Xsl.Runtime.ElementContentIterator emergencyRoot = default;
            System.Xml.Xsl.Runtime.ElementContentIterator emergencySection = default;
            System.Xml.Xsl.Runtime.ElementContentIterator emergencyEntry = default;
            System.Xml.Xsl.Runtime.ElementContentIterator emergencyData = default;
            System.Xml.Xsl.Runtime.ElementContentIterator emergencyCluster = default;
            System.Xml.Xsl.Runtime.ElementContentIterator emergencyElement = default;
            System.Xml.Xsl.Runtime.ElementContentIterator emergencyValue = default;
            System.Xml.Xsl.Runtime.ElementContentIterator emergencyCode = default;
            System.Xml.Xsl.Runtime.ElementContentIterator emergencyCodeString = default;
            System.Xml.Xsl.Runtime.ElementContentIterator referringRoot = default;
            System.Xml.Xsl.Runtime.ElementContentIterator referringSection = default;
            System.Xml.Xsl.Runtime.ElementContentIterator referringEntry = default;
            System.Xml.Xsl.Runtime.ElementContentIterator referringData = default;
            System.Xml.Xsl.Runtime.ElementContentIterator referringCluster = default;
            System.Xml.Xsl.Runtime.ElementContentIterator referringElement = default;
            System.Xml.Xsl.Runtime.ElementContentIterator referringValue = default;
            System.Xml.Xsl.Runtime.ElementContentIterator referringCode = default;
            System.Xml.Xsl.Runtime.ElementContentIterator referringCodeString = default;
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            // The outer div has the class box right and holds the title div and the box-content
            // div; the namespace declarations go on it as on the other boxes.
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
            output.WriteStringUnchecked("2 - ZDRAVNIK");
            output.WriteEndElementUnchecked("div");
            // box-content is opened with WriteStartElementLocalName, so it is closed by the plain
            // WriteEndElement, not by an Unchecked end with a name.
            output.WriteStartElementLocalName("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Tip zdravnika:");
            output.WriteEndElementUnchecked("b");
            // This space is written even when no type matches, leaving the label followed only by
            // a space before the line break.
            output.WriteStringUnchecked(" ");
            // The flag both holds the result and stops the search. Every loop condition tests
            // !isPersonal, so scanning ends at the first code string equal to at0.4; a
            // non-matching string only sets it to false again.
            bool isPersonal = false;
            // The search starts from current, as the history boxes do, not from the document root
            // as WriteIssueDate does.
            personalRoot.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!isPersonal && personalRoot.MoveNext()) {
                personalSection.Create(personalRoot.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (!isPersonal && personalSection.MoveNext()) {
                    personalEntry.Create(personalSection.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                    while (!isPersonal && personalEntry.MoveNext()) {
                        personalData.Create(personalEntry.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                        while (!isPersonal && personalData.MoveNext()) {
                            personalCluster.Create(personalData.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                            while (!isPersonal && personalCluster.MoveNext()) {
                                personalElement.Create(personalCluster.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                                while (!isPersonal && personalElement.MoveNext()) {
                                    personalValue.Create(personalElement.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    while (!isPersonal && personalValue.MoveNext()) {
                                        personalCode.Create(personalValue.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                        while (!isPersonal && personalCode.MoveNext()) {
                                            // Each code string under a code is compared in turn,
                                            // so a code with several strings is checked until one
                                            // of them matches.
                                            personalCodeString.Create(personalCode.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                            while (!isPersonal && personalCodeString.MoveNext()) {
                                                // string.Equals compares ordinally and
                                                // case-sensitively, so a value in other casing or
                                                // with surrounding whitespace does not match.
                                                isPersonal = string.Equals(personalCodeString.Current.Value, "at0.4");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The checks form a strict precedence: at0.4 is searched over the whole input first,
            // and each later code is searched only when every earlier one is absent. If one input
            // held both at0.4 and at0.7, only OSEBNI would be written.
            if (isPersonal) {
                // The word is written with the newline and space characters exactly as in the
                // literal around it.
                output.WriteStringUnchecked("\nOSEBNI\n     ");
            }
            else {
                // Second search, on the same path again from current, now for at0.5; it runs only
                // when no at0.4 code was found anywhere under that path.
                bool isSubstitute = false;
                substituteRoot.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!isSubstitute && substituteRoot.MoveNext()) {
                    substituteSection.Create(substituteRoot.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                    while (!isSubstitute && substituteSection.MoveNext()) {
                        substituteEntry.Create(substituteSection.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                        while (!isSubstitute && substituteEntry.MoveNext()) {
                            substituteData.Create(substituteEntry.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                            while (!isSubstitute && substituteData.MoveNext()) {
                                substituteCluster.Create(substituteData.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                                while (!isSubstitute && substituteCluster.MoveNext()) {
                                    substituteElement.Create(substituteCluster.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                                    while (!isSubstitute && substituteElement.MoveNext()) {
                                        substituteValue.Create(substituteElement.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                        while (!isSubstitute && substituteValue.MoveNext()) {
                                            substituteCode.Create(substituteValue.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                            while (!isSubstitute && substituteCode.MoveNext()) {
                                                substituteCodeString.Create(substituteCode.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                while (!isSubstitute && substituteCodeString.MoveNext()) {
                                                    isSubstitute = string.Equals(substituteCodeString.Current.Value, "at0.5");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (isSubstitute) {
                    output.WriteStringUnchecked("\nNADOMESTNI\n     ");
                }
                else {
                    // Third search, for at0.6; it is reached only when neither at0.4 nor at0.5 was
                    // found.
                    bool isEmergency = false;
                    emergencyRoot.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                    while (!isEmergency && emergencyRoot.MoveNext()) {
                        emergencySection.Create(emergencyRoot.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                        while (!isEmergency && emergencySection.MoveNext()) {
                            emergencyEntry.Create(emergencySection.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                            while (!isEmergency && emergencyEntry.MoveNext()) {
                                emergencyData.Create(emergencyEntry.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                                while (!isEmergency && emergencyData.MoveNext()) {
                                    emergencyCluster.Create(emergencyData.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                                    while (!isEmergency && emergencyCluster.MoveNext()) {
                                        emergencyElement.Create(emergencyCluster.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                                        while (!isEmergency && emergencyElement.MoveNext()) {
                                            emergencyValue.Create(emergencyElement.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                            while (!isEmergency && emergencyValue.MoveNext()) {
                                                emergencyCode.Create(emergencyValue.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                                while (!isEmergency && emergencyCode.MoveNext()) {
                                                    emergencyCodeString.Create(emergencyCode.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                    while (!isEmergency && emergencyCodeString.MoveNext()) {
                                                        isEmergency = string.Equals(emergencyCodeString.Current.Value, "at0.6");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (isEmergency) {
                        output.WriteStringUnchecked("\nNMP\n     ");
                    }
                    else {
                        // Last search, for at0.7. There is no else branch after it, so when none
                        // of the four codes is found, nothing is written for the type.
                        bool isReferring = false;
                        referringRoot.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                        while (!isReferring && referringRoot.MoveNext()) {
                            referringSection.Create(referringRoot.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                            while (!isReferring && referringSection.MoveNext()) {
                                referringEntry.Create(referringSection.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                                while (!isReferring && referringEntry.MoveNext()) {
                                    referringData.Create(referringEntry.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                                    while (!isReferring && referringData.MoveNext()) {
                                        referringCluster.Create(referringData.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                                        while (!isReferring && referringCluster.MoveNext()) {
                                            referringElement.Create(referringCluster.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                                            while (!isReferring && referringElement.MoveNext()) {
                                                referringValue.Create(referringElement.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                                while (!isReferring && referringValue.MoveNext()) {
                                                    referringCode.Create(referringValue.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                                    while (!isReferring && referringCode.MoveNext()) {
                                                        referringCodeString.Create(referringCode.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                        while (!isReferring && referringCodeString.MoveNext()) {
                                                            isReferring = string.Equals(referringCodeString.Current.Value, "at0.7");
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (isReferring) {
                            output.WriteStringUnchecked("\nNAPOTNI\n     ");
                        }
                    }
                }
            }
            // The br is written as a start and an end, after the type text, whichever branch ran.
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            // This is the label for the doctor details; the space after it is written before
            // WriteDoctorDetails adds its output.
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Zdravnik:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");
            // WriteDoctorDetails writes inside box-content, directly after the "Zdravnik: " label and before
            // either box is closed.
            WriteDoctorDetails(runtime, current);
            // The first end closes box-content and the second closes the box right div, matching
            // the two WriteStartElementLocalName calls that opened them.
            output.WriteEndElement();
            output.WriteEndElement();
            // WriteInsuredPersonAndPeriod runs after both ends, so its output is a sibling after the doctor box, not part
            // of it. Moving this call above the ends would place that output inside the box.
            WriteInsuredPersonAndPeriod(runtime, current);
        }
    }
}
