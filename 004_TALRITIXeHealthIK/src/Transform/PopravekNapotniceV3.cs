namespace TALRITIX.eHealth.IK.Transform {
    using System;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Xsl;
    using System.Xml.Xsl.Runtime;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Xsl.XslCompiledTransform", "4.0.0.0")]
    internal static partial class PopravekNapotniceV3 {
        
        private static System.Type[] ebTypes;
        
        // The names runtime.GetAtomizedName(n) returns: element names and namespaces of the input document
        // (the openEHR XML of a version-3 referral, Properties/Resources/ReferralV3Template.xml and its
        // fragments, as ToOpenEHRString writes it). Indexes that no code reads are empty.
        private static byte[] staticData = StaticDataWriter.Write(
            "Referral_document",                                    // 0
            "http://schemas.oceanehr.com/templates",                // 1
            "context",                                              // 2
            "Specific_details",                                     // 3
            "referral_internal_identifier",                         // 4
            "value",                                                // 5
            "http://schemas.openehr.org/v1",                        // 6
            "prev_referral_unique_identifier",                      // 7
            "Referral_request_Slovenia",                            // 8
            "protocol",                                             // 9
            "Professional_Individual_demographics_for_Slovenia",    // 10
            "Organisation",                                         // 11
            "ORG_NAME",                                             // 12
            "ORG_DEPARTMENT_IDENTIFIER",                            // 13
            "ORG_DEPARTMENT_IDENTIFIER_1",                          // 14
            "defining_code",                                        // 15
            "code_string",                                          // 16
            "ORG_DEPARTMENT_IDENTIFIER_2",                          // 17
            "Referral_summery_specification",                       // 18
            "IHE_narratives",                                       // 19
            "data",                                                 // 20
            "IHE_REASON_FOR_REFERRAL_CODED",                        // 21
            "referral_request",                                     // 22
            "medical_procedure_id",                                 // 23
            "Professional_role",                                    // 24
            "Unstructured_role",                                    // 25
            "IHE_REASON_FOR_REFERRAL_NARRATIVE",                    // 26
            "IHE_ACTIVE_PROBLEMS",                                  // 27
            "IHE_PATIENTS_RELEVANT_STUDIES",                        // 28
            "IHE_HISTORY_PRESENT_ILLNESS",                          // 29
            "IHE_IMMUNIZATIONS",                                    // 30
            "IHE_FAMILY_HISTORY",                                   // 31
            "IHE_CURRENT_MEDS",                                     // 32
            "IHE_ALLERGIES",                                        // 33
            "referral_creation_datetime",                           // 34
            "Personal_demographics",                                // 35
            "",                                                     // 36
            "",                                                     // 37
            "",                                                     // 38
            "",                                                     // 39
            "",                                                     // 40
            "",                                                     // 41
            "",                                                     // 42
            "",                                                     // 43
            "referral_validity",                                    // 44
            "referral_validity_duration",                           // 45
            "referral_validity_id",                                 // 46
            "Personal_insurance",                                   // 47
            "PATIENT_INSURANCE_IDENTIFIER",                         // 48
            "BIRTH_DATE",                                           // 49
            "Personal_name_for_Slovenia",                           // 50
            "Personal_name",                                        // 51
            "Structured_name",                                      // 52
            "FAMILY_NAME",                                          // 53
            "GIVEN_NAME",                                           // 54
            "SEX",                                                  // 55
            "patient_contact",                                      // 56
            "Address_Slovenia",                                     // 57
            "Address",                                              // 58
            "Structured_address",                                   // 59
            "Address_line",                                         // 60
            "Property_number",                                      // 61
            "City",                                                 // 62
            "Post_code",                                            // 63
            "City_name",                                            // 64
            "Telecom_details",                                      // 65
            "Telecoms",                                             // 66
            "Structured_telecoms",                                  // 67
            "Number",                                               // 68
            "Email_address",                                        // 69
            "DOC_IDENTIFIER",                                       // 70
            "Email");                                               // 71
        
        private static System.Xml.XPath.XPathNavigator SyncToNavigator(System.Xml.XPath.XPathNavigator navigator, System.Xml.XPath.XPathNavigator ancestor) {
            if (((navigator != null) 
                        && navigator.MoveTo(ancestor))) {
                return navigator;
            }
            return ancestor.Clone();
        }
        
        [DebuggerHiddenAttribute()]
        private static void Execute(XmlQueryRuntime runtime) {
            Root(runtime);
        }
        
        [DebuggerHiddenAttribute()]
        private static void Root(XmlQueryRuntime runtime) {
            XmlQueryOutput output = runtime.Output;
            output.WriteStartRoot();
            {
                Content(runtime, runtime.ExternalContext.DefaultDataSource);
            }
            output.WriteEndRoot();
        }
        
        // Template for the document root: ApplyBuiltInTemplates sends the root node here. The page (<html> and
        // everything in it) is written by Content, the same method Root calls.
        [DebuggerHiddenAttribute()]
        private static void ProcessDocumentRoot(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator navCtxt) {
            Content(runtime, navCtxt);
        }
        
        [DebuggerHiddenAttribute()]
        private static void Content(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator navCtxt) {
            XmlQueryOutput output = runtime.Output;
            ElementContentIterator key0iter0 = default(ElementContentIterator);
            ElementContentIterator key0iter1 = default(ElementContentIterator);
            ElementContentIterator key0iter2 = default(ElementContentIterator);
            ElementContentIterator key0iter3 = default(ElementContentIterator);
            ElementContentIterator key0iter4 = default(ElementContentIterator);
            ElementContentIterator key0iter5 = default(ElementContentIterator);
            ElementContentIterator key0iter6 = default(ElementContentIterator);
            ElementContentIterator key0iter7 = default(ElementContentIterator);
            ElementContentIterator key0iter8 = default(ElementContentIterator);
            ElementContentIterator key0iter9 = default(ElementContentIterator);
            ElementContentIterator key0iter10 = default(ElementContentIterator);
            ElementContentIterator key0iter11 = default(ElementContentIterator);
            output.WriteStartElementLocalName("html");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("STYLE");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("\n\t\t\t\t\t\t.box{\n\t\t\t\t\t\t\t/* Permalink - use to edit and share this gradient: http://colorzilla.com/gradient-editor/#ffffff+0,86a686+100 */\n\t\t\t\t\t\tbackground: #ffffff; /* Old browsers */\n\t\t\t\t\t\tbackground: -moz-linear-gradient(top,  #ffffff 0%, #CDFBC2 100%); /* FF3.6-15 */\n\t\t\t\t\t\tbackground: -webkit-linear-gradient(top,  #ffffff 0%,#CDFBC2 100%); /* Chrome10-25,Safari5.1-6 */\n\t\t\t\t\t\tbackground: linear-gradient(to bottom,  #ffffff 0%,#CDFBC2 100%); /* W3C, IE10+, FF16+, C" +
                    "hrome26+, Opera12+, Safari7+ */\n\t\t\t\t\t\tfilter: progid:DXImageTransform.Microso" +
                    "ft.gradient( startColorstr=\'#ffffff\', endColorstr=\'#CDFBC2\',GradientType=0 ); /* IE" +
                    "6-9 */\n\t\t\t\t\t\t\n\t\t\t\t\t\t\twidth: 410px;\n\t\t\t\t\t\t\tdisplay: inline-block;\n\t\t\t\t\t\t\tbor" +
                    "der: 1px solid black;\n\t\t\t\t\t\t\tborder-radius:4px;\n\t\t\t\t\t\t}\n\t\t\t\t\t\t.box-whi" +
                    "te{\n\t\t\t\t\t\t\tbackground-color:white;\n\t\t\t\t\t\t\tdisplay: inline-block;\n\t\t\t\t\t\t\t" +
                    "border: 1px solid black;\n\t\t\t\t\t\t}\n\t\t\t\t\t\t.box-title{\n\t\t\t\t\t\t\tfont-weight: 90" +
                    "0;\n\t\t\t\t\t\t\tpadding: 2px;\n\t\t\t\t\t\t\tpadding-left: 10px;\n\t\t\t\t\t\t\tborder-bottom: 1p" +
                    "x solid black;\n\t\t\t\t\t\t}\n\t\t\t\t\t\t.box-content{\n\t\t\t\t\t\t\tpadding: 5px;\n\t\t\t\t\t\t\tp" +
                    "adding-left: 15px;\n\t\t\t\t\t\t\tfont-size:14px;\n\t\t\t\t\t\t}\n\t\t\t\t\t\t.left{\n\t\t\t\t\t\t\tfloat" +
                    ":left;\n\t\t\t\t\t\t}\n\t\t\t\t\t\t.right{\n\t\t\t\t\t\t\tfloat:right;\n\t\t\t\t\t\t}\n\t\t\t\t\t\t\n\t\t\t\t" +
                    "\t\thtml{\n\t\t\t\t\t\t\tfont-family: Arial, \'Helvetica Neue\', Helvetica, sans-serif;\n\t\t\t\t\t" +
                    "\t\tfont-size: 80%;\n\t\t\t\t\t\t\tword-break:break-all;\n\t\t\t\t\t\t}\n\t\t\t");
            output.WriteEndElementUnchecked("STYLE");
            output.WriteStartElementLocalName("div");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:830px;height:100%;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:830px;height:30px;margin-top:5px;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("h1");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("float:left;margin:0px");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("NAPOTNICA (POPRAVEK)");
            output.WriteEndElementUnchecked("h1");
            output.WriteStartElementUnchecked("h1");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("float:right;margin:0px");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            {
                XmlQueryOutput output0 = output;
                string value = "";
                bool found = false;
                key0iter0.Create(navCtxt, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!found && key0iter0.MoveNext()) {
                    key0iter1.Create(key0iter0.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                    while (!found && key0iter1.MoveNext()) {
                        key0iter2.Create(key0iter1.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(1));
                        while (!found && key0iter2.MoveNext()) {
                            key0iter3.Create(key0iter2.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                            while (!found && key0iter3.MoveNext()) {
                                key0iter4.Create(key0iter3.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!found && key0iter4.MoveNext()) {
                                    key0iter5.Create(key0iter4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                    if (key0iter5.MoveNext()) {
                                        value = key0iter5.Current.Value;
                                        found = true;
                                    }
                                }
                            }
                        }
                    }
                }
                output0.WriteStringUnchecked(value);
                output.WriteEndElementUnchecked("h1");
                XmlQueryOutput output1 = output;
                string value1 = "";
                bool found1 = false;
                key0iter6.Create(navCtxt, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!found1 && key0iter6.MoveNext()) {
                    key0iter7.Create(key0iter6.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                    while (!found1 && key0iter7.MoveNext()) {
                        key0iter8.Create(key0iter7.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(1));
                        while (!found1 && key0iter8.MoveNext()) {
                            key0iter9.Create(key0iter8.Current, runtime.GetAtomizedName(7), runtime.GetAtomizedName(1));
                            while (!found1 && key0iter9.MoveNext()) {
                                key0iter10.Create(key0iter9.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!found1 && key0iter10.MoveNext()) {
                                    key0iter11.Create(key0iter10.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                    if (key0iter11.MoveNext()) {
                                        value1 = key0iter11.Current.Value;
                                        found1 = true;
                                    }
                                }
                            }
                        }
                    }
                }
                output1.WriteStringUnchecked(value1);
                output.WriteEndElementUnchecked("div");
            }
            // call template(izvajalec)
            {
                IzvajalecV3(runtime, navCtxt);
            }
            output.WriteEndElement();
            output.WriteEndElement();
        }
        
        [DebuggerHiddenAttribute()]
        private static void IzvajalecV3(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator navCtxt) {
            XmlQueryOutput output = runtime.Output;
            ElementContentIterator key0iter0 = default(ElementContentIterator);
            ElementContentIterator key0iter1 = default(ElementContentIterator);
            ElementContentIterator key0iter2 = default(ElementContentIterator);
            ElementContentIterator key0iter3 = default(ElementContentIterator);
            ElementContentIterator key0iter4 = default(ElementContentIterator);
            ElementContentIterator key0iter5 = default(ElementContentIterator);
            ElementContentIterator key0iter6 = default(ElementContentIterator);
            ElementContentIterator key0iter7 = default(ElementContentIterator);
            ElementContentIterator key0iter8 = default(ElementContentIterator);
            ElementContentIterator key0iter9 = default(ElementContentIterator);
            ElementContentIterator key0iter10 = default(ElementContentIterator);
            ElementContentIterator key0iter11 = default(ElementContentIterator);
            ElementContentIterator key0iter12 = default(ElementContentIterator);
            ElementContentIterator key0iter13 = default(ElementContentIterator);
            ElementContentIterator key0iter14 = default(ElementContentIterator);
            ElementContentIterator key0iter15 = default(ElementContentIterator);
            ElementContentIterator key0iter16 = default(ElementContentIterator);
            ElementContentIterator key0iter17 = default(ElementContentIterator);
            ElementContentIterator key0iter18 = default(ElementContentIterator);
            ElementContentIterator key0iter19 = default(ElementContentIterator);
            ElementContentIterator key0iter20 = default(ElementContentIterator);
            ElementContentIterator key0iter21 = default(ElementContentIterator);
            ElementContentIterator key0iter22 = default(ElementContentIterator);
            ElementContentIterator key0iter23 = default(ElementContentIterator);
            ElementContentIterator key0iter24 = default(ElementContentIterator);
            ElementContentIterator key0iter25 = default(ElementContentIterator);
            ElementContentIterator key0iter26 = default(ElementContentIterator);
            ElementContentIterator key0iter27 = default(ElementContentIterator);
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclaration("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclaration("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclaration("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclaration("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:830px; margin-top:15px;height:62px;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box left");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("1 - IZVAJALEC");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Enota:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");
            {
                XmlQueryOutput output2 = output;
                string value2 = "";
                bool found2 = false;
                key0iter0.Create(navCtxt, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!found2 && key0iter0.MoveNext()) {
                    key0iter1.Create(key0iter0.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                    while (!found2 && key0iter1.MoveNext()) {
                        key0iter2.Create(key0iter1.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                        while (!found2 && key0iter2.MoveNext()) {
                            key0iter3.Create(key0iter2.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                            while (!found2 && key0iter3.MoveNext()) {
                                key0iter4.Create(key0iter3.Current, runtime.GetAtomizedName(11), runtime.GetAtomizedName(1));
                                while (!found2 && key0iter4.MoveNext()) {
                                    key0iter5.Create(key0iter4.Current, runtime.GetAtomizedName(12), runtime.GetAtomizedName(1));
                                    while (!found2 && key0iter5.MoveNext()) {
                                        key0iter6.Create(key0iter5.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                        while (!found2 && key0iter6.MoveNext()) {
                                            key0iter7.Create(key0iter6.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                            if (key0iter7.MoveNext()) {
                                                value2 = key0iter7.Current.Value;
                                                found2 = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                output2.WriteStringUnchecked(value2);
                output.WriteStartElementUnchecked("br");
                output.StartElementContentUnchecked();
                output.WriteEndElementUnchecked("br");
                output.WriteStartElementUnchecked("b");
                output.StartElementContentUnchecked();
                output.WriteStringUnchecked("VZD:");
                output.WriteEndElementUnchecked("b");
                output.WriteStringUnchecked(" ");
                XmlQueryOutput output3 = output;
                string value3 = "";
                bool found3 = false;
                key0iter8.Create(navCtxt, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!found3 && key0iter8.MoveNext()) {
                    key0iter9.Create(key0iter8.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                    while (!found3 && key0iter9.MoveNext()) {
                        key0iter10.Create(key0iter9.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                        while (!found3 && key0iter10.MoveNext()) {
                            key0iter11.Create(key0iter10.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                            while (!found3 && key0iter11.MoveNext()) {
                                key0iter12.Create(key0iter11.Current, runtime.GetAtomizedName(11), runtime.GetAtomizedName(1));
                                while (!found3 && key0iter12.MoveNext()) {
                                    key0iter13.Create(key0iter12.Current, runtime.GetAtomizedName(13), runtime.GetAtomizedName(1));
                                    while (!found3 && key0iter13.MoveNext()) {
                                        key0iter14.Create(key0iter13.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(1));
                                        while (!found3 && key0iter14.MoveNext()) {
                                            key0iter15.Create(key0iter14.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                            while (!found3 && key0iter15.MoveNext()) {
                                                key0iter16.Create(key0iter15.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(6));
                                                while (!found3 && key0iter16.MoveNext()) {
                                                    key0iter17.Create(key0iter16.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(6));
                                                    if (key0iter17.MoveNext()) {
                                                        value3 = key0iter17.Current.Value;
                                                        found3 = true;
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
                output3.WriteStringUnchecked(value3);
                XmlQueryOutput output10 = output;
                string value10 = "";
                bool found10 = false;
                key0iter18.Create(navCtxt, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!found10 && key0iter18.MoveNext()) {
                    key0iter19.Create(key0iter18.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                    while (!found10 && key0iter19.MoveNext()) {
                        key0iter20.Create(key0iter19.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                        while (!found10 && key0iter20.MoveNext()) {
                            key0iter21.Create(key0iter20.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                            while (!found10 && key0iter21.MoveNext()) {
                                key0iter22.Create(key0iter21.Current, runtime.GetAtomizedName(11), runtime.GetAtomizedName(1));
                                while (!found10 && key0iter22.MoveNext()) {
                                    key0iter23.Create(key0iter22.Current, runtime.GetAtomizedName(13), runtime.GetAtomizedName(1));
                                    while (!found10 && key0iter23.MoveNext()) {
                                        key0iter24.Create(key0iter23.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                                        while (!found10 && key0iter24.MoveNext()) {
                                            key0iter25.Create(key0iter24.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                            while (!found10 && key0iter25.MoveNext()) {
                                                key0iter26.Create(key0iter25.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(6));
                                                while (!found10 && key0iter26.MoveNext()) {
                                                    key0iter27.Create(key0iter26.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(6));
                                                    if (key0iter27.MoveNext()) {
                                                        value10 = key0iter27.Current.Value;
                                                        found10 = true;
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
                output10.WriteStringUnchecked(value10);
                output.WriteEndElementUnchecked("div");
                output.WriteEndElementUnchecked("div");
            }
            CallDoctorBox(runtime, navCtxt);
            output.WriteEndElement();
            // call template(mkb)
            {
                MkbV3(runtime, navCtxt);
            }
        }
        
        [DebuggerHiddenAttribute()]
        private static void MkbV3(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator navCtxt) {
            XmlQueryOutput output = runtime.Output;
            ElementContentIterator key0iter0 = default(ElementContentIterator);
            ElementContentIterator key0iter1 = default(ElementContentIterator);
            ElementContentIterator key0iter2 = default(ElementContentIterator);
            ElementContentIterator key0iter3 = default(ElementContentIterator);
            ElementContentIterator key0iter4 = default(ElementContentIterator);
            ElementContentIterator key0iter5 = default(ElementContentIterator);
            ElementContentIterator key0iter6 = default(ElementContentIterator);
            ElementContentIterator key0iter7 = default(ElementContentIterator);
            ElementContentIterator key0iter8 = default(ElementContentIterator);
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:830px;margin-top:10px;");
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
            output.WriteStringUnchecked("9 - MKB");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("MKB:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");
            {
                XmlQueryOutput output8 = output;
                string value8 = "";
                bool found8 = false;
                key0iter0.Create(navCtxt, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!found8 && key0iter0.MoveNext()) {
                    key0iter1.Create(key0iter0.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                    while (!found8 && key0iter1.MoveNext()) {
                        key0iter2.Create(key0iter1.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                        while (!found8 && key0iter2.MoveNext()) {
                            key0iter3.Create(key0iter2.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                            while (!found8 && key0iter3.MoveNext()) {
                                key0iter4.Create(key0iter3.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(1));
                                while (!found8 && key0iter4.MoveNext()) {
                                    key0iter5.Create(key0iter4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    while (!found8 && key0iter5.MoveNext()) {
                                        key0iter6.Create(key0iter5.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(6));
                                        while (!found8 && key0iter6.MoveNext()) {
                                            key0iter7.Create(key0iter6.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(6));
                                            if (key0iter7.MoveNext()) {
                                                value8 = key0iter7.Current.Value;
                                                found8 = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                output8.WriteStringUnchecked(value8);
                output.WriteEndElementUnchecked("div");
                output.WriteEndElement();
                output.WriteStartElementLocalName("div");
                output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
                output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
                output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
                output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
                output.WriteStartAttributeUnchecked("style");
                output.WriteStringUnchecked("width:830px;margin-top:10px;");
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
                output.WriteStringUnchecked("10 - VRSTA ZDRAVSTVENE STORITVE");
                output.WriteEndElementUnchecked("div");
                output.WriteStartElementUnchecked("div");
                output.WriteStartAttributeUnchecked("class");
                output.WriteStringUnchecked("box-content");
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                output.WriteStartElementUnchecked("b");
                output.StartElementContentUnchecked();
                output.WriteStringUnchecked("VZS:");
                output.WriteEndElementUnchecked("b");
                output.WriteStringUnchecked(" ");
                XmlQueryOutput output9 = output;
                string value9 = "";
                bool found9 = false;
                key0iter8.Create(navCtxt, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!found9 && key0iter8.MoveNext()) {
                    key0iter0.Create(key0iter8.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                    while (!found9 && key0iter0.MoveNext()) {
                        key0iter1.Create(key0iter0.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                        while (!found9 && key0iter1.MoveNext()) {
                            key0iter2.Create(key0iter1.Current, runtime.GetAtomizedName(23), runtime.GetAtomizedName(1));
                            while (!found9 && key0iter2.MoveNext()) {
                                key0iter3.Create(key0iter2.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!found9 && key0iter3.MoveNext()) {
                                    key0iter4.Create(key0iter3.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(6));
                                    while (!found9 && key0iter4.MoveNext()) {
                                        key0iter5.Create(key0iter4.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(6));
                                        if (key0iter5.MoveNext()) {
                                            value9 = key0iter5.Current.Value;
                                            found9 = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                output9.WriteStringUnchecked(value9);
                output.WriteEndElementUnchecked("div");
                output.WriteEndElement();
            }
            WriteSpecialtyRow(runtime, navCtxt);
        }
    }
}
