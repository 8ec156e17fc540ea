namespace TALRITIX.eHealth.IK.Transform {
    using System;
    using System.Collections.Generic;
    using System.Xml.Xsl;
    using System.Xml.XPath;
    using System.Xml;
    using System.Xml.Xsl.Runtime;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Xsl.XslCompiledTransform", "4.0.0.0")]
    internal static partial class PaketReceptov {
        
        private static System.Type[] ebTypes;
        
        private static System.Xml.XPath.XPathNavigator SyncToNavigator(System.Xml.XPath.XPathNavigator navigator, System.Xml.XPath.XPathNavigator other) {
            if (((navigator != null) 
                        && navigator.MoveTo(other))) {
                return navigator;
            }
            return other.Clone();
        }
        
        private static void Execute(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
            Root(runtime);
        }
        
        private static void Root(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            output.WriteStartRoot();
            ApplyTemplates(runtime, runtime.ExternalContext.DefaultDataSource, 1.0);
            output.WriteEndRoot();
        }
        
        private static void WriteEntryRows(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator node, double rowNumber) {
            System.Xml.Xsl.Runtime.ElementContentIterator iterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterator0 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator nav = default(System.Xml.XPath.XPathNavigator);
            System.Xml.XPath.XPathNavigator nav0 = default(System.Xml.XPath.XPathNavigator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterator1 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterator2 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator nav2 = default(System.Xml.XPath.XPathNavigator);
            System.Xml.XPath.XPathNavigator nav3 = default(System.Xml.XPath.XPathNavigator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterator3 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterator4 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator nav4 = default(System.Xml.XPath.XPathNavigator);
            System.Xml.XPath.XPathNavigator nav5 = default(System.Xml.XPath.XPathNavigator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterator5 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterator6 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator nav6 = default(System.Xml.XPath.XPathNavigator);
            System.Xml.XPath.XPathNavigator nav7 = default(System.Xml.XPath.XPathNavigator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterator7 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterator8 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator nav8 = default(System.Xml.XPath.XPathNavigator);
            System.Xml.XPath.XPathNavigator nav9 = default(System.Xml.XPath.XPathNavigator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterator9 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterator10 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator nav10 = default(System.Xml.XPath.XPathNavigator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterator11 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator nav11 = default(System.Xml.XPath.XPathNavigator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterator12 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator nav12 = default(System.Xml.XPath.XPathNavigator);
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclaration("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclaration("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            bool whitePrescription = false;
            iterator.Create(node, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while ((!whitePrescription && iterator.MoveNext())) {
                iterator0.Create(iterator.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                while (iterator0.MoveNext()) {
                    nav = PaketReceptov.SyncToNavigator(nav, iterator0.Current);
                    if (nav.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6))) {
                        if (System.String.Equals(nav.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.1")) {
                            nav0 = PaketReceptov.SyncToNavigator(nav0, iterator0.Current);
                            if ((nav0.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6)) 
                                        && System.String.Equals(nav0.Value, "BeliRecept"))) {
                                whitePrescription = true;
                                break;
                            }
                        }
                    }
                }
            }
            if (whitePrescription) {
                output.WriteStartAttributeUnchecked("style");
                output.WriteStringUnchecked("background-color:#f1f1f2");
                output.WriteEndAttributeUnchecked();
            }
            else {
                output.WriteStartAttributeUnchecked("style");
                output.WriteStringUnchecked("background-color:#96cbaa");
                output.WriteEndAttributeUnchecked();
            }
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
            output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(rowNumber));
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
            WriteMedicineCellContent(runtime, node);
            output.WriteEndElement();
            output.WriteStartElementUnchecked("td");
            output.WriteStartAttributeUnchecked("rowspan");
            output.WriteStringUnchecked("3");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("width");
            output.WriteStringUnchecked("35");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("border:1px solid #000000;line-height:20px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("align");
            output.WriteStringUnchecked("center");
            output.WriteEndAttributeUnchecked();
            bool perDays = false;
            iterator1.Create(node, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while ((!perDays && iterator1.MoveNext())) {
                iterator2.Create(iterator1.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                while (iterator2.MoveNext()) {
                    nav2 = PaketReceptov.SyncToNavigator(nav2, iterator2.Current);
                    if (nav2.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6))) {
                        if (System.String.Equals(nav2.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.10")) {
                            nav3 = PaketReceptov.SyncToNavigator(nav3, iterator2.Current);
                            if ((nav3.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6)) 
                                        && System.String.Equals(nav3.Value, "PoDnevih"))) {
                                perDays = true;
                                break;
                            }
                        }
                    }
                }
            }
            if (perDays) {
                output.StartElementContentUnchecked();
                output.WriteStringUnchecked("\n            DN\n            ");
                output.WriteStartElementUnchecked("br");
                output.StartElementContentUnchecked();
                output.WriteEndElementUnchecked("br");
            }
            else {
                bool perUnits = false;
                iterator3.Create(node, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                while ((!perUnits && iterator3.MoveNext())) {
                    iterator4.Create(iterator3.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                    while (iterator4.MoveNext()) {
                        nav4 = PaketReceptov.SyncToNavigator(nav4, iterator4.Current);
                        if (nav4.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6))) {
                            if (System.String.Equals(nav4.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.10")) {
                                nav5 = PaketReceptov.SyncToNavigator(nav5, iterator4.Current);
                                if ((nav5.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6)) 
                                            && System.String.Equals(nav5.Value, "PoOdmernihEnotah"))) {
                                    perUnits = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                if (perUnits) {
                    output.StartElementContentUnchecked();
                    output.WriteStringUnchecked("\n            OE\n            ");
                    output.WriteStartElementUnchecked("br");
                    output.StartElementContentUnchecked();
                    output.WriteEndElementUnchecked("br");
                }
                else {
                    bool perPackage = false;
                    iterator5.Create(node, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                    while ((!perPackage && iterator5.MoveNext())) {
                        iterator6.Create(iterator5.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                        while (iterator6.MoveNext()) {
                            nav6 = PaketReceptov.SyncToNavigator(nav6, iterator6.Current);
                            if (nav6.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6))) {
                                if (System.String.Equals(nav6.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.10")) {
                                    nav7 = PaketReceptov.SyncToNavigator(nav7, iterator6.Current);
                                    if ((nav7.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6)) 
                                                && System.String.Equals(nav7.Value, "PoPakiranju"))) {
                                        perPackage = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if (perPackage) {
                        output.StartElementContentUnchecked();
                        output.WriteStringUnchecked("\n            PAK\n            ");
                        output.WriteStartElementUnchecked("br");
                        output.StartElementContentUnchecked();
                        output.WriteEndElementUnchecked("br");
                    }
                    else {
                        output.StartElementContentUnchecked();
                        System.String tmp;
                        bool choiceFound = false;
                        iterator7.Create(node, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                        while ((!choiceFound && iterator7.MoveNext())) {
                            iterator8.Create(iterator7.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                            while (iterator8.MoveNext()) {
                                nav8 = PaketReceptov.SyncToNavigator(nav8, iterator8.Current);
                                if (nav8.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6))) {
                                    if (System.String.Equals(nav8.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.10")) {
                                        nav9 = PaketReceptov.SyncToNavigator(nav9, iterator8.Current);
                                        if (nav9.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6))) {
                                            choiceFound = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        tmp = (choiceFound ? nav9.Value : "");
                        output.WriteStringUnchecked(tmp);
                        output.WriteStartElementUnchecked("br");
                        output.StartElementContentUnchecked();
                        output.WriteEndElementUnchecked("br");
                    }
                }
            }
            System.String tmp0;
            bool supplierFound = false;
            iterator9.Create(node, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while ((!supplierFound && iterator9.MoveNext())) {
                iterator10.Create(iterator9.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                while ((!supplierFound && iterator10.MoveNext())) {
                    nav10 = PaketReceptov.SyncToNavigator(nav10, iterator10.Current);
                    if ((nav10.MoveToAttribute(runtime.GetAtomizedName(20), runtime.GetAtomizedName(6)) 
                                && System.String.Equals(nav10.Value, "COMP"))) {
                        iterator11.Create(iterator10.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(1));
                        while ((!supplierFound && iterator11.MoveNext())) {
                            nav11 = PaketReceptov.SyncToNavigator(nav11, iterator11.Current);
                            if ((nav11.MoveToAttribute(runtime.GetAtomizedName(22), runtime.GetAtomizedName(6)) 
                                        && System.String.Equals(nav11.Value, "SPLY"))) {
                                iterator12.Create(iterator11.Current, runtime.GetAtomizedName(23), runtime.GetAtomizedName(1));
                                while (iterator12.MoveNext()) {
                                    nav12 = PaketReceptov.SyncToNavigator(nav12, iterator12.Current);
                                    if (nav12.MoveToAttribute(runtime.GetAtomizedName(24), runtime.GetAtomizedName(6))) {
                                        supplierFound = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            tmp0 = (supplierFound ? nav12.Value : "");
            output.WriteStringUnchecked(tmp0);
            output.WriteEndElementUnchecked("td");
            WriteFirstRowUrgencyAndType(runtime, node);
            output.WriteEndElement();
            WriteMarkerRows(runtime, node);
        }
        
        private static void WriteFormattedDate(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> dateTime) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            System.Xml.Xsl.Runtime.XmlQueryOutput output0 = output;
            System.Xml.Xsl.Runtime.StringConcat stringConcat = default(System.Xml.Xsl.Runtime.StringConcat);
            stringConcat.Clear();
            int i = -1;
            i = (i + 1);
            stringConcat.Concat(System.Xml.Xsl.Runtime.XsltFunctions.Substring((i < dateTime.Count ? dateTime[i].Value : ""), 7.0, 2.0));
            stringConcat.Concat(".");
            int i0 = -1;
            i0 = (i0 + 1);
            stringConcat.Concat(System.Xml.Xsl.Runtime.XsltFunctions.Substring((i0 < dateTime.Count ? dateTime[i0].Value : ""), 5.0, 2.0));
            stringConcat.Concat(".");
            int i1 = -1;
            i1 = (i1 + 1);
            stringConcat.Concat(System.Xml.Xsl.Runtime.XsltFunctions.Substring((i1 < dateTime.Count ? dateTime[i1].Value : ""), 1.0, 4.0));
            output0.WriteString(stringConcat.GetResult());
        }
        
        private static void WriteReplacedText(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> text, string replace, string by) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> list2 = ((text.Count > 1) ? runtime.DocOrderDistinct(text) : text);
            System.String tmp0 = ((list2.Count > 0) ? list2[0].Value : "");
            if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(tmp0, replace)) {
                System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> list = ((text.Count > 1) ? runtime.DocOrderDistinct(text) : text);
                System.String tmp2 = ((list.Count > 0) ? list[0].Value : "");
                output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(tmp2, replace));
                output.WriteStringUnchecked(by);
                System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> list0 = ((text.Count > 1) ? runtime.DocOrderDistinct(text) : text);
                System.String tmp4 = ((list0.Count > 0) ? list0[0].Value : "");
                output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(tmp4, replace));
            }
            else {
                System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> list1 = ((text.Count > 1) ? runtime.DocOrderDistinct(text) : text);
                System.String tmp6 = ((list1.Count > 0) ? list1[0].Value : "");
                output.WriteStringUnchecked(tmp6);
            }
        }
        
        private static void WriteRepeatCount(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> number) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            output.StartElementContentUnchecked();
            System.Xml.Xsl.Runtime.XmlQueryOutput output0 = output;
            string[] values = new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11" };
            string[] texts = new string[] {
                    "1x (enkrat)",
                    "2x (dvakrat)",
                    "3x (trikrat)",
                    "4x (štirikrat)",
                    "5x (petkrat)",
                    "6x (šestkrat)",
                    "7x (sedemkrat)",
                    "8x (osemkrat)",
                    "9x (devetkrat)",
                    "10x (desetkrat)",
                    "11x (enajstkrat)"};
            System.String tmp = null;
            for (int k = 0; ((k < values.Length) && (tmp == null)); k++) {
                for (int i = 0; (i < number.Count); i++) {
                    if (System.String.Equals(number[i].Value, values[k])) {
                        tmp = texts[k];
                        break;
                    }
                }
            }
            if ((tmp == null)) {
                tmp = ((number.Count > 0) ? number[0].Value : "");
            }
            output0.WriteStringUnchecked(tmp);
        }
        
        /// <summary>
        /// Writes rows two and three of an entry, the rows beside the three rowspan="3" cells that
        /// WriteEntryRows opens: row two holds the substitution cell and the renewal cell (colspan 2), row
        /// three the urgent-treatment cell (colspan 3), so each row fills the three columns that
        /// WriteFirstRowUrgencyAndType's two cells fill in row one. Both rows get the background of row one. WriteDosingRow then adds
        /// the dosing row.
        /// </summary>
        private static void WriteMarkerRows(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator node) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            // Same white-form test as WriteEntryRows: a templateId with the ".0001.1" root and the extension
            // "BeliRecept".
            bool whitePrescription = (FindCode(runtime, node, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.1", value => System.String.Equals(value, "BeliRecept")) != null);
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            if (whitePrescription) {
                output.WriteStartAttributeUnchecked("style");
                output.WriteStringUnchecked("background-color:#f1f1f2");
                output.WriteEndAttributeUnchecked();
            }
            else {
                output.WriteStartAttributeUnchecked("style");
                output.WriteStringUnchecked("background-color:#96cbaa");
                output.WriteEndAttributeUnchecked();
            }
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
            // Substitution (".0001.13"): "D" gives the bold "Ne zamenjuj", any other code
            // "Zamenljivo". The two tests are independent, so both labels or neither can appear.
            if ((FindCode(runtime, node, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.13", value => System.String.Equals(value, "D")) != null)) {
                output.StartElementContentUnchecked();
                output.WriteStartElementUnchecked("b");
                output.StartElementContentUnchecked();
                output.WriteStringUnchecked("Ne zamenjuj");
                output.WriteEndElementUnchecked("b");
            }
            if ((FindCode(runtime, node, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.13", value => !System.String.Equals(value, "D")) != null)) {
                output.WriteString("\n          Zamenljivo\n        ");
            }
            output.WriteEndElement();
            output.WriteStartElementLocalName("td");
            output.WriteStartAttributeUnchecked("colspan");
            output.WriteStringUnchecked("2");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("border:1px solid #000000;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("align");
            output.WriteStringUnchecked("center");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("width");
            output.WriteStringUnchecked("100");
            output.WriteEndAttributeUnchecked();
            // Renewal (".0001.2"): "Obnovljivi" gives the bold "Obnovljiv", any other code
            // "Neobnovljiv"; again two independent tests.
            if ((FindCode(runtime, node, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.2", value => System.String.Equals(value, "Obnovljivi")) != null)) {
                output.StartElementContentUnchecked();
                output.WriteStartElementUnchecked("b");
                output.StartElementContentUnchecked();
                output.WriteStringUnchecked("Obnovljiv");
                output.WriteEndElementUnchecked("b");
            }
            if ((FindCode(runtime, node, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.2", value => !System.String.Equals(value, "Obnovljivi")) != null)) {
                output.WriteString("\n          Neobnovljiv\n        ");
            }
            // Closes the renewal cell, then row two, before row three opens as its sibling.
            output.WriteEndElement();
            output.WriteEndElement();
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            if (whitePrescription) {
                output.WriteStartAttributeUnchecked("style");
                output.WriteStringUnchecked("background-color:#f1f1f2");
                output.WriteEndAttributeUnchecked();
            }
            else {
                output.WriteStartAttributeUnchecked("style");
                output.WriteStringUnchecked("background-color:#96cbaa");
                output.WriteEndAttributeUnchecked();
            }
            output.WriteStartElementLocalName("td");
            output.WriteStartAttributeUnchecked("colspan");
            output.WriteStringUnchecked("3");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("border:1px solid #000000;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("align");
            output.WriteStringUnchecked("center");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("width");
            output.WriteStringUnchecked("200");
            output.WriteEndAttributeUnchecked();
            // Urgent treatment (".0001.51"): "D" gives the bold "Nujno zdravljenje", any other
            // code an empty br.
            if ((FindCode(runtime, node, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.51", value => System.String.Equals(value, "D")) != null)) {
                output.StartElementContentUnchecked();
                output.WriteStartElementUnchecked("b");
                output.StartElementContentUnchecked();
                output.WriteStringUnchecked("Nujno zdravljenje");
                output.WriteEndElementUnchecked("b");
            }
            if ((FindCode(runtime, node, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.51", value => !System.String.Equals(value, "D")) != null)) {
                output.WriteStartElementLocalName("br");
                output.WriteEndElement();
            }
            // Closes the urgent cell, then row three; the dosing row follows as a sibling.
            output.WriteEndElement();
            output.WriteEndElement();
            WriteDosingRow(runtime, node);
        }
        
        /// <summary>
        /// Writes the dosing row of an entry: a bordered tr, shaded #addabf unless the prescription
        /// is white, holding the single cell that WriteDosingCell writes.
        /// </summary>
        private static void WriteDosingRow(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator node) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclaration("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclaration("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            if ((FindCode(runtime, node, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.1", value => System.String.Equals(value, "BeliRecept")) != null)) {
                output.WriteStartAttributeUnchecked("style");
                output.WriteStringUnchecked("border:1px solid #000000;");
                output.WriteEndAttributeUnchecked();
            }
            else {
                output.WriteStartAttributeUnchecked("style");
                output.WriteStringUnchecked("border:1px solid #000000; background-color:#addabf");
                output.WriteEndAttributeUnchecked();
            }
            // The cell is written while the tr is open; the tr is closed after WriteDosingCell returns.
            WriteDosingCell(runtime, node);
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Writes the six-column cell of the dosing row with a nested table. Its first row holds
        /// the frequency (with the intake timing of WriteIntakeTiming inside the same cell) and the
        /// dose (WriteCombinedValueCell); WriteRouteAndInstructionRow and the templates after it add the further rows. The
        /// nested table and the cell are closed before this method returns.
        /// </summary>
        private static void WriteDosingCell(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator node) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            // substanceAdministration/rateQuantity: index 26 holds the frequency kind, index 24
            // the count.
            int[] ratePath = new int[] { 18, 25 };
            output.WriteStartElementLocalName("td");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("border:1px solid #000000;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("colspan");
            output.WriteStringUnchecked("6");
            output.WriteEndAttributeUnchecked();
            output.WriteStartElementLocalName("table");
            output.WriteStartElementLocalName("tr");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Frekvenca:");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementLocalName("td");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("padding-right:60px");
            output.WriteEndAttributeUnchecked();
            // Text is written only when some kind other than "Ostalo" is present; the kinds are
            // then tried in this fixed order and the first one found is shown. The count is the
            // first value found, not necessarily on the element that carried the kind.
            if ((FindAttribute(runtime, node, ratePath, 0, null, 26, value => !System.String.Equals(value, "Ostalo")) != null)) {
                System.Xml.XPath.XPathNavigator count = default(System.Xml.XPath.XPathNavigator);
                if ((FindAttribute(runtime, node, ratePath, 0, null, 26, value => System.String.Equals(value, "Enkratno")) != null)) {
                    output.StartElementContentUnchecked();
                    output.WriteStringUnchecked("\n                    enkratno\n                  ");
                }
                else if ((FindAttribute(runtime, node, ratePath, 0, null, 26, value => System.String.Equals(value, "PoPotrebi")) != null)) {
                    output.StartElementContentUnchecked();
                    output.WriteStringUnchecked("\n                    po potrebi\n                  ");
                }
                else if ((FindAttribute(runtime, node, ratePath, 0, null, 26, value => System.String.Equals(value, "NaDan")) != null)) {
                    output.StartElementContentUnchecked();
                    count = FindAttribute(runtime, node, ratePath, 0, null, 24, null);
                    output.WriteStringUnchecked(((count != null) ? count.Value : ""));
                    output.WriteStringUnchecked("\u00A0x na dan\n                  ");
                }
                else if ((FindAttribute(runtime, node, ratePath, 0, null, 26, value => System.String.Equals(value, "NaTeden")) != null)) {
                    output.StartElementContentUnchecked();
                    count = FindAttribute(runtime, node, ratePath, 0, null, 24, null);
                    output.WriteStringUnchecked(((count != null) ? count.Value : ""));
                    output.WriteStringUnchecked("\u00A0x na teden\n                  ");
                }
                else if ((FindAttribute(runtime, node, ratePath, 0, null, 26, value => System.String.Equals(value, "NaMesec")) != null)) {
                    output.StartElementContentUnchecked();
                    count = FindAttribute(runtime, node, ratePath, 0, null, 24, null);
                    output.WriteStringUnchecked(((count != null) ? count.Value : ""));
                    output.WriteStringUnchecked("\u00A0x na mesec\n                  ");
                }
                else if ((FindAttribute(runtime, node, ratePath, 0, null, 26, value => System.String.Equals(value, "NaUre")) != null)) {
                    output.StartElementContentUnchecked();
                    output.WriteStringUnchecked("\n                    na ");
                    count = FindAttribute(runtime, node, ratePath, 0, null, 24, null);
                    output.WriteStringUnchecked(((count != null) ? count.Value : ""));
                    output.WriteStringUnchecked("\u00A0ur\n                  ");
                }
            }
            // The frequency cell is still open, so the intake timing lands in it.
            WriteIntakeTiming(runtime, node);
            output.WriteEndElement();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("\n              Odmerek:\n            ");
            output.WriteEndElementUnchecked("td");
            WriteCombinedValueCell(runtime, node);
            // Closes the first row of the nested table; WriteRouteAndInstructionRow's row follows it.
            output.WriteEndElement();
            WriteRouteAndInstructionRow(runtime, node);
            // Closes the nested table, then the six-column cell; WriteDosingRow closes the row.
            output.WriteEndElement();
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Writes the route and patient-instruction row of the nested table, closes it, and hands
        /// on to WriteRowsAfterRoute, whose output follows the row in the same table.
        /// </summary>
        private static void WriteRouteAndInstructionRow(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator node) {
            System.Xml.Xsl.Runtime.ElementContentIterator iterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterator0 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator nav = default(System.Xml.XPath.XPathNavigator);
            System.Xml.XPath.XPathNavigator nav0 = default(System.Xml.XPath.XPathNavigator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterator1 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterator2 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterator3 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterator4 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterator5 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator nav1 = default(System.Xml.XPath.XPathNavigator);
            System.Xml.XPath.XPathNavigator nav2 = default(System.Xml.XPath.XPathNavigator);
            System.Xml.XPath.XPathNavigator nav3 = default(System.Xml.XPath.XPathNavigator);
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Naziv poti uporabe:");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("padding-right:60px");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // The route name: the displayName of the first routeCode whose codeSystemName is
            // "RouteOfAdministration" and that has one; empty when there is none.
            System.String tmp;
            bool routeFound = false;
            iterator.Create(node, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while ((!routeFound && iterator.MoveNext())) {
                iterator0.Create(iterator.Current, runtime.GetAtomizedName(27), runtime.GetAtomizedName(1));
                while (iterator0.MoveNext()) {
                    nav = PaketReceptov.SyncToNavigator(nav, iterator0.Current);
                    if ((nav.MoveToAttribute(runtime.GetAtomizedName(28), runtime.GetAtomizedName(6)) 
                                && System.String.Equals(nav.Value, "RouteOfAdministration"))) {
                        nav0 = PaketReceptov.SyncToNavigator(nav0, iterator0.Current);
                        if (nav0.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(6))) {
                            routeFound = true;
                            break;
                        }
                    }
                }
            }
            tmp = (routeFound ? nav0.Value : "");
            output.WriteStringUnchecked(tmp);
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Navodilo pacientu:");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            // The patient instruction: the first text of an act, under an entryRelationship typed
            // SUBJ, whose act also has a code element with the code "PINSTRUCT" (the pharmacist's
            // FINSTRUCT text is written by WriteRepeatAndFormRows).
            System.String tmp0 = null;
            iterator1.Create(node, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (((tmp0 == null) && iterator1.MoveNext())) {
                iterator2.Create(iterator1.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                while (((tmp0 == null) && iterator2.MoveNext())) {
                    nav1 = PaketReceptov.SyncToNavigator(nav1, iterator2.Current);
                    if (!(nav1.MoveToAttribute(runtime.GetAtomizedName(20), runtime.GetAtomizedName(6)) 
                                && System.String.Equals(nav1.Value, "SUBJ"))) {
                        continue;
                    }
                    iterator3.Create(iterator2.Current, runtime.GetAtomizedName(30), runtime.GetAtomizedName(1));
                    while (((tmp0 == null) && iterator3.MoveNext())) {
                        iterator4.Create(iterator3.Current, runtime.GetAtomizedName(31), runtime.GetAtomizedName(1));
                        while (((tmp0 == null) && iterator4.MoveNext())) {
                            nav2 = PaketReceptov.SyncToNavigator(nav2, iterator4.Current);
                            if (!nav2.MoveToParent()) {
                                continue;
                            }
                            iterator5.Create(nav2, runtime.GetAtomizedName(32), runtime.GetAtomizedName(1));
                            while (iterator5.MoveNext()) {
                                nav3 = PaketReceptov.SyncToNavigator(nav3, iterator5.Current);
                                if ((nav3.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(6)) 
                                            && System.String.Equals(nav3.Value, "PINSTRUCT"))) {
                                    tmp0 = iterator4.Current.Value;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            output.WriteStringUnchecked(((tmp0 != null) ? tmp0 : ""));
            output.WriteEndElementUnchecked("td");
            output.WriteEndElement();
            WriteRowsAfterRoute(runtime, node);
        }
        
        /// <summary>
        /// Follows the route row in the nested table of the dosing cell (WriteRouteAndInstructionRow has closed that row)
        /// and hands on to WritePayerAndCopaymentRow, which writes the payer row there; it writes nothing of its own.
        /// </summary>
        private static void WriteRowsAfterRoute(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator node) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            WritePayerAndCopaymentRow(runtime, node);
        }
    }
}
