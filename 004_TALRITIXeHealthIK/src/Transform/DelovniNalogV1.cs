#pragma warning disable 1591

namespace TALRITIX.eHealth.IK.Transform {
    using System.Xml.XPath;
    using System.Xml.Xsl.Runtime;


    /// <summary>
    /// The view of a work order (delovni nalog) for submitting: an HTML page with a title and one table
    /// row for every leaf element of the openEHR document that has text, in document order. A row's
    /// label is the path of element names below the document element (e.g. "context / Person /
    /// Identifier / value / oe:id"), its value the element's text. PopravekDelovnegaNalogaV1 and
    /// RazveljavitevDelovnegaNalogaV1 write the same page under their own titles.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Xsl.XslCompiledTransform", "4.0.0.0")]
    static internal class DelovniNalogV1 {

        private static global::System.Type[] ebTypes;

        // No names: the page reads elements by kind, not by name.
        private static byte[] staticData = StaticDataWriter.Write();

        private static void Execute(XmlQueryRuntime runtime) {
            Root(runtime);
        }

        private static void Root(XmlQueryRuntime runtime) {
            XmlQueryOutput output = runtime.Output;
            output.WriteStartRoot();
            Document(runtime, runtime.ExternalContext.DefaultDataSource, "DELOVNI NALOG");
            output.WriteEndRoot();
        }

        /// <summary>
        /// Writes the page for the document under current (the root node): html, head with the title,
        /// body with the title as heading and the table of values.
        /// </summary>
        internal static void Document(XmlQueryRuntime runtime, XPathNavigator current, string title) {
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElementUnchecked("html");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("head");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("title");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked(title);
            output.WriteEndElementUnchecked("title");
            output.WriteEndElementUnchecked("head");
            output.WriteStartElementUnchecked("body");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("h1");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked(title);
            output.WriteEndElementUnchecked("h1");
            output.WriteStartElementUnchecked("table");
            output.WriteStartAttributeUnchecked("border");
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("cellpadding");
            output.WriteStringUnchecked("3");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            NodeKindContentIterator documentElement = new NodeKindContentIterator();
            documentElement.Create(current, XPathNodeType.Element);
            while (documentElement.MoveNext()) {
                Rows(runtime, documentElement.Current, null);
            }
            output.WriteEndElementUnchecked("table");
            output.WriteEndElementUnchecked("body");
            output.WriteEndElementUnchecked("html");
        }

        /// <summary>
        /// One row for element if it has no element children and its text is not blank; otherwise the
        /// rows of its element children, in document order. path is element's label (null for the
        /// document element, whose name is left out of the labels below it).
        /// </summary>
        private static void Rows(XmlQueryRuntime runtime, XPathNavigator element, string path) {
            bool hasElementChildren = false;
            NodeKindContentIterator children = new NodeKindContentIterator();
            children.Create(element, XPathNodeType.Element);
            while (children.MoveNext()) {
                hasElementChildren = true;
                XPathNavigator child = children.Current;
                Rows(runtime, child, path == null ? child.Name : path + " / " + child.Name);
            }
            if (hasElementChildren) {
                return;
            }
            string value = element.Value;
            if (string.IsNullOrWhiteSpace(value)) {
                return;
            }
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElementUnchecked("tr");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked(path ?? element.Name);
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked(value);
            output.WriteEndElementUnchecked("td");
            output.WriteEndElementUnchecked("tr");
        }
    }
}
