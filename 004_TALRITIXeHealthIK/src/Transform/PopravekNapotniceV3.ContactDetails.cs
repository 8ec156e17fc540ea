/*
 * Renders contact and doctor details as HTML-style fragments on the shared XmlQueryOutput of an
 * XSLT query runtime. Each value comes from SelectFirstValue, which follows a fixed path of child
 * element names depth-first and returns the string value of the first element at the end of that
 * path, or an empty string if there is none. The names in each path are given as indexes into the
 * runtime's atomized name table. Line breaks and bold labels are written by WriteEmptyElement and
 * WriteTextElement, which put the same four namespace declarations on each element.
 * ApplyBuiltInTemplates walks a subtree, passing the root to ProcessDocumentRoot and copying text
 * values.
 */
namespace TALRITIX.eHealth.IK.Transform
{   
    using System;
    using System.Xml.XPath;
    using System.Xml.Xsl;
    using System.Xml.Xsl.Runtime;
    
    
    internal static partial class PopravekNapotniceV3
    {
        
        private static void WritePostCodeTownAndContacts(XmlQueryRuntime input, XPathNavigator context)
        {
            // Every write goes to the runtime's single output writer, so values and labels appear
            // exactly in the order of the calls below.
            XmlQueryOutput output = input.Output;
            // This path differs from the next lookup only in its eighth name index, so the two
            // values come from sibling elements under the same parent path. A missing element
            // writes an empty string, and the label after it still appears.
            output.WriteStringUnchecked(SelectFirstValue(input, context,
                new int[] { 0, 8, 22, 56, 57, 58, 62, 63, 5 },
                new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 }));
            WriteEmptyElement(output, "br");
            WriteTextElement(output, "b", "Kraj:");
            output.WriteStringUnchecked(" ");
            output.WriteStringUnchecked(SelectFirstValue(input, context,
                new int[] { 0, 8, 22, 56, 57, 58, 62, 64, 5 },
                new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 }));
            WriteEmptyElement(output, "br");
            WriteTextElement(output, "b", "Telefonska št.:");
            output.WriteStringUnchecked(" ");
            output.WriteStringUnchecked(SelectFirstValue(input, context,
                new int[] { 0, 8, 22, 56, 65, 66, 67, 68, 5 },
                new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 }));
            WriteEmptyElement(output, "br");
            WriteTextElement(output, "b", "E-pošta:");
            output.WriteStringUnchecked(" ");
            // This seven-step path shares its first five name indexes with the phone lookup above.
            output.WriteStringUnchecked(SelectFirstValue(input, context,
                new int[] { 0, 8, 22, 56, 65, 69, 5 },
                new int[] { 1, 1, 1, 1, 1, 1, 1 }));
            WriteEmptyElement(output, "br");
        }
        
        private static void WriteDoctorDetails(XmlQueryRuntime input, XPathNavigator context)
        {
            XmlQueryOutput output = input.Output;
            // Unlike the lookups in WritePostCodeTownAndContacts, the final step here uses
            // namespace index 6 instead of 1.
            output.WriteStringUnchecked(SelectFirstValue(input, context,
                new int[] { 0, 8, 9, 10, 70, 5, 5 },
                new int[] { 1, 1, 1, 1, 1, 1, 6 }));
            // Writes a non-breaking space, then a newline and tabs, as literal text between the
            // two values.
            output.WriteStringUnchecked("\u00A0\n\t\t\t\t\t\t\t");
            output.WriteStringUnchecked(SelectFirstValue(input, context,
                new int[] { 0, 8, 9, 10, 50, 51, 52, 53, 5, 5 },
                new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 6 }));
            output.WriteStringUnchecked(" ");
            output.WriteStringUnchecked(SelectFirstValue(input, context,
                new int[] { 0, 8, 9, 10, 50, 51, 52, 54, 5, 5 },
                new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 6 }));
            WriteEmptyElement(output, "br");
            WriteTextElement(output, "b", "E-pošta:");
            output.WriteStringUnchecked(" ");
            output.WriteStringUnchecked(SelectFirstValue(input, context,
                new int[] { 0, 8, 9, 10, 71, 5, 5 },
                new int[] { 1, 1, 1, 1, 1, 1, 6 }));
            // Ends the block with a non-breaking space and indentation whitespace instead of a br
            // element.
            output.WriteStringUnchecked("\u00A0\n\t\t\t\t\t\t");
        }
        
        /// <summary>
        /// The root goes to ProcessDocumentRoot, and elements recurse into their children. Attribute, text and
        /// whitespace values are copied. Comments and processing instructions print nothing.
        /// </summary>
        private static void ApplyBuiltInTemplates(XmlQueryRuntime input, XPathNavigator context)
        {
            XmlQueryOutput output = input.Output;
            // The root is checked first so it is never walked as an element; ProcessDocumentRoot
            // handles it and nothing else runs.
            if (context.NodeType == XPathNodeType.Root)
            {
                ProcessDocumentRoot(input, context);
                return;
            }

            XPathNodeType nodeType = context.NodeType;
            if (nodeType == XPathNodeType.Element)
            {
                // ContentIterator visits child nodes in document order, so comments and processing
                // instructions also reach the recursive call and produce no output there.
                ContentIterator children = default(ContentIterator);
                children.Create(context);
                while (children.MoveNext())
                {
                    ApplyBuiltInTemplates(input, children.Current);
                }
            }
            else if (nodeType == XPathNodeType.Attribute
                || nodeType == XPathNodeType.Text
                || nodeType == XPathNodeType.SignificantWhitespace
                || nodeType == XPathNodeType.Whitespace)
            {
                // Writing each text child's value this way makes an element subtree output its
                // descendant text concatenated in document order.
                output.WriteString(context.Value);
            }
        }

        /// <summary>
        /// namespaceUris is read with the same step index as localNames, so it must be at least as
        /// long.
        /// </summary>
        private static string SelectFirstValue(XmlQueryRuntime input, XPathNavigator context, int[] localNames, int[] namespaceUris)
        {
            XPathNavigator found = SelectFirstElement(input, context, localNames, namespaceUris, 0);
            return found != null ? found.Value : "";
        }

        private static XPathNavigator SelectFirstElement(XmlQueryRuntime input, XPathNavigator context, int[] localNames, int[] namespaceUris, int step)
        {
            // Reaching the end of the path means context is an element matched by the last step.
            if (step == localNames.Length)
            {
                return context;
            }

            ElementContentIterator children = default(ElementContentIterator);
            children.Create(context, input.GetAtomizedName(localNames[step]), input.GetAtomizedName(namespaceUris[step]));
            // The search backtracks: if one matching child has nothing further down the path, the
            // next matching sibling is tried, so the result is the first full-path match in
            // document order. For example, with path a/b, if the first a has no b but the second a
            // does, the b under the second a is returned.
            while (children.MoveNext())
            {
                XPathNavigator found = SelectFirstElement(input, children.Current, localNames, namespaceUris, step + 1);
                if (found != null)
                {
                    return found;
                }
            }
            // SelectFirstValue turns this null into an empty string.
            return null;
        }

        /// <summary>
        /// Each br and b element written by the helpers below carries these four declarations.
        /// </summary>
        private static void WriteNamespaceDeclarations(XmlQueryOutput output)
        {
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
        }

        private static void WriteEmptyElement(XmlQueryOutput output, string localName)
        {
            // StartElementContentUnchecked is not called, so the element closes right after its
            // declarations and has no content.
            output.WriteStartElementLocalName(localName);
            WriteNamespaceDeclarations(output);
            output.WriteEndElement();
        }

        private static void WriteTextElement(XmlQueryOutput output, string localName, string text)
        {
            output.WriteStartElementLocalName(localName);
            // The declarations must come before StartElementContentUnchecked, because after that
            // call only content can be written.
            WriteNamespaceDeclarations(output);
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked(text);
            output.WriteEndElement();
        }
    }
}
