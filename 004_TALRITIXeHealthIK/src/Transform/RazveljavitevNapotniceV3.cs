namespace TALRITIX.eHealth.IK.Transform {
    using System.Xml.Xsl.Runtime;
    using System;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.XPath;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Xsl.XslCompiledTransform", "4.0.0.0")]
    internal static partial class RazveljavitevNapotniceV3
    {
        private static System.Type[] ebTypes;
        
        // The names runtime.GetAtomizedName(n) returns: element names and namespaces of the input document
        // (the openEHR XML of a version-3 referral that ToOpenEHRString writes, root Referral_document of
        // ReferralV3Template.xml). Indexes that no code reads are empty.
        private static byte[] staticData = StaticDataWriter.Write(
            "Referral_document",                                  // 0
            "http://schemas.oceanehr.com/templates",              // 1
            "context",                                            // 2
            "Specific_details",                                   // 3
            "referral_internal_identifier",                       // 4   header, right h1 (guess)
            "value",                                              // 5
            "http://schemas.openehr.org/v1",                      // 6
            "prev_referral_unique_identifier",                    // 7   header, after the h1 (guess)
            "Referral_request_Slovenia",                          // 8
            "protocol",                                           // 9
            "Professional_Individual_demographics_for_Slovenia",  // 10
            "Organisation",                                       // 11
            "ORG_NAME",                                           // 12
            "ORG_DEPARTMENT_IDENTIFIER",                          // 13
            "ORG_DEPARTMENT_IDENTIFIER_1",                        // 14
            "defining_code",                                      // 15
            "code_string",                                        // 16
            "ORG_DEPARTMENT_IDENTIFIER_2",                        // 17
            "Referral_summery_specification",                     // 18
            "IHE_narratives",                                     // 19
            "data",                                               // 20
            "IHE_REASON_FOR_REFERRAL_CODED",                      // 21
            "referral_request",                                   // 22
            "medical_procedure_id",                               // 23
            "",                                                   // 24
            "",                                                   // 25
            "",                                                   // 26
            "",                                                   // 27
            "",                                                   // 28
            "",                                                   // 29
            "",                                                   // 30
            "",                                                   // 31
            "",                                                   // 32
            "",                                                   // 33
            "",                                                   // 34
            "Personal_demographics",                              // 35
            "NEWBORN",                                            // 36
            "referral_unique_identifier",                         // 37  box 4 "Št. napotnice:"
            "scope",                                              // 38
            "scope_examination",                                  // 39  "1" (guess)
            "scope_treatment",                                    // 40  "2" (guess)
            "scope_specialist",                                   // 41  "3" (guess)
            "referral_urgency_type_id",                           // 42
            "referral_reason_id",                                 // 43
            "referral_validity",                                  // 44
            "referral_validity_duration",                         // 45
            "referral_validity_id",                               // 46
            "Personal_insurance",                                 // 47
            "PATIENT_INSURANCE_IDENTIFIER",                       // 48
            "BIRTH_DATE",                                         // 49
            "Personal_name_for_Slovenia",                         // 50
            "Personal_name",                                      // 51
            "Structured_name",                                    // 52
            "FAMILY_NAME",                                        // 53
            "GIVEN_NAME",                                         // 54
            "SEX",                                                // 55
            "patient_contact",                                    // 56
            "Address_Slovenia",                                   // 57
            "Address",                                            // 58
            "Structured_address",                                 // 59
            "Address_line",                                       // 60
            "Property_number",                                    // 61
            "City",                                               // 62
            "Post_code",                                          // 63
            "City_name",                                          // 64
            "Telecom_details",                                    // 65
            "Telecoms",                                           // 66
            "Structured_telecoms",                                  // 67
            "Number",                                             // 68
            "Email_address");                                     // 69
        
        private static System.Xml.XPath.XPathNavigator SyncToNavigator(System.Xml.XPath.XPathNavigator navigator, System.Xml.XPath.XPathNavigator target)
        {
            if (((navigator != null) 
                        && navigator.MoveTo(target)))
            {
                return navigator;
            }
            return target.Clone();
        }
        
        private static void Execute(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime)
        {
            Root(runtime);
        }
        
        private static void Root(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime)
        {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            output.WriteStartRoot();
            ProcessDocumentRoot(runtime, runtime.ExternalContext.DefaultDataSource);
            output.WriteEndRoot();
        }
        
        private static string FirstValue(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, params int[] steps)
        {
            System.Xml.XPath.XPathNavigator found = FindFirst(runtime, context, steps, 0);
            if (found != null)
            {
                return found.Value;
            }
            return "";
        }
        
        private static System.Xml.XPath.XPathNavigator FindFirst(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, int[] steps, int index)
        {
            if (index >= steps.Length)
            {
                return context;
            }
            System.Xml.Xsl.Runtime.ElementContentIterator iterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            iterator.Create(context, runtime.GetAtomizedName(steps[index]), runtime.GetAtomizedName(steps[index + 1]));
            while (iterator.MoveNext())
            {
                System.Xml.XPath.XPathNavigator found = FindFirst(runtime, iterator.Current, steps, index + 2);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
        
        private static void WriteHtmlPage(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context)
        {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("html");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("STYLE");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("\n" +
                    "\t\t\t\t\t\t.box{\n" +
                    "\t\t\t\t\t\t\t/* Permalink - use to edit and share this gradient: http://colorzilla.com" +
                    "/gradient-editor/#ffffff+0,86a686+100 */\n" +
                    "\t\t\t\t\t\tbackground: #ffffff; /* Old browsers */\n" +
                    "\t\t\t\t\t\tbackground: -moz-linear-gradient(top,  #ffffff 0%, #CDFBC2 100%); /* F" +
                    "F3.6-15 */\n" +
                    "\t\t\t\t\t\tbackground: -webkit-linear-gradient(top,  #ffffff 0%,#CDFBC2 100%); /* " +
                    "Chrome10-25,Safari5.1-6 */\n" +
                    "\t\t\t\t\t\tbackground: linear-gradient(to bottom,  #ffffff 0%,#CDFBC2 100%); /* W3" +
                    "C, IE10+, FF16+, Chrome26+, Opera12+, Safari7+ */\n" +
                    "\t\t\t\t\t\tfilter: progid:DXImageTransform.Microsoft.gradient( startColorstr=\'#fff" +
                    "fff\', endColorstr=\'#CDFBC2\',GradientType=0 ); /* IE6-9 */\n" +
                    "\t\t\t\t\t\t\n" +
                    "\t\t\t\t\t\t\twidth: 410px;\n" +
                    "\t\t\t\t\t\t\tdisplay: inline-block;\n" +
                    "\t\t\t\t\t\t\tborder: 1px solid black;\n" +
                    "\t\t\t\t\t\t\tborder-radius:4px;\n" +
                    "\t\t\t\t\t\t}\n" +
                    "\t\t\t\t\t\t.box-white{\n" +
                    "\t\t\t\t\t\t\tbackground-color:white;\n" +
                    "\t\t\t\t\t\t\tdisplay: inline-block;\n" +
                    "\t\t\t\t\t\t\tborder: 1px solid black;\n" +
                    "\t\t\t\t\t\t}\n" +
                    "\t\t\t\t\t\t.box-title{\n" +
                    "\t\t\t\t\t\t\tfont-weight: 900;\n" +
                    "\t\t\t\t\t\t\tpadding: 2px;\n" +
                    "\t\t\t\t\t\t\tpadding-left: 10px;\n" +
                    "\t\t\t\t\t\t\tborder-bottom: 1px solid black;\n" +
                    "\t\t\t\t\t\t}\n" +
                    "\t\t\t\t\t\t.box-content{\n" +
                    "\t\t\t\t\t\t\tpadding: 5px;\n" +
                    "\t\t\t\t\t\t\tpadding-left: 15px;\n" +
                    "\t\t\t\t\t\t\tfont-size:14px;\n" +
                    "\t\t\t\t\t\t}\n" +
                    "\t\t\t\t\t\t.left{\n" +
                    "\t\t\t\t\t\t\tfloat:left;\n" +
                    "\t\t\t\t\t\t}\n" +
                    "\t\t\t\t\t\t.right{\n" +
                    "\t\t\t\t\t\t\tfloat:right;\n" +
                    "\t\t\t\t\t\t}\n" +
                    "\t\t\t\t\t\t\n" +
                    "\t\t\t\t\t\thtml{\n" +
                    "\t\t\t\t\t\t\tfont-family: Arial, \'Helvetica Neue\', Helvetica, sans-serif;\n" +
                    "\t\t\t\t\t\t\tfont-size: 80%;\n" +
                    "\t\t\t\t\t\t\tword-break:break-all;\n" +
                    "\t\t\t\t\t\t}\n" +
                    "\t\t\t");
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
            output.WriteStringUnchecked("NAPOTNICA (RAZVELJAVITEV)");
            output.WriteEndElementUnchecked("h1");
            output.WriteStartElementUnchecked("h1");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("float:right;margin:0px");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked(FirstValue(runtime, context, 0, 1, 2, 1, 3, 1, 4, 1, 5, 1, 5, 6));
            output.WriteEndElementUnchecked("h1");
            output.WriteStringUnchecked(FirstValue(runtime, context, 0, 1, 2, 1, 3, 1, 7, 1, 5, 1, 5, 6));
            output.WriteEndElementUnchecked("div");
            WriteProviderRow(runtime, context);
            output.WriteEndElement();
            output.WriteEndElement();
        }
        
        private static void WriteProviderRow(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context)
        {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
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
            output.WriteStringUnchecked(FirstValue(runtime, context, 0, 1, 8, 1, 9, 1, 10, 1, 11, 1, 12, 1, 5, 1, 5, 6));
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("VZD:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");
            output.WriteStringUnchecked(FirstValue(runtime, context, 0, 1, 8, 1, 9, 1, 10, 1, 11, 1, 13, 1, 14, 1, 5, 1, 15, 6, 16, 6));
            output.WriteStringUnchecked(FirstValue(runtime, context, 0, 1, 8, 1, 9, 1, 10, 1, 11, 1, 13, 1, 17, 1, 5, 1, 15, 6, 16, 6));
            output.WriteEndElementUnchecked("div");
            output.WriteEndElementUnchecked("div");
            CallBoxesThreeToEight(runtime, context);
            output.WriteEndElement();
            WriteDiagnosisAndServiceTypeBoxes(runtime, context);
        }
        
        private static void WriteDiagnosisAndServiceTypeBoxes(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context)
        {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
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
            output.WriteStringUnchecked(FirstValue(runtime, context, 0, 1, 18, 1, 19, 1, 20, 1, 21, 1, 5, 1, 15, 6, 16, 6));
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
            output.WriteStringUnchecked(FirstValue(runtime, context, 0, 1, 8, 1, 22, 1, 23, 1, 5, 1, 15, 6, 16, 6));
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            WriteNothingAfterServiceTypeBox(runtime, context);
        }
        
        private static void WriteNothingAfterServiceTypeBox(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context)
        {
            // Called by WriteDiagnosisAndServiceTypeBoxes after boxes 9 and 10 are closed, inside the page div that WriteHtmlPage closes.
            // Nothing in the class says what follows box 10, so this writes nothing and leaves no
            // element open.
        }
        
        private static void CallBoxesThreeToEight(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context)
        {
            // Called by WriteProviderRow inside the height:62px row div, after box 1 has been closed; WriteProviderRow
            // closes the row when this returns. It writes no box of its own and passes on to WritePatientReferralValidityBoxes,
            // which writes boxes 3, 4, 5, 6, 8 and 7 and returns with its elements balanced.
            WritePatientReferralValidityBoxes(runtime, context);
        }
    }
}
