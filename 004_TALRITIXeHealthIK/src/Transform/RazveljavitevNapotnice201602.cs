namespace TALRITIX.eHealth.IK.Transform
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Xsl.XslCompiledTransform", "4.0.0.0")]
    internal static partial class RazveljavitevNapotnice201602
    {
        private static global::System.Type[] ebTypes;

        // The names runtime.GetAtomizedName(n) returns: element names and namespaces of the input document
        // (the referral XML of versions 1/2, Referral_document as XmlCreatorBase builds it from ReferralV2Template.xml
        // and its fragments). Indexes that no code reads are empty.
        private static byte[] staticData = StaticDataWriter.Write(
            "Referral_document",                                        // 0
            "http://schemas.oceanehr.com/templates",                    // 1
            "context",                                                  // 2
            "Specific_details",                                         // 3
            "referral_internal_identifier",                             // 4
            "value",                                                    // 5
            "http://schemas.openehr.org/v1",                            // 6
            "prev_referral_unique_identifier",                          // 7
            "Referral_request_Slovenia",                                // 8
            "protocol",                                                 // 9
            "Professional_Individual_demographics_for_Slovenia",        // 10
            "Organisation",                                             // 11
            "ORG_NAME",                                                 // 12
            "ORG_DEPARTMENT_IDENTIFIER",                                // 13
            "ORG_DEPARTMENT_IDENTIFIER_1",                              // 14
            "defining_code",                                            // 15
            "code_string",                                              // 16
            "ORG_DEPARTMENT_IDENTIFIER_2",                              // 17
            "referral_request",                                         // 18
            "referral_urgency_type_id",                                 // 19
            "Referral_summery_specification",                           // 20
            "IHE_narratives",                                           // 21
            "data",                                                     // 22
            "IHE_REASON_FOR_REFERRAL_CODED",                            // 23
            "medical_procedure_id",                                     // 24
            "Professional_role",                                        // 25
            "Unstructured_role",                                        // 26
            "referral_creation_datetime",                               // 27
            "IHE_REASON_FOR_REFERRAL_NARRATIVE",                        // 28
            "IHE_ACTIVE_PROBLEMS",                                      // 29
            "IHE_PATIENTS_RELEVANT_STUDIES",                            // 30
            "",                                                         // 31
            "",                                                         // 32
            "",                                                         // 33
            "",                                                         // 34
            "",                                                         // 35
            "",                                                         // 36
            "",                                                         // 37
            "",                                                         // 38
            "",                                                         // 39
            "",                                                         // 40
            "",                                                         // 41
            "",                                                         // 42
            "",                                                         // 43
            "",                                                         // 44
            "",                                                         // 45
            "",                                                         // 46
            "",                                                         // 47
            "",                                                         // 48
            "",                                                         // 49
            "",                                                         // 50
            "",                                                         // 51
            "",                                                         // 52
            "",                                                         // 53
            "",                                                         // 54
            "",                                                         // 55
            "referral_unique_identifier",                               // 56
            "scope",                                                    // 57
            "scope_examination",                                        // 58
            "scope_treatment",                                          // 59
            "scope_specialist",                                         // 60
            "referral_validity",                                        // 61
            "referral_validity_duration",                               // 62
            "referral_validity_id");                                    // 63
        
        private static global::System.Xml.XPath.XPathNavigator SyncToNavigator(global::System.Xml.XPath.XPathNavigator A_0, global::System.Xml.XPath.XPathNavigator A_1)
        {
            if (((A_0 != null)
                        && A_0.MoveTo(A_1)))
            {
                return A_0;
            }

            return A_1.Clone();
        }

        private static void Execute(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime)
        {
            Root(runtime);
        }

        private static void Root(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime)
        {
            global::System.Xml.Xsl.Runtime.XmlQueryOutput b = runtime.Output;
            b.WriteStartRoot();
            WriteDocument(runtime, runtime.ExternalContext.DefaultDataSource);
            b.WriteEndRoot();
        }

        // Walks the child element path given as pairs of (local name index, namespace index)
        // and returns the first element reached in document order, optionally with a required value.
        private static global::System.Xml.XPath.XPathNavigator FindFirstElement(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator current, int[] path, int step, string value)
        {
            global::System.Xml.Xsl.Runtime.ElementContentIterator iterator = default;
            iterator.Create(current, runtime.GetAtomizedName(path[step]), runtime.GetAtomizedName(path[step + 1]));
            while (iterator.MoveNext())
            {
                if (step + 2 < path.Length)
                {
                    global::System.Xml.XPath.XPathNavigator found = FindFirstElement(runtime, iterator.Current, path, step + 2, value);
                    if (found != null)
                    {
                        return found;
                    }
                }
                else if (value == null || string.Equals(iterator.Current.Value, value))
                {
                    return iterator.Current;
                }
            }

            return null;
        }

        private static void WriteHtmlDocument(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator current)
        {
            global::System.Xml.Xsl.Runtime.XmlQueryOutput c = runtime.Output;
            c.WriteStartElementLocalName("html");
            c.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            c.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            c.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            c.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            c.StartElementContentUnchecked();
            c.WriteStartElementUnchecked("STYLE");
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("\n\t\t\t\t\t\t.box{\n\t\t\t\t\t\t\t/* Permalink - use to edit and share this gradient: http://colorzilla.com/gradient-editor/#ffffff+0,86a686+100 */\n\t\t\t\t\t\tbackground: #ffffff; /* Old browsers */\n\t\t\t\t\t\tbackground: -moz-linear-gradient(top,  #ffffff 0%, #CDFBC2 100%); /* FF3.6-15 */\n\t\t\t\t\t\tbackground: -webkit-linear-gradient(top,  #ffffff 0%,#CDFBC2 100%); /* Chrome10-25,Safari5.1-6 */\n\t\t\t\t\t\tbackground: linear-gradient(to bottom,  #ffffff 0%,#CDFBC2 100%); /* W3C, IE10+, FF16+, Chrome26+, Opera12+, Safari7+ */\n\t\t\t\t\t\tfilter: progid:DXImageTransform.Microsoft.gradient( startColorstr='#ffffff', endColorstr='#CDFBC2',GradientType=0 ); /* IE6-9 */\n\t\t\t\t\t\t\n\t\t\t\t\t\t\twidth: 415px;\n\t\t\t\t\t\t\tdisplay: inline-block;\n\t\t\t\t\t\t\tborder: 1px solid black;\n\t\t\t\t\t\t\tborder-radius:4px;\n\t\t\t\t\t\t}\n\t\t\t\t\t\t.box-white{\n\t\t\t\t\t\t\tbackground-color:white;\n\t\t\t\t\t\t\tdisplay: inline-block;\n\t\t\t\t\t\t\tborder: 1px solid black;\n\t\t\t\t\t\t}\n\t\t\t\t\t\t.box-title{\n\t\t\t\t\t\t\tfont-weight: 900;\n\t\t\t\t\t\t\tpadding: 2px;\n\t\t\t\t\t\t\tpadding-left: 10px;\n\t\t\t\t\t\t\tborder-bottom: 1px solid black;\n\t\t\t\t\t\t}\n\t\t\t\t\t\t.box-content{\n\t\t\t\t\t\t\tpadding: 5px;\n\t\t\t\t\t\t\tpadding-left: 15px;\n\t\t\t\t\t\t\tfont-size:14px;\n\t\t\t\t\t\t}\n\t\t\t\t\t\t.left{\n\t\t\t\t\t\t\tfloat:left;\n\t\t\t\t\t\t}\n\t\t\t\t\t\t.right{\n\t\t\t\t\t\t\tfloat:right;\n\t\t\t\t\t\t}\n\t\t\t\t\t\t\n\t\t\t\t\t\thtml{\n\t\t\t\t\t\t\tfont-family: Arial, 'Helvetica Neue', Helvetica, sans-serif;\n\t\t\t\t\t\t\tfont-size: 80%;\n\t\t\t\t\t\t\tword-break:break-all;\n\t\t\t\t\t\t}\n\t\t\t");
            c.WriteEndElementUnchecked("STYLE");
            c.WriteStartElementLocalName("div");
            c.WriteStartAttributeUnchecked("style");
            c.WriteStringUnchecked("width:840px;height:100%;");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStartElementUnchecked("div");
            c.WriteStartAttributeUnchecked("style");
            c.WriteStringUnchecked("width:840px;height: 30px;margin-top: 20px;");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStartElementUnchecked("h1");
            c.WriteStartAttributeUnchecked("style");
            c.WriteStringUnchecked("float:left;margin:0px");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("NAPOTNICA (Razveljavitev)");
            c.WriteEndElementUnchecked("h1");
            c.WriteStartElementUnchecked("h1");
            c.WriteStartAttributeUnchecked("style");
            c.WriteStringUnchecked("float:right;margin:0px");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            global::System.Xml.XPath.XPathNavigator firstValue = FindFirstElement(runtime, current, new int[] { 0, 1, 2, 1, 3, 1, 4, 1, 5, 1, 5, 6 }, 0, null);
            c.WriteStringUnchecked(firstValue != null ? firstValue.Value : "");
            c.WriteEndElementUnchecked("h1");
            global::System.Xml.XPath.XPathNavigator secondValue = FindFirstElement(runtime, current, new int[] { 0, 1, 2, 1, 3, 1, 7, 1, 5, 1, 5, 6 }, 0, null);
            c.WriteStringUnchecked(secondValue != null ? secondValue.Value : "");
            c.WriteEndElementUnchecked("div");
            WriteProviderSection(runtime, current);
            c.WriteEndElement();
            c.WriteEndElement();
        }

        private static void WriteProviderSection(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator current)
        {
            global::System.Xml.Xsl.Runtime.XmlQueryOutput c = runtime.Output;
            c.WriteStartElementLocalName("div");
            c.WriteNamespaceDeclaration("oe", "http://schemas.openehr.org/v1");
            c.WriteNamespaceDeclaration("r", "http://schemas.oceanehr.com/templates");
            c.WriteNamespaceDeclaration("ms", "urn:schemas-microsoft-com:xslt");
            c.WriteNamespaceDeclaration("dt", "urn:schemas-microsoft-com:datatypes");
            c.WriteStartAttributeUnchecked("style");
            c.WriteStringUnchecked("width:840px; margin-top:15px;height:62px;");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStartElementUnchecked("div");
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box left");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStartElementUnchecked("div");
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box-title");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("1 - IZVAJALEC");
            c.WriteEndElementUnchecked("div");
            c.WriteStartElementUnchecked("div");
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box-content");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStartElementUnchecked("b");
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("Enota: ");
            c.WriteEndElementUnchecked("b");
            global::System.Xml.XPath.XPathNavigator unit = FindFirstElement(runtime, current, new int[] { 0, 1, 8, 1, 9, 1, 10, 1, 11, 1, 12, 1, 5, 1, 5, 6 }, 0, null);
            c.WriteStringUnchecked(unit != null ? unit.Value : "");
            c.WriteStartElementUnchecked("br");
            c.StartElementContentUnchecked();
            c.WriteEndElementUnchecked("br");
            c.WriteStartElementUnchecked("b");
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("VZD: ");
            c.WriteEndElementUnchecked("b");
            global::System.Xml.XPath.XPathNavigator firstCode = FindFirstElement(runtime, current, new int[] { 0, 1, 8, 1, 9, 1, 10, 1, 11, 1, 13, 1, 14, 1, 5, 1, 15, 6, 16, 6 }, 0, null);
            c.WriteStringUnchecked(firstCode != null ? firstCode.Value : "");
            global::System.Xml.XPath.XPathNavigator secondCode = FindFirstElement(runtime, current, new int[] { 0, 1, 8, 1, 9, 1, 10, 1, 11, 1, 13, 1, 17, 1, 5, 1, 15, 6, 16, 6 }, 0, null);
            c.WriteStringUnchecked(secondCode != null ? secondCode.Value : "");
            c.WriteEndElementUnchecked("div");
            c.WriteEndElementUnchecked("div");
            WriteAfterProviderBox(runtime, current);
            c.WriteEndElement();
            c.WriteStartElementLocalName("div");
            c.WriteNamespaceDeclaration("oe", "http://schemas.openehr.org/v1");
            c.WriteNamespaceDeclaration("r", "http://schemas.oceanehr.com/templates");
            c.WriteNamespaceDeclaration("ms", "urn:schemas-microsoft-com:xslt");
            c.WriteNamespaceDeclaration("dt", "urn:schemas-microsoft-com:datatypes");
            c.WriteStartAttributeUnchecked("style");
            c.WriteStringUnchecked("width:840px; margin-top:10px;height:205px;");
            c.WriteEndAttributeUnchecked();
            WriteMiddleRowContent(runtime, current);
            c.WriteEndElement();
            WriteUrgencySection(runtime, current);
        }

        private static void WriteUrgencySection(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator current)
        {
            global::System.Xml.Xsl.Runtime.XmlQueryOutput c = runtime.Output;
            c.WriteStartElementLocalName("div");
            c.WriteNamespaceDeclaration("oe", "http://schemas.openehr.org/v1");
            c.WriteNamespaceDeclaration("r", "http://schemas.oceanehr.com/templates");
            c.WriteNamespaceDeclaration("ms", "urn:schemas-microsoft-com:xslt");
            c.WriteNamespaceDeclaration("dt", "urn:schemas-microsoft-com:datatypes");
            c.WriteStartAttributeUnchecked("style");
            c.WriteStringUnchecked("width:840px; margin-top:10px;height:50px;");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStartElementUnchecked("div");
            c.WriteStartAttributeUnchecked("style");
            c.WriteStringUnchecked("width:203px; ");
            c.WriteEndAttributeUnchecked();
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box left");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStartElementUnchecked("div");
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box-title");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("8 - STOPNJA NUJNOSTI");
            c.WriteEndElementUnchecked("div");
            c.WriteStartElementUnchecked("div");
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box-content");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStartElementUnchecked("b");
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("Stopnja nujnosti:");
            c.WriteEndElementUnchecked("b");
            int[] urgencyPath = new int[] { 0, 1, 8, 1, 18, 1, 19, 1, 5, 1, 15, 1, 16, 1 };
            if (FindFirstElement(runtime, current, urgencyPath, 0, "at0.0.45") != null)
            {
                c.WriteStringUnchecked("\nREDNO\n     ");
            }
            else if (FindFirstElement(runtime, current, urgencyPath, 0, "at0137") != null)
            {
                c.WriteStringUnchecked("\nNUJNO \n     ");
            }
            else if (FindFirstElement(runtime, current, urgencyPath, 0, "at0.0.44") != null)
            {
                c.WriteStringUnchecked("\nHITRO\n     ");
            }
            else if (FindFirstElement(runtime, current, urgencyPath, 0, "at0.0.62") != null)
            {
                c.WriteStringUnchecked("\nZELO HITRO\n     ");
            }

            c.WriteEndElementUnchecked("div");
            c.WriteEndElementUnchecked("div");
            WriteAfterUrgencyBox(runtime, current);
            c.WriteEndElement();
            WriteDiagnosisAndServiceTypeBoxes(runtime, current);
        }
    }
}
