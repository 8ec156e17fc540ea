/*
 * Renders part of an HTML view of an XML record through the runtime's XmlQueryOutput: a box of
 * insured-person fields and, separately, a validity value. Values are looked up by FindElement and
 * ElementValue, which follow a path of child-element steps given as indexes that
 * runtime.GetAtomizedName resolves to names and namespaces. WriteInsuredPersonContent opens the
 * box and hands off to WriteGenderAndAddress, which then hands off to
 * WritePostCodeTownAndContacts. All of them append to the same open output, so the element nesting
 * depends on that call order.
 */
namespace TALRITIX.eHealth.IK.Transform {
    using System;
    using System.Xml.Schema;
    using System.Xml.Xsl;
    using System.Xml.Xsl.Runtime;
    using System.Xml.XPath;
    
    
    internal static partial class PopravekNapotniceV3 {
        
        /// <summary>
        /// Writes either nothing or a single text node; it never opens an element, so it can be
        /// called from inside any open element.
        /// </summary>
        private static void WriteValidityPeriod(XmlQueryRuntime runtime, XPathNavigator navigator) {
            XmlQueryOutput output = runtime.Output;
            // Translate deletes every 'P' and 'M' character, because its replacement string is
            // empty. For example, an element value "P3M" becomes "3". A missing element gives ""
            // and so "".
            string code = XsltFunctions.Translate(ElementValue(runtime, navigator, new[] { 0, 8, 22, 44, 45, 5, 5 }), "PM", "");
            if (string.Equals(code, "99") && FindElement(runtime, navigator, "at0.0.0.66", new[] { 0, 8, 22, 44, 46, 5, 15, 16 }) != null) {
                return;
            }
            if (FindElement(runtime, navigator, "at0.0.0.65", new[] { 0, 8, 22, 44, 46, 5, 15, 16 }) != null) {
                return;
            }
            if (FindElement(runtime, navigator, "at0.0.0.66", new[] { 0, 8, 22, 44, 46, 5, 15, 16 }) != null) {
                output.WriteStringUnchecked(code);
            }
        }
        
        /// <summary>
        /// Opens the box div and writes four bold labels. Each label is followed by a space, a
        /// looked-up value and a br.
        /// </summary>
        private static void WriteInsuredPersonContent(XmlQueryRuntime runtime, XPathNavigator navigator) {
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("div");
            // The namespace declarations are written on the div itself, before its attribute and
            // before StartElementContentUnchecked.
            output.WriteNamespaceDeclaration("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclaration("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclaration("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclaration("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Št. zavar. osebe:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");
            // ElementValue returns "" when the path matches nothing, so a missing field leaves
            // just the label and the space.
            output.WriteStringUnchecked(ElementValue(runtime, navigator, new[] { 0, 2, 47, 48, 5 }));
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Datum rojstva:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");
            // Unlike the other lookups, this one passes explicit namespace indexes. Every step
            // uses index 1, which is the default, except the last step, which uses index 6.
            string birthDate = ElementValue(runtime, navigator, new[] { 0, 2, 35, 49, 5, 5 }, new[] { 1, 1, 1, 1, 1, 6 });
            // XPath substring is 1-based, so this keeps at most the first 19 characters before
            // formatting as dd.MM.yyyy. An empty value stays empty.
            output.WriteStringUnchecked(XsltFunctions.MSFormatDateTime(XsltFunctions.Substring(birthDate, 1, 19), "dd.MM.yyyy", "", true));
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Priimek:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");
            output.WriteStringUnchecked(ElementValue(runtime, navigator, new[] { 0, 2, 35, 50, 51, 52, 53, 5 }));
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Ime:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");
            output.WriteStringUnchecked(ElementValue(runtime, navigator, new[] { 0, 2, 35, 50, 51, 52, 54, 5 }));
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Spol:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");
            // The gender helper also writes the address lines and then calls WritePostCodeTownAndContacts. All of that
            // output lands inside this div, which is closed only after it returns.
            WriteGenderAndAddress(runtime, navigator);
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Writes the gender text, the address label and values, and the post label. It closes only
        /// the br and b elements it opens itself, which leaves the caller's div open.
        /// </summary>
        private static void WriteGenderAndAddress(XmlQueryRuntime runtime, XPathNavigator navigator) {
            XmlQueryOutput output = runtime.Output;
            string gender;
            // The "at0020" check runs first, so if both codes are present that label wins. If
            // neither is present, the third label is written.
            if (FindElement(runtime, navigator, "at0020", new[] { 0, 2, 35, 55, 5, 15, 16 }) != null) {
                gender = "Moški";
            } else if (FindElement(runtime, navigator, "at0021", new[] { 0, 2, 35, 55, 5, 15, 16 }) != null) {
                gender = "Ženski";
            } else {
                gender = "Nedoločeno";
            }
            output.WriteStringUnchecked(gender);
            // Unlike the caller, this method writes each br and b through
            // WriteStartElementLocalName and repeats the four namespace declarations on it. It
            // then closes each one with WriteEndElement.
            output.WriteStartElementLocalName("br");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteEndElement();
            output.WriteStartElementLocalName("b");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Naslov:");
            output.WriteEndElement();
            output.WriteStringUnchecked(" ");
            // The two address values are written one after the other with no separator between
            // them.
            output.WriteStringUnchecked(ElementValue(runtime, navigator, new[] { 0, 8, 22, 56, 57, 58, 59, 60, 5 }));
            output.WriteStringUnchecked(ElementValue(runtime, navigator, new[] { 0, 8, 22, 56, 57, 58, 59, 61, 5 }));
            output.WriteStartElementLocalName("br");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteEndElement();
            output.WriteStartElementLocalName("b");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Pošta:");
            output.WriteEndElement();
            output.WriteStringUnchecked(" ");
            // The "Pošta:" label and its space are already written, so the post value is supplied
            // by this call.
            WritePostCodeTownAndContacts(runtime, navigator);
        }
        
        // Finds the first element in document order along the given child path; when value is set, the last step must have that value.
        private static XPathNavigator FindElement(XmlQueryRuntime runtime, XPathNavigator context, string value, int[] names, int[] namespaces = null) {
            // Depth-first search with one iterator per path step. ElementContentIterator is a
            // struct, so each iterator is created and advanced in place in the array and never
            // copied. For example, with three steps, every match of step 0 is searched through
            // step 1 and then step 2 before the next match of step 0 is tried.
            ElementContentIterator[] iterators = new ElementContentIterator[names.Length];
            int depth = 0;
            // If no namespaces array is given, every step uses namespace index 1. A given array
            // must be at least as long as names.
            iterators[0].Create(context, runtime.GetAtomizedName(names[0]), runtime.GetAtomizedName(namespaces != null ? namespaces[0] : 1));
            while (depth >= 0) {
                // When a level runs out of matches, the search drops back to the previous level
                // and takes that level's next candidate. It ends once level 0 runs out.
                if (!iterators[depth].MoveNext()) {
                    depth--;
                    continue;
                }
                XPathNavigator current = iterators[depth].Current;
                if (depth == names.Length - 1) {
                    // A null value accepts the first element reached at the last step. Otherwise
                    // the element's full string value must equal the value exactly.
                    if (value == null || string.Equals(current.Value, value)) {
                        return current;
                    }
                    // A leaf that does not match only moves on to its next sibling at the same
                    // depth.
                    continue;
                }
                // The next level's iterator is re-created under the current element, which resets
                // whatever that slot held before.
                depth++;
                iterators[depth].Create(current, runtime.GetAtomizedName(names[depth]), runtime.GetAtomizedName(namespaces != null ? namespaces[depth] : 1));
            }
            return null;
        }
        
        /// <summary>
        /// Returns the string value of the first element on the path, so a lookup that fails cannot
        /// be told apart from an element with empty content.
        /// </summary>
        private static string ElementValue(XmlQueryRuntime runtime, XPathNavigator context, int[] names, int[] namespaces = null) {
            XPathNavigator element = FindElement(runtime, context, null, names, namespaces);
            return element != null ? element.Value : "";
        }
    }
}
