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
            cbg(runtime, runtime.ExternalContext.DefaultDataSource, 1.0);
            output.WriteEndRoot();
        }
        
        private static void bzx(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator node, double v) {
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
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("border:1px solid #000000;");
            output.WriteEndAttributeUnchecked();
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
            output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(v));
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
            can(runtime, node);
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
            cam(runtime, node);
            output.WriteEndElement();
            cab(runtime, node);
        }
        
        private static void bzy(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> dateTime) {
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
        
        private static void bzz(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> text, string replace, string by) {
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
        
        private static void caa(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> number) {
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
    }
}
