/*
 * Renders an address-and-contacts block and a conditional code value as inline markup. Values are
 * located by following a path of atomized-name indices through child elements: FindElementAt
 * searches depth-first and returns the first element at the end of the path, optionally requiring
 * an exact string value. FirstValue and FindElement wrap that search. Labels are written as bold
 * elements and lines are separated by br elements, each carrying the same four namespace
 * declarations.
 */
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.CodeDom.Compiler;
using System;
using System.Xml.XPath;

namespace TALRITIX.eHealth.IK.Transform
{
    internal static partial class PopravekNapotnice201602
    {
        private static void WriteCodeValue(XmlQueryRuntime runtime, XPathNavigator context)
        {
            XmlQueryOutput output = runtime.Output;
            // Yields the empty string when the path has no match.
            string code = FirstValue(runtime, context, 0, 8, 18, 61, 62, 5, 5);
            if (String.Equals(XsltFunctions.Translate(code, "PM", ""), "99")
                && FindElement(runtime, context, "at0.0.0.66", 0, 8, 18, 61, 63, 5, 15, 16) != null)
            {
                return;
            }
            if (FindElement(runtime, context, "at0.0.0.65", 0, 8, 18, 61, 63, 5, 15, 16) != null)
            {
                return;
            }
            if (FindElement(runtime, context, "at0.0.0.66", 0, 8, 18, 61, 63, 5, 15, 16) != null)
            {
                output.WriteStringUnchecked(XsltFunctions.Translate(code, "PM", ""));
            }
        }

        private static void WriteAddressAndContacts(XmlQueryRuntime runtime, XPathNavigator context)
        {
            XmlQueryOutput output = runtime.Output;
            // The values appear in a fixed order, and each line after the first is preceded by its
            // bold label.
            output.WriteStringUnchecked(FirstValue(runtime, context, 0, 8, 18, 51, 52, 53, 54, 64, 5));
            WriteLineBreak(output);
            WriteLabel(output, "Pošta:");
            output.WriteStringUnchecked(FirstValue(runtime, context, 0, 8, 18, 51, 52, 53, 65, 66, 5));
            WriteLineBreak(output);
            WriteLabel(output, "Kraj:");
            output.WriteStringUnchecked(FirstValue(runtime, context, 0, 8, 18, 51, 52, 53, 65, 67, 5));
            WriteLineBreak(output);
            WriteLabel(output, "Telefonska št.:");
            output.WriteStringUnchecked(FirstValue(runtime, context, 0, 8, 18, 51, 68, 69, 70, 71, 5));
            WriteLineBreak(output);
            WriteLabel(output, "E-pošta:");
            // The e-mail address writes its own trailing line break.
            WriteEmailAddress(runtime, context);
        }

        private static void WriteEmailAddress(XmlQueryRuntime runtime, XPathNavigator context)
        {
            XmlQueryOutput output = runtime.Output;
            output.WriteStringUnchecked(FirstValue(runtime, context, 0, 8, 18, 51, 68, 72, 5));
            WriteLineBreak(output);
        }

        private static void WriteLineBreak(XmlQueryOutput output)
        {
            output.WriteStartElementLocalName("br");
            WriteNamespaceDeclarations(output);
            output.WriteEndElement();
        }

        private static void WriteLabel(XmlQueryOutput output, string text)
        {
            output.WriteStartElementLocalName("b");
            WriteNamespaceDeclarations(output);
            // Namespace declarations must precede element content, so they are written before the
            // label text.
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked(text);
            output.WriteEndElement();
        }

        private static void WriteNamespaceDeclarations(XmlQueryOutput output)
        {
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
        }

        private static string FirstValue(XmlQueryRuntime runtime, XPathNavigator context, params int[] names)
        {
            XPathNavigator element = FindElementAt(runtime, context, null, names, 0);
            // A missing element gives an empty string, so the output simply carries no text there.
            return element != null ? element.Value : "";
        }

        private static XPathNavigator FindElement(XmlQueryRuntime runtime, XPathNavigator context, string requiredValue, params int[] names)
        {
            return FindElementAt(runtime, context, requiredValue, names, 0);
        }

        private static XPathNavigator FindElementAt(XmlQueryRuntime runtime, XPathNavigator parent, string requiredValue, int[] names, int depth)
        {
            ElementContentIterator children = default(ElementContentIterator);
            // Matches the children of parent whose local name is the atomized name at names[depth]
            // and whose namespace is atomized name 1.
            children.Create(parent, runtime.GetAtomizedName(names[depth]), runtime.GetAtomizedName(1));
            while (children.MoveNext())
            {
                // Only elements at the final path step are candidates. With a null requiredValue,
                // the first one found is returned.
                if (depth == names.Length - 1)
                {
                    if (requiredValue == null || String.Equals(children.Current.Value, requiredValue))
                        return children.Current;
                }
                else
                {
                    // A failed branch falls through to the next sibling. For example, with names
                    // {0, 8}, every child named 0 is tried in turn until one of them has a
                    // matching child named 8.
                    XPathNavigator found = FindElementAt(runtime, children.Current, requiredValue, names, depth + 1);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }
    }
}
