namespace TALRITIX.eHealth.IK.Transform
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml;
    using System.Xml.XPath;
    using System.Xml.Xsl;
    using System.Xml.Xsl.Runtime;
    
    
    [GeneratedCodeAttribute("System.Xml.Xsl.XslCompiledTransform", "4.0.0.0")]
    internal static partial class PopravekNapotnice201602 {
        
        private static System.Type[] ebTypes;
        
        // The names runtime.GetAtomizedName(n) returns: element names and namespaces of the input document
        // (the openEHR referral that Napotnice.ToOpenEHRString makes from a Napotnica, root template
        // Properties/Resources/ReferralV2Template.xml for versions 1/2, with the fragment templates beside it).
        // Indexes that no code reads are empty.
        private static byte[] staticData = StaticDataWriter.Write(
            "Referral_document",                                    // 0
            "http://schemas.oceanehr.com/templates",                // 1
            "context",                                              // 2
            "Specific_details",                                     // 3
            "referral_internal_identifier",                         // 4  header, right h1
            "value",                                                // 5
            "http://schemas.openehr.org/v1",                        // 6
            "prev_referral_unique_identifier",                      // 7  header, after the h1
            "Referral_request_Slovenia",                            // 8
            "protocol",                                             // 9
            "Professional_Individual_demographics_for_Slovenia",    // 10
            "Organisation",                                         // 11
            "ORG_NAME",                                             // 12 "Enota:"
            "ORG_DEPARTMENT_IDENTIFIER",                            // 13
            "ORG_DEPARTMENT_IDENTIFIER_1",                          // 14 "VZD:"
            "defining_code",                                        // 15
            "code_string",                                          // 16
            "ORG_DEPARTMENT_IDENTIFIER_2",                          // 17
            "referral_request",                                     // 18
            "referral_urgency_type_id",                             // 19 box 8
            "Referral_summery_specification",                       // 20
            "IHE_narratives",                                       // 21
            "data",                                                 // 22
            "IHE_REASON_FOR_REFERRAL_CODED",                        // 23 "MKB:"
            "medical_procedure_id",                                 // 24 "VZS:"
            "Professional_role",                                    // 25
            "Unstructured_role",                                    // 26 kind of referring doctor
            "referral_creation_datetime",                           // 27 "Datum izdaje napotnice:"
            "IHE_REASON_FOR_REFERRAL_NARRATIVE",                    // 28 section 1
            "IHE_ACTIVE_PROBLEMS",                                  // 29 section 2
            "IHE_PATIENTS_RELEVANT_STUDIES",                        // 30 sections 5, 3, 4
            "",                                                     // 31
            "",                                                     // 32
            "",                                                     // 33
            "",                                                     // 34
            "",                                                     // 35
            "",                                                     // 36
            "",                                                     // 37
            "",                                                     // 38
            "",                                                     // 39
            "",                                                     // 40
            "referral_reason_id",                                   // 41 reason of treatment (WriteReferralReason)
            "Personal_insurance",                                   // 42
            "PATIENT_INSURANCE_IDENTIFIER",                         // 43 "Št. zavar. osebe:"
            "Personal_demographics",                                // 44
            "BIRTH_DATE",                                           // 45 "Datum rojstva:"
            "Personal_name_for_Slovenia",                           // 46
            "Personal_name",                                        // 47
            "Structured_name",                                      // 48
            "FAMILY_NAME",                                          // 49 "Priimek:"
            "GIVEN_NAME",                                           // 50 "Ime:"
            "patient_contact",                                      // 51
            "Address_Slovenia",                                     // 52
            "Address",                                              // 53
            "Structured_address",                                   // 54
            "Address_line",                                         // 55 "Naslov:"
            "referral_unique_identifier",                           // 56 "Št. napotnice:"
            "scope",                                                // 57 box 6
            "scope_examination",                                    // 58 "1"
            "scope_treatment",                                      // 59 "2"
            "scope_specialist",                                     // 60 "3"
            "referral_validity",                                    // 61 box 5
            "referral_validity_duration",                           // 62 "Perioda:"
            "referral_validity_id",                                 // 63 "Veljavnost:"
            "Property_number",                                      // 64 house number, after the street
            "City",                                                 // 65
            "Post_code",                                            // 66 "Pošta:"
            "City_name",                                            // 67 "Kraj:"
            "Telecom_details",                                      // 68
            "Telecoms",                                             // 69
            "Structured_telecoms",                                  // 70
            "Number",                                               // 71 "Telefonska št.:"
            "Email_address");                                       // 72 "E-pošta:"
        
        private static XPathNavigator SyncToNavigator(XPathNavigator navigatorThis, XPathNavigator navigatorToSync) {
            if (((navigatorThis != null) 
                        && navigatorThis.MoveTo(navigatorToSync))) {
                return navigatorThis;
            }
            else {
                return navigatorToSync.Clone();
            }
        }
        
        private static void Execute(XmlQueryRuntime runtime) {
            Root(runtime);
        }
        
        private static void Root(XmlQueryRuntime runtime) {
            XmlQueryOutput output = runtime.Output;
            output.WriteStartRoot();
            WriteDocument(runtime, runtime.ExternalContext.DefaultDataSource);
            output.WriteEndRoot();
        }
        
        private static void WriteHtmlDocument(XmlQueryRuntime runtime, XPathNavigator navigator0) {
            ElementContentIterator iterator0 = default(ElementContentIterator);
            ElementContentIterator iterator1 = default(ElementContentIterator);
            ElementContentIterator iterator2 = default(ElementContentIterator);
            ElementContentIterator iterator3 = default(ElementContentIterator);
            ElementContentIterator iterator4 = default(ElementContentIterator);
            ElementContentIterator iterator5 = default(ElementContentIterator);
            ElementContentIterator iterator6 = default(ElementContentIterator);
            ElementContentIterator iterator7 = default(ElementContentIterator);
            ElementContentIterator iterator8 = default(ElementContentIterator);
            ElementContentIterator iterator9 = default(ElementContentIterator);
            ElementContentIterator iterator10 = default(ElementContentIterator);
            ElementContentIterator iterator11 = default(ElementContentIterator);
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("html");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("STYLE");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("\n\t\t\t\t\t\t.box{\n\t\t\t\t\t\t\t/* Permalink - use to edit and share this gradient: http://colorzilla.com/gradient-editor/#ffffff+0,86a686+100 */\n\t\t\t\t\t\tbackground: #ffffff; /* Old browsers */\n\t\t\t\t\t\tbackground: -moz-linear-gradient(top,  #ffffff 0%, #CDFBC2 100%); /* FF3.6-15 */\n\t\t\t\t\t\tbackground: -webkit-linear-gradient(top,  #ffffff 0%,#CDFBC2 100%); /* Chrome10-25,Safari5.1-6 */\n\t\t\t\t\t\tbackground: linear-gradient(to bottom,  #ffffff 0%,#CDFBC2 100%); /* W3C, IE10+, FF16+, Chrome26+, Opera12+, Safari7+ */\n\t\t\t\t\t\tfilter: progid:DXImageTransform.Microsoft.gradient( startColorstr='#ffffff', endColorstr='#CDFBC2',GradientType=0 ); /* IE6-9 */\n\t\t\t\t\t\t\n\t\t\t\t\t\t\twidth: 415px;\n\t\t\t\t\t\t\tdisplay: inline-block;\n\t\t\t\t\t\t\tborder: 1px solid black;\n\t\t\t\t\t\t\tborder-radius:4px;\n\t\t\t\t\t\t}\n\t\t\t\t\t\t.box-white{\n\t\t\t\t\t\t\tbackground-color:white;\n\t\t\t\t\t\t\tdisplay: inline-block;\n\t\t\t\t\t\t\tborder: 1px solid black;\n\t\t\t\t\t\t}\n\t\t\t\t\t\t.box-title{\n\t\t\t\t\t\t\tfont-weight: 900;\n\t\t\t\t\t\t\tpadding: 2px;\n\t\t\t\t\t\t\tpadding-left: 10px;\n\t\t\t\t\t\t\tborder-bottom: 1px solid black;\n\t\t\t\t\t\t}\n\t\t\t\t\t\t.box-content{\n\t\t\t\t\t\t\tpadding: 5px;\n\t\t\t\t\t\t\tpadding-left: 15px;\n\t\t\t\t\t\t\tfont-size:14px;\n\t\t\t\t\t\t}\n\t\t\t\t\t\t.left{\n\t\t\t\t\t\t\tfloat:left;\n\t\t\t\t\t\t}\n\t\t\t\t\t\t.right{\n\t\t\t\t\t\t\tfloat:right;\n\t\t\t\t\t\t}\n\t\t\t\t\t\t\n\t\t\t\t\t\thtml{\n\t\t\t\t\t\t\tfont-family: Arial, 'Helvetica Neue', Helvetica, sans-serif;\n\t\t\t\t\t\t\tfont-size: 80%;\n\t\t\t\t\t\t\tword-break:break-all;\n\t\t\t\t\t\t}\n\t\t\t");
            output.WriteEndElementUnchecked("STYLE");
            output.WriteStartElementLocalName("div");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:840px;height:100%;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:840px;height: 30px;margin-top: 20px;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("h1");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("float:left;margin:0px");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("NAPOTNICA (Popravek)");
            output.WriteEndElementUnchecked("h1");
            output.WriteStartElementUnchecked("h1");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("float:right;margin:0px");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            XmlQueryOutput h1output0 = output;
            string valueOf0 = null;
            iterator0.Create(navigator0, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (valueOf0 == null && iterator0.MoveNext()) {
                iterator1.Create(iterator0.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                while (valueOf0 == null && iterator1.MoveNext()) {
                    iterator2.Create(iterator1.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(1));
                    while (valueOf0 == null && iterator2.MoveNext()) {
                        iterator3.Create(iterator2.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                        while (valueOf0 == null && iterator3.MoveNext()) {
                            iterator4.Create(iterator3.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                            while (valueOf0 == null && iterator4.MoveNext()) {
                                iterator5.Create(iterator4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                if (iterator5.MoveNext()) {
                                    valueOf0 = iterator5.Current.Value;
                                }
                            }
                        }
                    }
                }
            }
            if ((valueOf0 == null)) {
                valueOf0 = "";
            }
            h1output0.WriteStringUnchecked(valueOf0);
            output.WriteEndElementUnchecked("h1");
            XmlQueryOutput h1output1 = output;
            string valueOf1 = null;
            iterator6.Create(navigator0, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (valueOf1 == null && iterator6.MoveNext()) {
                iterator7.Create(iterator6.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                while (valueOf1 == null && iterator7.MoveNext()) {
                    iterator8.Create(iterator7.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(1));
                    while (valueOf1 == null && iterator8.MoveNext()) {
                        iterator9.Create(iterator8.Current, runtime.GetAtomizedName(7), runtime.GetAtomizedName(1));
                        while (valueOf1 == null && iterator9.MoveNext()) {
                            iterator10.Create(iterator9.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                            while (valueOf1 == null && iterator10.MoveNext()) {
                                iterator11.Create(iterator10.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                if (iterator11.MoveNext()) {
                                    valueOf1 = iterator11.Current.Value;
                                }
                            }
                        }
                    }
                }
            }
            if ((valueOf1 == null)) {
                valueOf1 = "";
            }
            h1output1.WriteStringUnchecked(valueOf1);
            output.WriteEndElementUnchecked("div");
            WriteProviderSection(runtime, navigator0);
            output.WriteEndElement();
            output.WriteEndElement();
        }
        
        private static void WriteProviderSection(XmlQueryRuntime runtime, XPathNavigator navigator0) {
            ElementContentIterator iterator0 = default(ElementContentIterator);
            ElementContentIterator iterator1 = default(ElementContentIterator);
            ElementContentIterator iterator2 = default(ElementContentIterator);
            ElementContentIterator iterator3 = default(ElementContentIterator);
            ElementContentIterator iterator4 = default(ElementContentIterator);
            ElementContentIterator iterator5 = default(ElementContentIterator);
            ElementContentIterator iterator6 = default(ElementContentIterator);
            ElementContentIterator iterator7 = default(ElementContentIterator);
            ElementContentIterator iterator8 = default(ElementContentIterator);
            ElementContentIterator iterator9 = default(ElementContentIterator);
            ElementContentIterator iterator10 = default(ElementContentIterator);
            ElementContentIterator iterator11 = default(ElementContentIterator);
            ElementContentIterator iterator12 = default(ElementContentIterator);
            ElementContentIterator iterator13 = default(ElementContentIterator);
            ElementContentIterator iterator14 = default(ElementContentIterator);
            ElementContentIterator iterator15 = default(ElementContentIterator);
            ElementContentIterator iterator16 = default(ElementContentIterator);
            ElementContentIterator iterator17 = default(ElementContentIterator);
            ElementContentIterator iterator18 = default(ElementContentIterator);
            ElementContentIterator iterator19 = default(ElementContentIterator);
            ElementContentIterator iterator20 = default(ElementContentIterator);
            ElementContentIterator iterator21 = default(ElementContentIterator);
            ElementContentIterator iterator22 = default(ElementContentIterator);
            ElementContentIterator iterator23 = default(ElementContentIterator);
            ElementContentIterator iterator24 = default(ElementContentIterator);
            ElementContentIterator iterator25 = default(ElementContentIterator);
            ElementContentIterator iterator26 = default(ElementContentIterator);
            ElementContentIterator iterator27 = default(ElementContentIterator);
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclaration("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclaration("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclaration("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclaration("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:840px; margin-top:15px;height:62px;");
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
            output.WriteStringUnchecked("Enota: ");
            output.WriteEndElementUnchecked("b");
            XmlQueryOutput t2output0 = output;
            string valueOf0 = null;
            iterator0.Create(navigator0, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (valueOf0 == null && iterator0.MoveNext()) {
                iterator1.Create(iterator0.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (valueOf0 == null && iterator1.MoveNext()) {
                    iterator2.Create(iterator1.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                    while (valueOf0 == null && iterator2.MoveNext()) {
                        iterator3.Create(iterator2.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                        while (valueOf0 == null && iterator3.MoveNext()) {
                            iterator4.Create(iterator3.Current, runtime.GetAtomizedName(11), runtime.GetAtomizedName(1));
                            while (valueOf0 == null && iterator4.MoveNext()) {
                                iterator5.Create(iterator4.Current, runtime.GetAtomizedName(12), runtime.GetAtomizedName(1));
                                while (valueOf0 == null && iterator5.MoveNext()) {
                                    iterator6.Create(iterator5.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    while (valueOf0 == null && iterator6.MoveNext()) {
                                        iterator7.Create(iterator6.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                        if (iterator7.MoveNext()) {
                                            valueOf0 = iterator7.Current.Value;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if ((valueOf0 == null)) {
                valueOf0 = "";
            }
            t2output0.WriteStringUnchecked(valueOf0);
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("VZD: ");
            output.WriteEndElementUnchecked("b");
            XmlQueryOutput t2output1 = output;
            string valueOf1 = null;
            iterator8.Create(navigator0, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (valueOf1 == null && iterator8.MoveNext()) {
                iterator9.Create(iterator8.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (valueOf1 == null && iterator9.MoveNext()) {
                    iterator10.Create(iterator9.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                    while (valueOf1 == null && iterator10.MoveNext()) {
                        iterator11.Create(iterator10.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                        while (valueOf1 == null && iterator11.MoveNext()) {
                            iterator12.Create(iterator11.Current, runtime.GetAtomizedName(11), runtime.GetAtomizedName(1));
                            while (valueOf1 == null && iterator12.MoveNext()) {
                                iterator13.Create(iterator12.Current, runtime.GetAtomizedName(13), runtime.GetAtomizedName(1));
                                while (valueOf1 == null && iterator13.MoveNext()) {
                                    iterator14.Create(iterator13.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(1));
                                    while (valueOf1 == null && iterator14.MoveNext()) {
                                        iterator15.Create(iterator14.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                        while (valueOf1 == null && iterator15.MoveNext()) {
                                            iterator16.Create(iterator15.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(6));
                                            while (valueOf1 == null && iterator16.MoveNext()) {
                                                iterator17.Create(iterator16.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(6));
                                                if (iterator17.MoveNext()) {
                                                    valueOf1 = iterator17.Current.Value;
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
            if ((valueOf1 == null)) {
                valueOf1 = "";
            }
            t2output1.WriteStringUnchecked(valueOf1);
            XmlQueryOutput t2output2 = output;
            string valueOf2 = null;
            iterator18.Create(navigator0, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (valueOf2 == null && iterator18.MoveNext()) {
                iterator19.Create(iterator18.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (valueOf2 == null && iterator19.MoveNext()) {
                    iterator20.Create(iterator19.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                    while (valueOf2 == null && iterator20.MoveNext()) {
                        iterator21.Create(iterator20.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                        while (valueOf2 == null && iterator21.MoveNext()) {
                            iterator22.Create(iterator21.Current, runtime.GetAtomizedName(11), runtime.GetAtomizedName(1));
                            while (valueOf2 == null && iterator22.MoveNext()) {
                                iterator23.Create(iterator22.Current, runtime.GetAtomizedName(13), runtime.GetAtomizedName(1));
                                while (valueOf2 == null && iterator23.MoveNext()) {
                                    iterator24.Create(iterator23.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                                    while (valueOf2 == null && iterator24.MoveNext()) {
                                        iterator25.Create(iterator24.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                        while (valueOf2 == null && iterator25.MoveNext()) {
                                            iterator26.Create(iterator25.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(6));
                                            while (valueOf2 == null && iterator26.MoveNext()) {
                                                iterator27.Create(iterator26.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(6));
                                                if (iterator27.MoveNext()) {
                                                    valueOf2 = iterator27.Current.Value;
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
            if ((valueOf2 == null)) {
                valueOf2 = "";
            }
            t2output2.WriteStringUnchecked(valueOf2);
            output.WriteEndElementUnchecked("div");
            output.WriteEndElementUnchecked("div");
            WriteAfterProviderBox(runtime, navigator0);
            output.WriteEndElement();
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclaration("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclaration("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclaration("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclaration("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:840px; margin-top:10px;height:205px;");
            output.WriteEndAttributeUnchecked();
            WriteInsuredPersonBox(runtime, navigator0);
            output.WriteEndElement();
            WriteUrgencySection(runtime, navigator0);
        }
        
        private static void WriteUrgencySection(XmlQueryRuntime runtime, XPathNavigator navigator0) {
            ElementContentIterator iterator0 = default(ElementContentIterator);
            ElementContentIterator iterator1 = default(ElementContentIterator);
            ElementContentIterator iterator2 = default(ElementContentIterator);
            ElementContentIterator iterator3 = default(ElementContentIterator);
            ElementContentIterator iterator4 = default(ElementContentIterator);
            ElementContentIterator iterator5 = default(ElementContentIterator);
            ElementContentIterator iterator6 = default(ElementContentIterator);
            ElementContentIterator iterator7 = default(ElementContentIterator);
            ElementContentIterator iterator8 = default(ElementContentIterator);
            ElementContentIterator iterator9 = default(ElementContentIterator);
            ElementContentIterator iterator10 = default(ElementContentIterator);
            ElementContentIterator iterator11 = default(ElementContentIterator);
            ElementContentIterator iterator12 = default(ElementContentIterator);
            ElementContentIterator iterator13 = default(ElementContentIterator);
            ElementContentIterator iterator14 = default(ElementContentIterator);
            ElementContentIterator iterator15 = default(ElementContentIterator);
            ElementContentIterator iterator16 = default(ElementContentIterator);
            ElementContentIterator iterator17 = default(ElementContentIterator);
            ElementContentIterator iterator18 = default(ElementContentIterator);
            ElementContentIterator iterator19 = default(ElementContentIterator);
            ElementContentIterator iterator20 = default(ElementContentIterator);
            ElementContentIterator iterator21 = default(ElementContentIterator);
            ElementContentIterator iterator22 = default(ElementContentIterator);
            ElementContentIterator iterator23 = default(ElementContentIterator);
            ElementContentIterator iterator24 = default(ElementContentIterator);
            ElementContentIterator iterator25 = default(ElementContentIterator);
            ElementContentIterator iterator26 = default(ElementContentIterator);
            ElementContentIterator iterator27 = default(ElementContentIterator);
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclaration("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclaration("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclaration("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclaration("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:840px; margin-top:10px;height:50px;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:203px; ");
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
            string urgency = null;
            iterator0.Create(navigator0, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (urgency == null && iterator0.MoveNext()) {
                iterator1.Create(iterator0.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (urgency == null && iterator1.MoveNext()) {
                    iterator2.Create(iterator1.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                    while (urgency == null && iterator2.MoveNext()) {
                        iterator3.Create(iterator2.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                        while (urgency == null && iterator3.MoveNext()) {
                            iterator4.Create(iterator3.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                            while (urgency == null && iterator4.MoveNext()) {
                                iterator5.Create(iterator4.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                while (urgency == null && iterator5.MoveNext()) {
                                    iterator6.Create(iterator5.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                    while (urgency == null && iterator6.MoveNext()) {
                                        if (string.Equals(iterator6.Current.Value, "at0.0.45")) {
                                            urgency = "\nREDNO\n     ";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (urgency == null) {
                iterator7.Create(navigator0, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (urgency == null && iterator7.MoveNext()) {
                    iterator8.Create(iterator7.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                    while (urgency == null && iterator8.MoveNext()) {
                        iterator9.Create(iterator8.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                        while (urgency == null && iterator9.MoveNext()) {
                            iterator10.Create(iterator9.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                            while (urgency == null && iterator10.MoveNext()) {
                                iterator11.Create(iterator10.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (urgency == null && iterator11.MoveNext()) {
                                    iterator12.Create(iterator11.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                    while (urgency == null && iterator12.MoveNext()) {
                                        iterator13.Create(iterator12.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                        while (urgency == null && iterator13.MoveNext()) {
                                            if (string.Equals(iterator13.Current.Value, "at0137")) {
                                                urgency = "\nNUJNO \n     ";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (urgency == null) {
                iterator14.Create(navigator0, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (urgency == null && iterator14.MoveNext()) {
                    iterator15.Create(iterator14.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                    while (urgency == null && iterator15.MoveNext()) {
                        iterator16.Create(iterator15.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                        while (urgency == null && iterator16.MoveNext()) {
                            iterator17.Create(iterator16.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                            while (urgency == null && iterator17.MoveNext()) {
                                iterator18.Create(iterator17.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (urgency == null && iterator18.MoveNext()) {
                                    iterator19.Create(iterator18.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                    while (urgency == null && iterator19.MoveNext()) {
                                        iterator20.Create(iterator19.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                        while (urgency == null && iterator20.MoveNext()) {
                                            if (string.Equals(iterator20.Current.Value, "at0.0.44")) {
                                                urgency = "\nHITRO\n     ";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (urgency == null) {
                iterator21.Create(navigator0, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (urgency == null && iterator21.MoveNext()) {
                    iterator22.Create(iterator21.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                    while (urgency == null && iterator22.MoveNext()) {
                        iterator23.Create(iterator22.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                        while (urgency == null && iterator23.MoveNext()) {
                            iterator24.Create(iterator23.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                            while (urgency == null && iterator24.MoveNext()) {
                                iterator25.Create(iterator24.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (urgency == null && iterator25.MoveNext()) {
                                    iterator26.Create(iterator25.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                    while (urgency == null && iterator26.MoveNext()) {
                                        iterator27.Create(iterator26.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                        while (urgency == null && iterator27.MoveNext()) {
                                            if (string.Equals(iterator27.Current.Value, "at0.0.62")) {
                                                urgency = "\nZELO HITRO\n     ";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (urgency != null) {
                output.WriteStringUnchecked(urgency);
            }
            output.WriteEndElementUnchecked("div");
            output.WriteEndElementUnchecked("div");
            WriteAfterUrgencyBox(runtime, navigator0);
            output.WriteEndElement();
            WriteDiagnosisAndServiceTypeBoxes(runtime, navigator0);
        }
    }
}
