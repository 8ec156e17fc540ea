#pragma warning disable 1591

namespace TALRITIX.eHealth.IK.Transform {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Xsl.XslCompiledTransform", "4.0.0.0")]
    static internal partial class NapotnicaV3 {
        
        private static global::System.Type[] ebTypes;
        
        // The names runtime.GetAtomizedName(n) returns: element names and namespaces of the input document
        // (the version-3 referral in openEHR XML that ToOpenEHRString writes from ReferralV3Template.xml and
        // its fragments). Indexes that no code reads are empty.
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
            "",                                                     // 30
            "",                                                     // 31
            "",                                                     // 32
            "",                                                     // 33
            "",                                                     // 34
            "Personal_demographics",                                // 35
            "NEWBORN",                                              // 36
            "referral_unique_identifier",                           // 37
            "scope",                                                // 38
            "scope_examination",                                    // 39
            "scope_treatment",                                      // 40
            "scope_specialist",                                     // 41
            "referral_urgency_type_id",                             // 42
            "referral_reason_id",                                   // 43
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
            "Email_address");                                       // 69
        
        private static System.Xml.XPath.XPathNavigator SyncToNavigator(System.Xml.XPath.XPathNavigator cached, System.Xml.XPath.XPathNavigator target) {
            if (((cached != null) 
                        && cached.MoveTo(target))) {
                return cached;
            }
            return target.Clone();
        }
        
        private static void Execute(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
            {
                Root(runtime);
                return;
            }
        }
        
        private static void Root(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
            global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            output.WriteStartRoot();{
                ProcessDocumentRoot(runtime, runtime.ExternalContext.DefaultDataSource);
            }
            output.WriteEndRoot();
        }
        
        private static void WriteHtmlPage(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
            {
                global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
                output.WriteStartElementLocalName("html");
                output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
                output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
                output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
                output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
                output.StartElementContentUnchecked();
                {
                    output.WriteStartElementUnchecked("STYLE");
                    output.StartElementContentUnchecked();
                    output.WriteStringUnchecked(
                        "\n\t\t\t\t\t\t.box{" +
                        "\n\t\t\t\t\t\t\t/* Permalink - use to edit and share this gradient: http://colorzilla.com/gradient-editor/#ffffff+0,86a686+100 */" +
                        "\n\t\t\t\t\t\tbackground: #ffffff; /* Old browsers */" +
                        "\n\t\t\t\t\t\tbackground: -moz-linear-gradient(top,  #ffffff 0%, #CDFBC2 100%); /* FF3.6-15 */" +
                        "\n\t\t\t\t\t\tbackground: -webkit-linear-gradient(top,  #ffffff 0%,#CDFBC2 100%); /* Chrome10-25,Safari5.1-6 */" +
                        "\n\t\t\t\t\t\tbackground: linear-gradient(to bottom,  #ffffff 0%,#CDFBC2 100%); /* W3C, IE10+, FF16+, Chrome26+, Opera12+, Safari7+ */" +
                        "\n\t\t\t\t\t\tfilter: progid:DXImageTransform.Microsoft.gradient( startColorstr='#ffffff', endColorstr='#CDFBC2',GradientType=0 ); /* IE6-9 */" +
                        "\n\t\t\t\t\t\t" +
                        "\n\t\t\t\t\t\t\twidth: 410px;" +
                        "\n\t\t\t\t\t\t\tdisplay: inline-block;" +
                        "\n\t\t\t\t\t\t\tborder: 1px solid black;" +
                        "\n\t\t\t\t\t\t\tborder-radius:4px;" +
                        "\n\t\t\t\t\t\t}" +
                        "\n\t\t\t\t\t\t.box-white{" +
                        "\n\t\t\t\t\t\t\tbackground-color:white;" +
                        "\n\t\t\t\t\t\t\tdisplay: inline-block;" +
                        "\n\t\t\t\t\t\t\tborder: 1px solid black;" +
                        "\n\t\t\t\t\t\t}" +
                        "\n\t\t\t\t\t\t.box-title{" +
                        "\n\t\t\t\t\t\t\tfont-weight: 900;" +
                        "\n\t\t\t\t\t\t\tpadding: 2px;" +
                        "\n\t\t\t\t\t\t\tpadding-left: 10px;" +
                        "\n\t\t\t\t\t\t\tborder-bottom: 1px solid black;" +
                        "\n\t\t\t\t\t\t}" +
                        "\n\t\t\t\t\t\t.box-content{" +
                        "\n\t\t\t\t\t\t\tpadding: 5px;" +
                        "\n\t\t\t\t\t\t\tpadding-left: 15px;" +
                        "\n\t\t\t\t\t\t\tfont-size:14px;" +
                        "\n\t\t\t\t\t\t}" +
                        "\n\t\t\t\t\t\t.left{" +
                        "\n\t\t\t\t\t\t\tfloat:left;" +
                        "\n\t\t\t\t\t\t}" +
                        "\n\t\t\t\t\t\t.right{" +
                        "\n\t\t\t\t\t\t\tfloat:right;" +
                        "\n\t\t\t\t\t\t}" +
                        "\n\t\t\t\t\t\t" +
                        "\n\t\t\t\t\t\thtml{" +
                        "\n\t\t\t\t\t\t\tfont-family: Arial, 'Helvetica Neue', Helvetica, sans-serif;" +
                        "\n\t\t\t\t\t\t\tfont-size: 80%;" +
                        "\n\t\t\t\t\t\t\tword-break:break-all;" +
                        "\n\t\t\t\t\t\t}" +
                        "\n\t\t\t");
                    output.WriteEndElementUnchecked("STYLE");
                    output.WriteStartElementLocalName("div");
                    output.WriteStartAttributeUnchecked("style");
                    output.WriteStringUnchecked("width:830px;height:100%;");
                    output.WriteEndAttributeUnchecked();
                    output.StartElementContentUnchecked();
                    {
                        output.WriteStartElementUnchecked("div");
                        output.WriteStartAttributeUnchecked("style");
                        output.WriteStringUnchecked("width:830px;height:30px;margin-top:5px;");
                        output.WriteEndAttributeUnchecked();
                        output.StartElementContentUnchecked();
                        {
                            output.WriteStartElementUnchecked("h1");
                            output.WriteStartAttributeUnchecked("style");
                            output.WriteStringUnchecked("float:left;margin:0px");
                            output.WriteEndAttributeUnchecked();
                            output.StartElementContentUnchecked();
                            output.WriteStringUnchecked("NAPOTNICA");
                            output.WriteEndElementUnchecked("h1");
                            output.WriteStartElementUnchecked("h1");
                            output.WriteStartAttributeUnchecked("style");
                            output.WriteStringUnchecked("float:right;margin:0px");
                            output.WriteEndAttributeUnchecked();
                            output.StartElementContentUnchecked();
                            {
                                string value = null;
                                global::System.Xml.Xsl.Runtime.ElementContentIterator level1 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                for (
                                level1.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1)); value == null && level1.MoveNext(); ) {
                                    global::System.Xml.Xsl.Runtime.ElementContentIterator level2 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                    for (
                                    level2.Create(level1.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1)); value == null && level2.MoveNext(); ) {
                                        global::System.Xml.Xsl.Runtime.ElementContentIterator level3 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                        for (
                                        level3.Create(level2.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(1)); value == null && level3.MoveNext(); ) {
                                            global::System.Xml.Xsl.Runtime.ElementContentIterator level4 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                            for (
                                            level4.Create(level3.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1)); value == null && level4.MoveNext(); ) {
                                                global::System.Xml.Xsl.Runtime.ElementContentIterator level5 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                for (
                                                level5.Create(level4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1)); value == null && level5.MoveNext(); ) {
                                                    global::System.Xml.Xsl.Runtime.ElementContentIterator level6 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                    for (
                                                    level6.Create(level5.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6)); value == null && level6.MoveNext(); ) {
                                                        value = level6.Current.Value;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                output.WriteStringUnchecked(value ?? "");
                            }
                            output.WriteEndElementUnchecked("h1");
                            {
                                string value = null;
                                global::System.Xml.Xsl.Runtime.ElementContentIterator level1 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                for (
                                level1.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1)); value == null && level1.MoveNext(); ) {
                                    global::System.Xml.Xsl.Runtime.ElementContentIterator level2 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                    for (
                                    level2.Create(level1.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1)); value == null && level2.MoveNext(); ) {
                                        global::System.Xml.Xsl.Runtime.ElementContentIterator level3 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                        for (
                                        level3.Create(level2.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(1)); value == null && level3.MoveNext(); ) {
                                            global::System.Xml.Xsl.Runtime.ElementContentIterator level4 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                            for (
                                            level4.Create(level3.Current, runtime.GetAtomizedName(7), runtime.GetAtomizedName(1)); value == null && level4.MoveNext(); ) {
                                                global::System.Xml.Xsl.Runtime.ElementContentIterator level5 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                for (
                                                level5.Create(level4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1)); value == null && level5.MoveNext(); ) {
                                                    global::System.Xml.Xsl.Runtime.ElementContentIterator level6 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                    for (
                                                    level6.Create(level5.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6)); value == null && level6.MoveNext(); ) {
                                                        value = level6.Current.Value;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                output.WriteStringUnchecked(value ?? "");
                            }
                            output.WriteEndElementUnchecked("div");
                            WriteProviderRow(runtime, current);
                        }
                        output.WriteEndElement();
                    }
                    output.WriteEndElement();
                }
            }
        }
        
        private static void WriteProviderRow(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
            {
                global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
                output.WriteStartElementLocalName("div");
                output.WriteNamespaceDeclaration("oe", "http://schemas.openehr.org/v1");
                output.WriteNamespaceDeclaration("r", "http://schemas.oceanehr.com/templates");
                output.WriteNamespaceDeclaration("ms", "urn:schemas-microsoft-com:xslt");
                output.WriteNamespaceDeclaration("dt", "urn:schemas-microsoft-com:datatypes");
                output.WriteStartAttributeUnchecked("style");
                output.WriteStringUnchecked("width:830px; margin-top:15px;height:62px;");
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                {
                    output.WriteStartElementUnchecked("div");
                    output.WriteStartAttributeUnchecked("class");
                    output.WriteStringUnchecked("box left");
                    output.WriteEndAttributeUnchecked();
                    output.StartElementContentUnchecked();
                    {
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
                        {
                            output.WriteStartElementUnchecked("b");
                            output.StartElementContentUnchecked();
                            output.WriteStringUnchecked("Enota:");
                            output.WriteEndElementUnchecked("b");
                            output.WriteStringUnchecked(" ");
                            {
                                string value = null;
                                global::System.Xml.Xsl.Runtime.ElementContentIterator level1 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                for (
                                level1.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1)); value == null && level1.MoveNext(); ) {
                                    global::System.Xml.Xsl.Runtime.ElementContentIterator level2 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                    for (
                                    level2.Create(level1.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1)); value == null && level2.MoveNext(); ) {
                                        global::System.Xml.Xsl.Runtime.ElementContentIterator level3 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                        for (
                                        level3.Create(level2.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1)); value == null && level3.MoveNext(); ) {
                                            global::System.Xml.Xsl.Runtime.ElementContentIterator level4 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                            for (
                                            level4.Create(level3.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1)); value == null && level4.MoveNext(); ) {
                                                global::System.Xml.Xsl.Runtime.ElementContentIterator level5 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                for (
                                                level5.Create(level4.Current, runtime.GetAtomizedName(11), runtime.GetAtomizedName(1)); value == null && level5.MoveNext(); ) {
                                                    global::System.Xml.Xsl.Runtime.ElementContentIterator level6 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                    for (
                                                    level6.Create(level5.Current, runtime.GetAtomizedName(12), runtime.GetAtomizedName(1)); value == null && level6.MoveNext(); ) {
                                                        global::System.Xml.Xsl.Runtime.ElementContentIterator level7 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                        for (
                                                        level7.Create(level6.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1)); value == null && level7.MoveNext(); ) {
                                                            global::System.Xml.Xsl.Runtime.ElementContentIterator level8 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                            for (
                                                            level8.Create(level7.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6)); value == null && level8.MoveNext(); ) {
                                                                value = level8.Current.Value;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                output.WriteStringUnchecked(value ?? "");
                            }
                            output.WriteStartElementUnchecked("br");
                            output.StartElementContentUnchecked();
                            output.WriteEndElementUnchecked("br");
                            output.WriteStartElementUnchecked("b");
                            output.StartElementContentUnchecked();
                            output.WriteStringUnchecked("VZD:");
                            output.WriteEndElementUnchecked("b");
                            output.WriteStringUnchecked(" ");
                            {
                                string value = null;
                                global::System.Xml.Xsl.Runtime.ElementContentIterator level1 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                for (
                                level1.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1)); value == null && level1.MoveNext(); ) {
                                    global::System.Xml.Xsl.Runtime.ElementContentIterator level2 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                    for (
                                    level2.Create(level1.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1)); value == null && level2.MoveNext(); ) {
                                        global::System.Xml.Xsl.Runtime.ElementContentIterator level3 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                        for (
                                        level3.Create(level2.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1)); value == null && level3.MoveNext(); ) {
                                            global::System.Xml.Xsl.Runtime.ElementContentIterator level4 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                            for (
                                            level4.Create(level3.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1)); value == null && level4.MoveNext(); ) {
                                                global::System.Xml.Xsl.Runtime.ElementContentIterator level5 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                for (
                                                level5.Create(level4.Current, runtime.GetAtomizedName(11), runtime.GetAtomizedName(1)); value == null && level5.MoveNext(); ) {
                                                    global::System.Xml.Xsl.Runtime.ElementContentIterator level6 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                    for (
                                                    level6.Create(level5.Current, runtime.GetAtomizedName(13), runtime.GetAtomizedName(1)); value == null && level6.MoveNext(); ) {
                                                        global::System.Xml.Xsl.Runtime.ElementContentIterator level7 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                        for (
                                                        level7.Create(level6.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(1)); value == null && level7.MoveNext(); ) {
                                                            global::System.Xml.Xsl.Runtime.ElementContentIterator level8 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                            for (
                                                            level8.Create(level7.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1)); value == null && level8.MoveNext(); ) {
                                                                global::System.Xml.Xsl.Runtime.ElementContentIterator level9 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                                for (
                                                                level9.Create(level8.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(6)); value == null && level9.MoveNext(); ) {
                                                                    global::System.Xml.Xsl.Runtime.ElementContentIterator level10 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                                    for (
                                                                    level10.Create(level9.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(6)); value == null && level10.MoveNext(); ) {
                                                                        value = level10.Current.Value;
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
                                output.WriteStringUnchecked(value ?? "");
                            }
                            {
                                string value = null;
                                global::System.Xml.Xsl.Runtime.ElementContentIterator level1 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                for (
                                level1.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1)); value == null && level1.MoveNext(); ) {
                                    global::System.Xml.Xsl.Runtime.ElementContentIterator level2 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                    for (
                                    level2.Create(level1.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1)); value == null && level2.MoveNext(); ) {
                                        global::System.Xml.Xsl.Runtime.ElementContentIterator level3 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                        for (
                                        level3.Create(level2.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1)); value == null && level3.MoveNext(); ) {
                                            global::System.Xml.Xsl.Runtime.ElementContentIterator level4 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                            for (
                                            level4.Create(level3.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1)); value == null && level4.MoveNext(); ) {
                                                global::System.Xml.Xsl.Runtime.ElementContentIterator level5 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                for (
                                                level5.Create(level4.Current, runtime.GetAtomizedName(11), runtime.GetAtomizedName(1)); value == null && level5.MoveNext(); ) {
                                                    global::System.Xml.Xsl.Runtime.ElementContentIterator level6 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                    for (
                                                    level6.Create(level5.Current, runtime.GetAtomizedName(13), runtime.GetAtomizedName(1)); value == null && level6.MoveNext(); ) {
                                                        global::System.Xml.Xsl.Runtime.ElementContentIterator level7 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                        for (
                                                        level7.Create(level6.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1)); value == null && level7.MoveNext(); ) {
                                                            global::System.Xml.Xsl.Runtime.ElementContentIterator level8 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                            for (
                                                            level8.Create(level7.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1)); value == null && level8.MoveNext(); ) {
                                                                global::System.Xml.Xsl.Runtime.ElementContentIterator level9 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                                for (
                                                                level9.Create(level8.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(6)); value == null && level9.MoveNext(); ) {
                                                                    global::System.Xml.Xsl.Runtime.ElementContentIterator level10 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                                    for (
                                                                    level10.Create(level9.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(6)); value == null && level10.MoveNext(); ) {
                                                                        value = level10.Current.Value;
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
                                output.WriteStringUnchecked(value ?? "");
                            }
                            output.WriteEndElementUnchecked("div");
                            output.WriteEndElementUnchecked("div");
                            CallBoxesThreeToEight(runtime, current);
                        }
                    }
                }
                output.WriteEndElement();
                WriteDiagnosisAndServiceTypeBoxes(runtime, current);
            }
        }
        
        private static void WriteDiagnosisAndServiceTypeBoxes(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
            {
                global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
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
                {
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
                    {
                        output.WriteStartElementUnchecked("b");
                        output.StartElementContentUnchecked();
                        output.WriteStringUnchecked("MKB:");
                        output.WriteEndElementUnchecked("b");
                        output.WriteStringUnchecked(" ");
                        {
                            string value = null;
                            global::System.Xml.Xsl.Runtime.ElementContentIterator level1 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                            for (
                            level1.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1)); value == null && level1.MoveNext(); ) {
                                global::System.Xml.Xsl.Runtime.ElementContentIterator level2 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                for (
                                level2.Create(level1.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1)); value == null && level2.MoveNext(); ) {
                                    global::System.Xml.Xsl.Runtime.ElementContentIterator level3 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                    for (
                                    level3.Create(level2.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1)); value == null && level3.MoveNext(); ) {
                                        global::System.Xml.Xsl.Runtime.ElementContentIterator level4 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                        for (
                                        level4.Create(level3.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1)); value == null && level4.MoveNext(); ) {
                                            global::System.Xml.Xsl.Runtime.ElementContentIterator level5 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                            for (
                                            level5.Create(level4.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(1)); value == null && level5.MoveNext(); ) {
                                                global::System.Xml.Xsl.Runtime.ElementContentIterator level6 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                for (
                                                level6.Create(level5.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1)); value == null && level6.MoveNext(); ) {
                                                    global::System.Xml.Xsl.Runtime.ElementContentIterator level7 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                    for (
                                                    level7.Create(level6.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(6)); value == null && level7.MoveNext(); ) {
                                                        global::System.Xml.Xsl.Runtime.ElementContentIterator level8 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                        for (
                                                        level8.Create(level7.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(6)); value == null && level8.MoveNext(); ) {
                                                            value = level8.Current.Value;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            output.WriteStringUnchecked(value ?? "");
                        }
                        output.WriteEndElementUnchecked("div");
                    }
                }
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
                {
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
                    {
                        output.WriteStartElementUnchecked("b");
                        output.StartElementContentUnchecked();
                        output.WriteStringUnchecked("VZS:");
                        output.WriteEndElementUnchecked("b");
                        output.WriteStringUnchecked(" ");
                        {
                            string value = null;
                            global::System.Xml.Xsl.Runtime.ElementContentIterator level1 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                            for (
                            level1.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1)); value == null && level1.MoveNext(); ) {
                                global::System.Xml.Xsl.Runtime.ElementContentIterator level2 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                for (
                                level2.Create(level1.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1)); value == null && level2.MoveNext(); ) {
                                    global::System.Xml.Xsl.Runtime.ElementContentIterator level3 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                    for (
                                    level3.Create(level2.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1)); value == null && level3.MoveNext(); ) {
                                        global::System.Xml.Xsl.Runtime.ElementContentIterator level4 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                        for (
                                        level4.Create(level3.Current, runtime.GetAtomizedName(23), runtime.GetAtomizedName(1)); value == null && level4.MoveNext(); ) {
                                            global::System.Xml.Xsl.Runtime.ElementContentIterator level5 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                            for (
                                            level5.Create(level4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1)); value == null && level5.MoveNext(); ) {
                                                global::System.Xml.Xsl.Runtime.ElementContentIterator level6 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                for (
                                                level6.Create(level5.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(6)); value == null && level6.MoveNext(); ) {
                                                    global::System.Xml.Xsl.Runtime.ElementContentIterator level7 = new global::System.Xml.Xsl.Runtime.ElementContentIterator();
                                                    for (
                                                    level7.Create(level6.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(6)); value == null && level7.MoveNext(); ) {
                                                        value = level7.Current.Value;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            output.WriteStringUnchecked(value ?? "");
                        }
                        output.WriteEndElementUnchecked("div");
                    }
                }
                output.WriteEndElement();
                CallSpecialtyTemplate(runtime, current);
            }
        }
        
        // Called by WriteDiagnosisAndServiceTypeBoxes after box 10 is closed. Writes nothing itself: it hands over to the named
        // template vrstaSpecialnosti, whose row (and, after it, soapPreos's boxes) therefore
        // follows boxes 9 and 10 as siblings.
        private static void CallSpecialtyTemplate(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
            {
                vrstaSpecialnosti(runtime, current);
            }
        }
        
        // Called by soapPreos after its last box is closed, so anything written here would follow
        // those boxes as a sibling. Nothing in this class's files says what goes there, so it
        // writes nothing and leaves the nesting as it found it.
        private static void WriteNothingAfterNarrativeBoxes(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
            {
            }
        }
        
        // Called by vrstaSpecialnosti inside its row, after the label span is closed and before
        // the row is closed. Nothing in this class's files says what goes there, so it writes
        // nothing and opens no element that the row's WriteEndElement would then close instead.
        private static void WriteNothingInSpecialtyRow(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
            {
            }
        }
        
        // Called by WriteProviderRow inside the 62px row, after box 1 is closed; WriteProviderRow closes the row after it
        // returns. Writes nothing itself: it calls WritePatientReferralValidityBoxes, which writes boxes 3, 4 and 5 and, through
        // WriteAuthorisationScopeBox and WriteUrgencyAndReasonBoxes, boxes 6, 8 and 7. WritePatientReferralValidityBoxes leaves the nesting balanced, so the row is still the
        // open element when this returns.
        private static void CallBoxesThreeToEight(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
            {
                WritePatientReferralValidityBoxes(runtime, current);
            }
        }
    }
}
#pragma warning restore 1591
