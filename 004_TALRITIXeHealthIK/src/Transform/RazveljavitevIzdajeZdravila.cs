namespace TALRITIX.eHealth.IK.Transform {
    
    
    /// <summary>
    ///Class representing the compiled Xslt.
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Xsl.XslCompiledTransform", "4.0.0.0")]
    internal static partial class RazveljavitevIzdajeZdravila {
        
        /// <summary>
        ///The static array representing XmlILTrace .ctor method parameter Types
        ///</summary>
        private static System.Type[] ebTypes;
        private static System.Xml.XPath.XPathNavigator SyncToNavigator(System.Xml.XPath.XPathNavigator A_0, System.Xml.XPath.XPathNavigator A_1) {
            if (((A_0 != null) 
                        && A_0.MoveTo(A_1))) {
                return A_0;
            }
            return A_1.Clone();
        }
        
        private static void Execute(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
            Root(runtime);
        }
        
        private static void Root(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            output.WriteStartRoot();
            ApplyTemplates(runtime, runtime.ExternalContext.DefaultDataSource, 1d);
            output.WriteEndRoot();
        }
        
        private static bool HasCode(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator parent, int containerName, string codeSystem, string code, bool codeMatches) {
            System.Xml.Xsl.Runtime.ElementContentIterator containers = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            containers.Create(parent, runtime.GetAtomizedName(containerName), runtime.GetAtomizedName(1));
            while (containers.MoveNext()) {
                if (HasCodeChild(runtime, containers.Current, codeSystem, code, codeMatches)) {
                    return true;
                }
            }
            return false;
        }
        
        private static bool HasCodeChild(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator parent, string codeSystem, string code, bool codeMatches) {
            System.Xml.Xsl.Runtime.ElementContentIterator codes = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator systemAttribute = null;
            System.Xml.XPath.XPathNavigator codeAttribute = null;
            codes.Create(parent, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
            while (codes.MoveNext()) {
                systemAttribute = SyncToNavigator(systemAttribute, codes.Current);
                if (!systemAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8))
                        || !string.Equals(systemAttribute.Value, codeSystem)) {
                    continue;
                }
                codeAttribute = SyncToNavigator(codeAttribute, codes.Current);
                if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8))
                        && string.Equals(codeAttribute.Value, code) == codeMatches) {
                    return true;
                }
            }
            return false;
        }
        
        private static bool HasReferencedCode(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator parent, string codeSystem, string code, bool codeMatches) {
            System.Xml.Xsl.Runtime.ElementContentIterator items = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            items.Create(parent, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (items.MoveNext()) {
                System.Xml.Xsl.Runtime.ElementContentIterator relationships = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.XPath.XPathNavigator typeAttribute = null;
                relationships.Create(items.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                while (relationships.MoveNext()) {
                    typeAttribute = SyncToNavigator(typeAttribute, relationships.Current);
                    if (typeAttribute.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8))
                            && string.Equals(typeAttribute.Value, "REFR")
                            && HasCode(runtime, relationships.Current, 19, codeSystem, code, codeMatches)) {
                        return true;
                    }
                }
            }
            return false;
        }
        
        private static bool IsRowHighlighted(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
            if (HasCode(runtime, current, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37", "D", true)) {
                return !HasCode(runtime, current, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.1", "BeliRecept", true);
            }
            return !HasReferencedCode(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.1", "BeliRecept", true);
        }
        
        private static void WriteEntryFirstRow(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, double position) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclaration("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclaration("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            bool highlighted = IsRowHighlighted(runtime, current);
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked(highlighted
                ? "border:1px solid #000000; background-color:#96cbaa"
                : "border:1px solid #000000; background-color:#f1f1f2");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("td");
            output.WriteStartAttributeUnchecked("rowspan");
            output.WriteStringUnchecked("3");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("border:1px solid #000000;line-height:13px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("width");
            output.WriteStringUnchecked("20");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("align");
            output.WriteStringUnchecked("center");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(position));
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementLocalName("td");
            output.WriteStartAttributeUnchecked("rowspan");
            output.WriteStringUnchecked("3");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("border:1px solid #000000;line-height:25px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("width");
            output.WriteStringUnchecked("575");
            output.WriteEndAttributeUnchecked();
            WriteMedicineName(runtime, current);
            output.WriteEndElement();
            WriteUnitAndQuantityCell(runtime, current);
            output.WriteEndElement();
            WriteEntrySecondRow(runtime, current);
        }
        
        private static string FirstValue(System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> nodes) {
            return nodes.Count > 0 ? nodes[0].Value : "";
        }
        
        private static void WriteFormattedDate(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> dateTime) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            System.Xml.Xsl.Runtime.StringConcat text = default(System.Xml.Xsl.Runtime.StringConcat);
            text.Clear();
            text.Concat(System.Xml.Xsl.Runtime.XsltFunctions.Substring(FirstValue(dateTime), 7d, 2d));
            text.Concat(".");
            text.Concat(System.Xml.Xsl.Runtime.XsltFunctions.Substring(FirstValue(dateTime), 5d, 2d));
            text.Concat(".");
            text.Concat(System.Xml.Xsl.Runtime.XsltFunctions.Substring(FirstValue(dateTime), 1d, 4d));
            output.WriteString(text.GetResult());
        }
        
        private static void WriteEntrySecondRow(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclaration("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclaration("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            bool highlighted = IsRowHighlighted(runtime, current);
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked(highlighted ? "background-color:#96cbaa" : "background-color:#f1f1f2");
            output.WriteEndAttributeUnchecked();
            output.WriteStartElementLocalName("td");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("border:1px solid #000000;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("align");
            output.WriteStringUnchecked("center");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("width");
            output.WriteStringUnchecked("100");
            output.WriteEndAttributeUnchecked();
            if (HasCode(runtime, current, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37", "D", true)) {
                if (HasCode(runtime, current, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.13", "D", true)) {
                    output.StartElementContentUnchecked();
                    output.WriteStartElementUnchecked("b");
                    output.StartElementContentUnchecked();
                    output.WriteStringUnchecked("Ne zamenjuj");
                    output.WriteEndElementUnchecked("b");
                }
                if (HasCode(runtime, current, 19, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.13", "D", false)) {
                    output.WriteString("\n            Zamenljivo\n          ");
                }
            }
            if (HasCode(runtime, current, 15, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37", "D", false)) {
                if (HasReferencedCode(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.13", "D", true)) {
                    output.WriteStartElementLocalName("b");
                    output.StartElementContentUnchecked();
                    output.WriteStringUnchecked("Ne zamenjuj");
                    output.WriteEndElement();
                }
                if (HasReferencedCode(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.13", "D", false)) {
                    output.WriteString("\n            Zamenljivo\n          ");
                }
            }
            output.WriteEndElement();
            WriteRenewalCell(runtime, current);
            output.WriteEndElement();
            WriteUrgencyAndDetailRows(runtime, current);
        }
    }
}
