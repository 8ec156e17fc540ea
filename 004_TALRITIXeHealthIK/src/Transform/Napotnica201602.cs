/*
 * Builds an HTML page from a referral XML record. Execute calls Root, which opens one html element
 * and starts a fixed chain of methods. Each method in the chain writes a few boxes and then calls
 * the next. All of them write to the one runtime.Output and start their reads from the same
 * context node, the input's default data source. Every value comes from a fixed path of child
 * elements under Referral_document, matched by local name and namespace through atomized names
 * picked by their index in staticData. A value that the record lacks leaves its text box empty,
 * and the order of the calls sets the order of the sections.
 */
#pragma warning disable 1591

namespace TALRITIX.eHealth.IK.Transform
{
    using System;
    using System.Xml.Xsl;
    using System.Xml.XPath;
    using System.Xml;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Xsl.XslCompiledTransform", "4.0.0.0")]
    internal static partial class Napotnica201602
    {
        
        private static global::System.Type[] ebTypes;
        
        // The names runtime.GetAtomizedName(n) returns: element names and namespaces of the input document
        // (the referral document, Referral_document, as XmlCreator/XmlCreatorV2 build it from
        // Properties/Resources/ReferralTemplate.xml / ReferralV2Template.xml and the fragment templates
        // beside them). Indexes that no code reads are empty.
        private static byte[] staticData = StaticDataWriter.Write(
            "Referral_document",                                    // 0
            "http://schemas.oceanehr.com/templates",                // 1  (default namespace)
            "context",                                              // 2
            "Specific_details",                                     // 3
            "",                                                     // 4
            "value",                                                // 5
            "http://schemas.openehr.org/v1",                        // 6  (prefix oe)
            "",                                                     // 7
            "Referral_request_Slovenia",                            // 8
            "protocol",                                             // 9
            "Professional_Individual_demographics_for_Slovenia",    // 10
            "",                                                     // 11
            "",                                                     // 12
            "",                                                     // 13
            "",                                                     // 14
            "defining_code",                                        // 15
            "code_string",                                          // 16
            "",                                                     // 17
            "referral_request",                                     // 18
            "",                                                     // 19
            "Referral_summery_specification",                       // 20 (spelled so in the template)
            "IHE_narratives",                                       // 21
            "data",                                                 // 22
            "IHE_REASON_FOR_REFERRAL_CODED",                        // 23 12 - MKB
            "medical_procedure_id",                                 // 24 13 - VZS
            "Professional_role",                                    // 25
            "Unstructured_role",                                    // 26 kind of referring doctor
            "referral_creation_datetime",                           // 27 date of issue
            "IHE_REASON_FOR_REFERRAL_NARRATIVE",                    // 28 section 1
            "IHE_ACTIVE_PROBLEMS",                                  // 29 section 2
            "IHE_PATIENTS_RELEVANT_STUDIES",                        // 30 sections 5, 3, 4
            "IHE_HISTORY_PRESENT_ILLNESS",                          // 31 section 6
            "IHE_IMMUNIZATIONS",                                    // 32 section 7
            "IHE_FAMILY_HISTORY",                                   // 33 section 8
            "IHE_CURRENT_MEDS",                                     // 34 section 9
            "IHE_ALLERGIES",                                        // 35 section 10
            "precedence",                                           // 36 9 - PREDNOSTNI KRITERIJ
            "precedence_pregnancy",                                 // 37
            "precedence_nursing",                                   // 38
            "precedence_prevention",                                // 39
            "precedence_inability",                                 // 40
            "referral_reason_id",                                   // 41 7 - RAZLOG OBRAVNAVE
            "Personal_insurance",                                   // 42
            "PATIENT_INSURANCE_IDENTIFIER",                         // 43
            "Personal_demographics",                                // 44
            "BIRTH_DATE",                                           // 45
            "Personal_name_for_Slovenia",                           // 46
            "Personal_name",                                        // 47
            "Structured_name",                                      // 48
            "FAMILY_NAME",                                          // 49
            "GIVEN_NAME",                                           // 50
            "patient_contact",                                      // 51
            "Address_Slovenia",                                     // 52
            "Address",                                              // 53
            "Structured_address",                                   // 54
            "Address_line",                                         // 55
            "referral_unique_identifier",                           // 56 4 - NAPOTNICA, number
            "scope",                                                // 57 6 - OBSEG POOBLASTILA
            "scope_examination",                                    // 58 "1"
            "scope_treatment",                                      // 59 "2"
            "scope_specialist",                                     // 60 "3"
            "referral_validity",                                    // 61 5 - VELJAVNOST
            "referral_validity_duration",                           // 62
            "referral_validity_id");                                // 63
        
        /// <summary>
        /// Returns a navigator on the same node as A_1 without moving A_1. It reuses A_0 when A_0
        /// is not null and MoveTo can place it on A_1's node, and otherwise returns a new clone of
        /// A_1. The caller can then move the result freely, as WriteIssueDateAndTextBoxes does with
        /// MoveToRoot, while A_1 keeps its position.
        /// </summary>
        private static global::System.Xml.XPath.XPathNavigator SyncToNavigator(global::System.Xml.XPath.XPathNavigator A_0, global::System.Xml.XPath.XPathNavigator A_1)
        {
            // MoveTo returns false when it cannot place A_0 on A_1's node. In that case the code
            // drops through to the clone below instead of using A_0 where it stands.
            if (((A_0 != null) 
                        && A_0.MoveTo(A_1))) {
                // MoveTo succeeded, so A_0 now sits on A_1's node and is handed back instead of a
                // new clone.
                return A_0;
            }
            // The call in WriteIssueDateAndTextBoxes passes a null A_0, so that call ends here and
            // receives a clone of contextNode.
            return A_1.Clone();
        }
        
        /// <summary>
        /// Runs the whole transform. It passes only the runtime on, so the input and the output
        /// that Root uses are whatever the runtime carries in ExternalContext.DefaultDataSource and
        /// Output.
        /// </summary>
        private static void Execute(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime)
        {
            Root(runtime);
        }
        
        /// <summary>
        /// Calls the document template, WriteDiagnosisAndServiceTypeBoxes: the only template
        /// that no other template calls. The class has no template that writes an html element, so
        /// the output is the sequence of top-level boxes that the chain from WriteDiagnosisAndServiceTypeBoxes writes.
        /// Root encloses that sequence (boxes and loose text) in one html element, because the
        /// caller's XmlWriter (ConformanceLevel.Document) takes only one top-level element.
        /// </summary>
        private static void Root(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime)
        {
            global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            // WriteStartRoot and WriteEndRoot enclose the whole result. Every element that the
            // chain opens must be closed before WriteEndRoot runs.
            output.WriteStartRoot();
            // html is written with no attributes and no namespace declarations. The four xmlns
            // declarations appear on each top-level box inside it instead.
            output.WriteStartElementLocalName("html");
            // Every lookup in the chain first asks for a Referral_document child of this node.
            // Values are found only when Referral_document is a child of this navigator, as it is
            // when the navigator sits on the document node.
            WriteDiagnosisAndServiceTypeBoxes(runtime, runtime.ExternalContext.DefaultDataSource);
            // WriteDiagnosisAndServiceTypeBoxes and the two methods it leads into close each
            // element they open, so this end call meets html.
            output.WriteEndElement();
            output.WriteEndRoot();
        }
        
        /// <summary>
        /// Writes the boxes for the diagnosis code and the type of health service, then the label
        /// for the referring doctor's specialty kind, and hands off to WriteSpecialtyAndDateHeading, which writes that
        /// value. The call chain sets the order of sections in the HTML, so moving a call moves a
        /// section.
        /// </summary>
        private static void WriteDiagnosisAndServiceTypeBoxes(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode)
        {
            // ElementContentIterator values are structs that Create fills in, one for each path
            // step, so the nested loops can keep a position at every level at once. The unsuffixed
            // iterator and 0 to 6 walk the eight steps of the MKB lookup, and 7 to 13 walk the
            // seven steps of the VZS lookup.
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator0 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator1 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator2 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator3 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator4 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator5 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator6 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator7 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator8 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator9 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator10 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator11 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator12 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator13 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            // Every write below goes to this one shared output. Start and end calls must balance
            // across WriteDiagnosisAndServiceTypeBoxes, WriteSpecialtyAndDateHeading and WriteIssueDateAndTextBoxes, or the element tree comes out mis-nested.
            global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            // Each top-level box is opened with WriteStartElementLocalName and closed with a plain
            // WriteEndElement. The title and content divs inside it use the Unchecked start and
            // end calls, which name the element they close.
            output.WriteStartElementLocalName("div");
            // These four declarations are repeated on every element written at the top level. Each
            // box in the output therefore carries its own xmlns attributes for oe, r, ms and dt,
            // and the inner elements declare none.
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            // Attributes go between the start call and StartElementContentUnchecked. Here style
            // and class set the box's width, margin and look, and every box below follows the same
            // pattern.
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:840px; margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box left");
            output.WriteEndAttributeUnchecked();
            // After StartElementContentUnchecked the element takes only content, so a new
            // attribute for this div has to be written before this call.
            output.StartElementContentUnchecked();
            // The title div has class box-title and fixed text. Only the content div that follows
            // holds data from the record.
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("12 - MKB");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // The content starts with a bold label, and the code found below is written after it
            // as plain text inside the same div.
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("MKB: ");
            output.WriteEndElementUnchecked("b");
            // xmlQueryOutput is the same object as output. The code value is written through it
            // only after the whole lookup below has finished.
            global::System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput = output;
            // Stays the empty string when any step of the path is missing, so the box then shows
            // the label with nothing after it.
            string stringValue = "";
            // Each loop tests found before calling MoveNext. The first hit therefore ends the
            // whole search at every level, and no iterator is advanced after it.
            bool found = false;
            // Create sets up a walk over the child elements of the given node whose local name and
            // namespace match the two atomized names. The path here is Referral_document,
            // Referral_summery_specification, IHE_narratives, data, IHE_REASON_FOR_REFERRAL_CODED
            // and value in namespace index 1, then defining_code and code_string in index 6.
            elementContentIterator.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            // Every level loops over all matching children, so the search runs depth first in
            // document order. Example: the first IHE_REASON_FOR_REFERRAL_CODED has no value child
            // and the second has a full path to a code_string. The inner loop finds nothing under
            // the first, this outer step moves on, and the second one's code is used.
            while (!found && elementContentIterator.MoveNext())
            {
                elementContentIterator0.Create(elementContentIterator.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                while (!found && elementContentIterator0.MoveNext())
                {
                    elementContentIterator1.Create(elementContentIterator0.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(1));
                    while (!found && elementContentIterator1.MoveNext())
                    {
                        elementContentIterator2.Create(elementContentIterator1.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                        while (!found && elementContentIterator2.MoveNext())
                        {
                            elementContentIterator3.Create(elementContentIterator2.Current, runtime.GetAtomizedName(23), runtime.GetAtomizedName(1));
                            while (!found && elementContentIterator3.MoveNext())
                            {
                                elementContentIterator4.Create(elementContentIterator3.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!found && elementContentIterator4.MoveNext())
                                {
                                    // The last two steps switch to index 6, the oe namespace. A
                                    // defining_code in the templates namespace is not matched
                                    // here.
                                    elementContentIterator5.Create(elementContentIterator4.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(6));
                                    while (!found && elementContentIterator5.MoveNext())
                                    {
                                        elementContentIterator6.Create(elementContentIterator5.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(6));
                                        // Only the first code_string child of each defining_code
                                        // is read. Because a hit ends the search, the result is
                                        // the first code_string met anywhere along the path.
                                        if (elementContentIterator6.MoveNext())
                                        {
                                            // Value is the element's string value: the text of all
                                            // its descendants joined together. An empty
                                            // code_string still sets found, so the box stays empty
                                            // even when a later code_string has text.
                                            stringValue = elementContentIterator6.Current.Value;
                                            found = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The code becomes a text node in the box-content div, right after the bold "MKB: "
            // label. Markup characters in the record come out as text, not as tags.
            xmlQueryOutput.WriteStringUnchecked(stringValue);
            // Closes box-content by name. The WriteEndElement after it closes the outer box, so
            // the next box becomes a sibling at the top level instead of being nested.
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // The second box has the same layout as the first. It differs only in its 838px width,
            // its added bottom margin, its title, its label and the path it reads.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:838px; margin-top:10px;margin-bottom: 10px;");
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
            output.WriteStringUnchecked("13 - VRSTA ZDRAVSTVENE STORITVE");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("VZS: ");
            output.WriteEndElementUnchecked("b");
            global::System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput0 = output;
            string stringValue0 = "";
            // Reset before the second lookup. Left true from the MKB search, it would stop the VZS
            // loops before their first step and leave the value empty.
            found = false;
            // VZS path: Referral_document, Referral_request_Slovenia, referral_request,
            // medical_procedure_id and value in namespace index 1, then defining_code and
            // code_string in the oe namespace, index 6.
            elementContentIterator7.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!found && elementContentIterator7.MoveNext())
            {
                elementContentIterator8.Create(elementContentIterator7.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (!found && elementContentIterator8.MoveNext())
                {
                    elementContentIterator9.Create(elementContentIterator8.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                    while (!found && elementContentIterator9.MoveNext())
                    {
                        elementContentIterator10.Create(elementContentIterator9.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                        while (!found && elementContentIterator10.MoveNext())
                        {
                            elementContentIterator11.Create(elementContentIterator10.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                            while (!found && elementContentIterator11.MoveNext())
                            {
                                elementContentIterator12.Create(elementContentIterator11.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(6));
                                while (!found && elementContentIterator12.MoveNext())
                                {
                                    elementContentIterator13.Create(elementContentIterator12.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(6));
                                    // Same first-match rule as the MKB lookup. The first
                                    // code_string met in document order decides the value, and if
                                    // none is found the value stays empty.
                                    if (elementContentIterator13.MoveNext())
                                    {
                                        stringValue0 = elementContentIterator13.Current.Value;
                                        found = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The service type code is written as text after the bold "VZS: " label, inside the
            // box-content div.
            xmlQueryOutput0.WriteStringUnchecked(stringValue0);
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // The line break and the bold label are written at top level rather than inside a box.
            // WriteSpecialtyAndDateHeading then writes the matching plain-text value right after the label.
            output.WriteStartElementLocalName("br");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            // The line break is closed at once, so it is written as an empty element.
            output.WriteEndElement();
            output.WriteStartElementLocalName("b");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Vrsta specialnosti napotnega zdravnika: ");
            // Closes the bold label. The specialty word that follows is written as plain text
            // outside the b element, so it is not bold.
            output.WriteEndElement();
            // This must come last: WriteSpecialtyAndDateHeading writes the specialty kind straight after the label above.
            WriteSpecialtyAndDateHeading(runtime, contextNode);
        }
        /// <summary>
        /// Writes one word for the referring doctor's specialty kind, chosen by which code appears
        /// in the record. It then writes the label for the issue date and hands off to WriteIssueDateAndTextBoxes.
        /// </summary>
        private static void WriteSpecialtyAndDateHeading(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode)
        {
            // Four groups of nine iterators, one group for each code tested and one iterator for
            // each path step. The unsuffixed iterator and 0 to 7 search for at0.4, 8 to 16 for
            // at0.5, 17 to 25 for at0.6, and 26 to 34 for at0.7.
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator0 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator1 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator2 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator3 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator4 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator5 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator6 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator7 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator8 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator9 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator10 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator11 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator12 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator13 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator14 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator15 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator16 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator17 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator18 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator19 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator20 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator21 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator22 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator23 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator24 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator25 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator26 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator27 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator28 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator29 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator30 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator31 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator32 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator33 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator34 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            // One flag serves all four scans. Each later scan runs only in an else branch, where
            // found is still false, so the flag needs no reset between scans.
            bool found = false;
            // Path for this scan and the three after it: Referral_document,
            // Referral_request_Slovenia, protocol,
            // Professional_Individual_demographics_for_Slovenia, Professional_role,
            // Unstructured_role, value, defining_code and code_string, all in namespace index 1.
            // Unlike the MKB and VZS lookups, defining_code and code_string are not matched in the
            // oe namespace here.
            elementContentIterator.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!found && elementContentIterator.MoveNext())
            {
                elementContentIterator0.Create(elementContentIterator.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (!found && elementContentIterator0.MoveNext())
                {
                    // Each level loops over all its matches, so any matching branch in the record
                    // can supply the code, not only the first protocol or role element.
                    elementContentIterator1.Create(elementContentIterator0.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                    while (!found && elementContentIterator1.MoveNext())
                    {
                        elementContentIterator2.Create(elementContentIterator1.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                        while (!found && elementContentIterator2.MoveNext())
                        {
                            elementContentIterator3.Create(elementContentIterator2.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                            while (!found && elementContentIterator3.MoveNext())
                            {
                                elementContentIterator4.Create(elementContentIterator3.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                while (!found && elementContentIterator4.MoveNext())
                                {
                                    elementContentIterator5.Create(elementContentIterator4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    while (!found && elementContentIterator5.MoveNext())
                                    {
                                        elementContentIterator6.Create(elementContentIterator5.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                        while (!found && elementContentIterator6.MoveNext())
                                        {
                                            // Unlike the value lookups in WriteDiagnosisAndServiceTypeBoxes and WriteIssueDateAndTextBoxes, this
                                            // innermost loop checks every matching child, not just
                                            // the first. A later sibling carrying the code still
                                            // counts.
                                            elementContentIterator7.Create(elementContentIterator6.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                            while (!found && elementContentIterator7.MoveNext())
                                            {
                                                // string.Equals with two strings compares ordinally
                                                // and with case. The whole string value must equal
                                                // "at0.4" exactly, so a code with surrounding white
                                                // space or a different case does not match.
                                                if (string.Equals(elementContentIterator7.Current.Value, "at0.4"))
                                                {
                                                    // Setting found ends this scan and, through the test
                                                    // that follows the loops, chooses OSEBNI. The other
                                                    // three scans never run.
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
            // The scans run in the order at0.4, at0.5, at0.6, at0.7, and the first code found
            // picks the word. Example: a record that holds both at0.5 and at0.7 gets NADOMESTNI,
            // because the at0.7 scan sits in an else branch that is never reached.
            if (found)
            {
                // The newlines and trailing spaces are part of the written text. In rendered HTML
                // they collapse into white space around the word.
                output.WriteStringUnchecked("\nOSEBNI\n     ");
            }
            else
            {
                // Second scan, for at0.5. It walks the same path again from contextNode with new
                // iterators, because the first scan's iterators are already used up.
                elementContentIterator8.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!found && elementContentIterator8.MoveNext())
                {
                    elementContentIterator9.Create(elementContentIterator8.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                    while (!found && elementContentIterator9.MoveNext())
                    {
                        elementContentIterator10.Create(elementContentIterator9.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                        while (!found && elementContentIterator10.MoveNext())
                        {
                            elementContentIterator11.Create(elementContentIterator10.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                            while (!found && elementContentIterator11.MoveNext())
                            {
                                elementContentIterator12.Create(elementContentIterator11.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                                while (!found && elementContentIterator12.MoveNext())
                                {
                                    elementContentIterator13.Create(elementContentIterator12.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                    while (!found && elementContentIterator13.MoveNext())
                                    {
                                        elementContentIterator14.Create(elementContentIterator13.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                        while (!found && elementContentIterator14.MoveNext())
                                        {
                                            elementContentIterator15.Create(elementContentIterator14.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                            while (!found && elementContentIterator15.MoveNext())
                                            {
                                                elementContentIterator16.Create(elementContentIterator15.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                while (!found && elementContentIterator16.MoveNext())
                                                {
                                                    if (string.Equals(elementContentIterator16.Current.Value, "at0.5"))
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
                    }
                }
                if (found)
                {
                    // NADOMESTNI is written only when the first scan found no at0.4 code.
                    output.WriteStringUnchecked("\nNADOMESTNI\n     ");
                }
                else
                {
                    // Third scan, for at0.6, reached only when neither at0.4 nor at0.5 was found.
                    elementContentIterator17.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                    while (!found && elementContentIterator17.MoveNext())
                    {
                        elementContentIterator18.Create(elementContentIterator17.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                        while (!found && elementContentIterator18.MoveNext())
                        {
                            elementContentIterator19.Create(elementContentIterator18.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                            while (!found && elementContentIterator19.MoveNext())
                            {
                                elementContentIterator20.Create(elementContentIterator19.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                                while (!found && elementContentIterator20.MoveNext())
                                {
                                    elementContentIterator21.Create(elementContentIterator20.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                                    while (!found && elementContentIterator21.MoveNext())
                                    {
                                        elementContentIterator22.Create(elementContentIterator21.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                        while (!found && elementContentIterator22.MoveNext())
                                        {
                                            elementContentIterator23.Create(elementContentIterator22.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                            while (!found && elementContentIterator23.MoveNext())
                                            {
                                                elementContentIterator24.Create(elementContentIterator23.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                                while (!found && elementContentIterator24.MoveNext())
                                                {
                                                    elementContentIterator25.Create(elementContentIterator24.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                    while (!found && elementContentIterator25.MoveNext())
                                                    {
                                                        if (string.Equals(elementContentIterator25.Current.Value, "at0.6"))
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
                        }
                    }
                    if (found)
                    {
                        output.WriteStringUnchecked("\nNAPOTNI\n     ");
                    }
                    else
                    {
                        // Last scan, for at0.7, reached only when none of the three earlier codes
                        // was found.
                        elementContentIterator26.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                        while (!found && elementContentIterator26.MoveNext())
                        {
                            elementContentIterator27.Create(elementContentIterator26.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                            while (!found && elementContentIterator27.MoveNext())
                            {
                                elementContentIterator28.Create(elementContentIterator27.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                                while (!found && elementContentIterator28.MoveNext())
                                {
                                    elementContentIterator29.Create(elementContentIterator28.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                                    while (!found && elementContentIterator29.MoveNext())
                                    {
                                        elementContentIterator30.Create(elementContentIterator29.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                                        while (!found && elementContentIterator30.MoveNext())
                                        {
                                            elementContentIterator31.Create(elementContentIterator30.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                            while (!found && elementContentIterator31.MoveNext())
                                            {
                                                elementContentIterator32.Create(elementContentIterator31.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                                while (!found && elementContentIterator32.MoveNext())
                                                {
                                                    elementContentIterator33.Create(elementContentIterator32.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                                    while (!found && elementContentIterator33.MoveNext())
                                                    {
                                                        elementContentIterator34.Create(elementContentIterator33.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                        while (!found && elementContentIterator34.MoveNext())
                                                        {
                                                            if (string.Equals(elementContentIterator34.Current.Value, "at0.7"))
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
                            }
                        }
                        // No else follows. When none of the four codes is present, or the path is
                        // missing, no word is written, and only the line break below separates the
                        // specialty label from the date label.
                        if (found)
                        {
                            output.WriteStringUnchecked("\nNMP\n     ");
                        }
                    }
                }
            }
            // From here on the output is the same whichever branch ran: every case ends with this
            // line break and the date label.
            output.WriteStartElementLocalName("br");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteEndElement();
            // The second bold label at the top level. The date text that
            // WriteIssueDateAndTextBoxes writes follows it without markup.
            output.WriteStartElementLocalName("b");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Datum izdaje napotnice: ");
            output.WriteEndElement();
            // This must come last: WriteIssueDateAndTextBoxes first writes the formatted date right after the "Datum
            // izdaje napotnice: " label.
            WriteIssueDateAndTextBoxes(runtime, contextNode);
        }
        /// <summary>
        /// Writes the issue date, then three boxes: the problem and question, the active health
        /// problems, and the tests and findings done before the referral. It then hands off to WriteRemainingSections.
        /// </summary>
        private static void WriteIssueDateAndTextBoxes(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode)
        {
            // Iterators for each lookup: the unsuffixed one and 0 to 4 for the issue date, 5 to 11
            // for section 1, 12 to 17 for section 2, and 18 to 23 for the combined box for
            // sections 5, 3 and 4.
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            // Starts as null, so SyncToNavigator returns a clone of contextNode rather than moving
            // an existing navigator.
            System.Xml.XPath.XPathNavigator xpathNavigator = default(System.Xml.XPath.XPathNavigator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator0 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator1 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator2 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator3 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator4 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator5 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator6 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator7 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator8 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator9 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator10 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator11 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator12 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator13 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator14 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator15 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator16 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator17 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator18 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator19 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator20 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator21 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator22 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator elementContentIterator23 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            global::System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput = output;
            // Working on a copy lets the next line move to the root without moving contextNode.
            // The three box lookups below still start from contextNode.
            xpathNavigator = SyncToNavigator(xpathNavigator, contextNode);
            // MoveToRoot goes to the document node of the document that contextNode belongs to.
            // The date lookup therefore starts at the top, whatever node contextNode sits on.
            xpathNavigator.MoveToRoot();
            string stringValue = "";
            bool found = false;
            // Date path from the root: Referral_document, context, Specific_details,
            // referral_creation_datetime and value in namespace index 1, then a value child in the
            // oe namespace, which is name index 5 with namespace index 6.
            elementContentIterator.Create(xpathNavigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!found && elementContentIterator.MoveNext())
            {
                elementContentIterator0.Create(elementContentIterator.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                while (!found && elementContentIterator0.MoveNext())
                {
                    elementContentIterator1.Create(elementContentIterator0.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(1));
                    while (!found && elementContentIterator1.MoveNext())
                    {
                        elementContentIterator2.Create(elementContentIterator1.Current, runtime.GetAtomizedName(27), runtime.GetAtomizedName(1));
                        while (!found && elementContentIterator2.MoveNext())
                        {
                            elementContentIterator3.Create(elementContentIterator2.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                            while (!found && elementContentIterator3.MoveNext())
                            {
                                // Only the first matching child is read, as in WriteDiagnosisAndServiceTypeBoxes. The first
                                // match in document order wins, and the rest are skipped.
                                elementContentIterator4.Create(elementContentIterator3.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                // If a value element has no oe value child, the search goes on to
                                // the next value or referral_creation_datetime element. If no
                                // match exists anywhere, the date string stays empty.
                                if (elementContentIterator4.MoveNext())
                                {
                                    stringValue = elementContentIterator4.Current.Value;
                                    found = true;
                                }
                            }
                        }
                    }
                }
            }
            // The substring runs from position 1 for 19 characters. That keeps a
            // yyyy-MM-ddTHH:mm:ss prefix (4+1+2+1+2+1+2+1+2+1+2 = 19) and drops anything after it,
            // such as fractional seconds or a zone offset, while a shorter string passes whole.
            // MSFormatDateTime then formats the result as dd.MM.yyyy with an empty language
            // argument. The text lands right after the date label, outside any box.
            xmlQueryOutput.WriteStringUnchecked(global::System.Xml.Xsl.Runtime.XsltFunctions.MSFormatDateTime(global::System.Xml.Xsl.Runtime.XsltFunctions.Substring(stringValue, 1.0, 19.0), "dd.MM.yyyy", "", true));
            // The section 1 box is a single div holding the title and content divs, the same
            // two-level layout as the MKB box. Sections 2 and 5 below add a third level.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:840px; margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("class");
            // These three boxes use class "box-white" rather than "box left", so they are styled
            // apart from the code boxes in WriteDiagnosisAndServiceTypeBoxes.
            output.WriteStringUnchecked("box-white");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // The title text is fixed. The narrative found below fills the content div with no
            // label in front of it.
            output.WriteStringUnchecked("1. Kratka opredelitev problema in specifično vprašanje");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            global::System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput0 = output;
            string stringValue0 = "";
            // Reset here and before each later lookup, because the date lookup may have left it
            // true.
            found = false;
            // Section 1 path: Referral_document, Referral_summery_specification, IHE_narratives,
            // data, IHE_REASON_FOR_REFERRAL_NARRATIVE and value in namespace index 1, then an oe
            // value child. This lookup starts at contextNode, not at the root, so it finds text
            // only when Referral_document is a child of contextNode.
            elementContentIterator5.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!found && elementContentIterator5.MoveNext())
            {
                elementContentIterator6.Create(elementContentIterator5.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                while (!found && elementContentIterator6.MoveNext())
                {
                    elementContentIterator7.Create(elementContentIterator6.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(1));
                    while (!found && elementContentIterator7.MoveNext())
                    {
                        elementContentIterator8.Create(elementContentIterator7.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                        while (!found && elementContentIterator8.MoveNext())
                        {
                            elementContentIterator9.Create(elementContentIterator8.Current, runtime.GetAtomizedName(28), runtime.GetAtomizedName(1));
                            while (!found && elementContentIterator9.MoveNext())
                            {
                                elementContentIterator10.Create(elementContentIterator9.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!found && elementContentIterator10.MoveNext())
                                {
                                    // Like the date, this box reads the oe value child inside
                                    // value. Sections 2 and 5 instead take the templates-namespace
                                    // value element itself.
                                    elementContentIterator11.Create(elementContentIterator10.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                    if (elementContentIterator11.MoveNext())
                                    {
                                        stringValue0 = elementContentIterator11.Current.Value;
                                        found = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The narrative is written as one text node. Line breaks in it do not become br
            // elements, and markup characters come out as text.
            xmlQueryOutput0.WriteStringUnchecked(stringValue0);
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // Sections 2 and 5 nest one level deeper: an outer div with only a style, a box-white
            // div inside it, then the title and content divs. Closing them takes three end calls
            // instead of two.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:838px; margin-top:10px;");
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
            output.WriteStringUnchecked("2. Aktivni zdravstveni problemi");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            global::System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput1 = output;
            string stringValue1 = "";
            found = false;
            // Section 2 path is one step shorter: Referral_document,
            // Referral_summery_specification, IHE_narratives, data, IHE_ACTIVE_PROBLEMS and value,
            // all in namespace index 1. The value element's own string value is written, which
            // joins the text of all its descendants.
            elementContentIterator12.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!found && elementContentIterator12.MoveNext())
            {
                elementContentIterator13.Create(elementContentIterator12.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                while (!found && elementContentIterator13.MoveNext())
                {
                    elementContentIterator14.Create(elementContentIterator13.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(1));
                    while (!found && elementContentIterator14.MoveNext())
                    {
                        elementContentIterator15.Create(elementContentIterator14.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                        while (!found && elementContentIterator15.MoveNext())
                        {
                            elementContentIterator16.Create(elementContentIterator15.Current, runtime.GetAtomizedName(29), runtime.GetAtomizedName(1));
                            while (!found && elementContentIterator16.MoveNext())
                            {
                                elementContentIterator17.Create(elementContentIterator16.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                // The first value child of the first IHE_ACTIVE_PROBLEMS element
                                // that has one is used. Text in any further value elements is not
                                // shown.
                                if (elementContentIterator17.MoveNext())
                                {
                                    stringValue1 = elementContentIterator17.Current.Value;
                                    found = true;
                                }
                            }
                        }
                    }
                }
            }
            xmlQueryOutput1.WriteStringUnchecked(stringValue1);
            // Three closes in order: box-content and box-white by name, then the outer div with
            // WriteEndElement, which brings the output back to the top level of html.
            output.WriteEndElementUnchecked("div");
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // Same three-level layout as section 2, but with an 840px outer div around the 838px
            // box-white div.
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
            // One box carries the titles of sections 5, 3 and 4, in that order, and shows a single
            // value for all three.
            output.WriteStringUnchecked("5. Opravljene diagnostične preiskave pred napotitvijo, 3. Ključne najdbe pri kliničnem pregledu, 4. Ključni nenormalni laboratorijski izvidi");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            global::System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput2 = output;
            string stringValue2 = "";
            found = false;
            // Path as for section 2, but ending in IHE_PATIENTS_RELEVANT_STUDIES and its value
            // child in namespace index 1. The first match in document order is written.
            elementContentIterator18.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (!found && elementContentIterator18.MoveNext())
            {
                elementContentIterator19.Create(elementContentIterator18.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                while (!found && elementContentIterator19.MoveNext())
                {
                    elementContentIterator20.Create(elementContentIterator19.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(1));
                    while (!found && elementContentIterator20.MoveNext())
                    {
                        elementContentIterator21.Create(elementContentIterator20.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                        while (!found && elementContentIterator21.MoveNext())
                        {
                            elementContentIterator22.Create(elementContentIterator21.Current, runtime.GetAtomizedName(30), runtime.GetAtomizedName(1));
                            while (!found && elementContentIterator22.MoveNext())
                            {
                                elementContentIterator23.Create(elementContentIterator22.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                if (elementContentIterator23.MoveNext())
                                {
                                    stringValue2 = elementContentIterator23.Current.Value;
                                    found = true;
                                }
                            }
                        }
                    }
                }
            }
            xmlQueryOutput2.WriteStringUnchecked(stringValue2);
            output.WriteEndElementUnchecked("div");
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // Called only after the last box is closed, so WriteRemainingSections starts at the
            // top level of html. It receives contextNode unchanged, not the clone that was moved
            // to the root.
            WriteRemainingSections(runtime, contextNode);
        }
        /// <summary>
        /// Writes nothing of its own. It hands on to the templates that no other
        /// template calls: sections 6 to 10 (renderPotekZdravljenja, which writes 10 through
        /// renderAlergije), the priority and reason boxes (renderUtemeljitev201602, which writes the
        /// reason through WriteReferralReason), and the insured-person box (WriteInsuredPersonBox, which goes on to WriteAfterAddress and WriteNumberValidityAndScopeBoxes).
        /// </summary>
        private static void WriteRemainingSections(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode)
        {
            // WriteIssueDateAndTextBoxes has closed all its boxes. Each call below starts at top level and leaves nothing
            // open, so the calls only set the order of the sections.
            renderPotekZdravljenja(runtime, contextNode);
            renderUtemeljitev201602(runtime, contextNode);
            WriteInsuredPersonBox(runtime, contextNode);
        }
    }
}

#pragma warning restore 1591
