/*
 * Renders the right-hand column of a referral document's middle row as HTML through the runtime's
 * XmlQueryOutput. It writes three boxes numbered 4, 5 and 6, showing the referral number, the
 * validity kind and period, and which of three scope flags are set. Every value is read from the
 * input through FindElementOnPath, a depth-first walk that follows a fixed sequence of name-table
 * indices down the element tree and returns the first match or null. A missing value produces
 * empty text or a skipped line. Writer calls must stay in strict order: an element's attributes
 * come before StartElementContentUnchecked, and each start element is matched by one end element.
 */
namespace TALRITIX.eHealth.IK.Transform {
    using System.Xml.Xsl.Runtime;
    using System.Xml.Schema;
    using System;
    using System.Xml.XPath;
    
    
    internal static partial class RazveljavitevNapotnice201602 {
        
        /// <summary>
        /// Content of the 205px row that WriteProviderSection opens. The caller has written the
        /// row's style attribute but not started its content, and closes the row after this
        /// returns. WriteNumberValidityAndScopeBoxes writes the right-hand boxes 4, 5 and 6; it opens its first div with the
        /// checked WriteStartElementLocalName, which ends the row's attributes before the child.
        /// </summary>
        private static void WriteMiddleRowContent(XmlQueryRuntime runtime, XPathNavigator navRoot) {
            WriteNumberValidityAndScopeBoxes(runtime, navRoot);
        }
        
        /// <summary>
        /// Writes three sibling divs with class "box right"; the second and third also get a 10px
        /// top margin. Each box holds a box-title div and a content div, and box 5's content div is
        /// written by WriteValidityBoxContent.
        /// </summary>
        private static void WriteNumberValidityAndScopeBoxes(XmlQueryRuntime runtime, XPathNavigator navRoot) {
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box right");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("4 - NAPOTNICA");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Št. napotnice:");
            output.WriteEndElementUnchecked("b");
            XmlQueryOutput output1 = output;
            // The number is the string value of the first element reached along this six-step
            // path, whatever that value is.
            XPathNavigator stevilka = FindElementOnPath(runtime, navRoot, new int[] { 0, 2, 3, 56, 5, 5 }, 6, null, 0);
            // When no element matches, an empty string is written, so the label is followed by
            // nothing instead of failing.
            string text = stevilka != null ? stevilka.Value : string.Empty;
            output1.WriteStringUnchecked(text);
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Zdravnik:");
            output.WriteEndElementUnchecked("b");
            output.WriteEndElementUnchecked("div");
            // The checked WriteEndElement closes box 4's outer div; the inner title and content
            // divs were closed with the unchecked form.
            output.WriteEndElement();
            // Box 5 declares its namespaces with the checked WriteNamespaceDeclaration, unlike
            // boxes 4 and 6, which use the unchecked form.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclaration("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclaration("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclaration("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclaration("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box right");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("5 - VELJAVNOST");
            output.WriteEndElementUnchecked("div");
            // The section 5 content box comes from WriteValidityBoxContent and sits inside the outer div, which is
            // closed right after it.
            WriteValidityBoxContent(runtime, navRoot);
            output.WriteEndElement();
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box right");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("6 - OBSEG POOBLASTILA");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Obseg poobl.:");
            output.WriteEndElementUnchecked("b");
            // Each flag is tested on its own and counts only when the element at the end of its
            // path has exactly the string value "true"; "True" or "1" do not count. For example,
            // if only the first and third flags are "true", the box shows "1" and then "3",
            // separated by whitespace.
            if (FindElementOnPath(runtime, navRoot, new int[] { 0, 8, 18, 57, 58, 5, 5 }, 6, "true", 0) != null) {
                output.WriteStringUnchecked("\n1\n     ");
            }
            if (FindElementOnPath(runtime, navRoot, new int[] { 0, 8, 18, 57, 59, 5, 5 }, 6, "true", 0) != null) {
                output.WriteStringUnchecked("2\n     ");
            }
            if (FindElementOnPath(runtime, navRoot, new int[] { 0, 8, 18, 57, 60, 5, 5 }, 6, "true", 0) != null) {
                output.WriteStringUnchecked("3\n     ");
            }
            output.WriteEndElementUnchecked("div");
            // Closes box 6's outer div, the last element this method opens.
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Writes box 5's box-content div. It contains the "Veljavnost:" label, a kind word chosen
        /// from the duration and kind code, a line break, and the "Perioda: " label followed by
        /// WriteValidityPeriod's output. The checked WriteEndElement then closes the div.
        /// </summary>
        private static void WriteValidityBoxContent(XmlQueryRuntime runtime, XPathNavigator navRoot) {
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("div");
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
            output.WriteStringUnchecked("Veljavnost:");
            output.WriteEndElementUnchecked("b");
            // The duration comes from the first element on this path. Its final step passes 1 as
            // the namespace index, the same index used by the inner steps.
            XPathNavigator trajanje = FindElementOnPath(runtime, navRoot, new int[] { 0, 8, 18, 61, 62, 5, 5 }, 1, null, 0);
            string text1 = trajanje != null ? trajanje.Value : string.Empty;
            int[] vrstaPath = new int[] { 0, 8, 18, 61, 63, 5, 15, 16 };
            // Translate deletes every P and M character wherever it occurs. "P99M" becomes "99"
            // and takes this branch when the kind path also reaches at0.0.0.66. "P6M" becomes "6"
            // and falls through to the S TRAJANJEM branch. "P1Y" becomes "1Y", which is not "99".
            if (string.Equals(XsltFunctions.Translate(text1, "PM", string.Empty), "99")
                && FindElementOnPath(runtime, navRoot, vrstaPath, 1, "at0.0.0.66", 0) != null) {
                output.WriteStringUnchecked("\nTRAJNA\n     ");
            }
            else if (FindElementOnPath(runtime, navRoot, vrstaPath, 1, "at0.0.0.65", 0) != null) {
                output.WriteStringUnchecked("\nENKRATNA\n\t\t\t ");
            }
            else if (FindElementOnPath(runtime, navRoot, vrstaPath, 1, "at0.0.0.66", 0) != null) {
                output.WriteStringUnchecked("\nS TRAJANJEM\n\t\t\t ");
            }
            else if (FindElementOnPath(runtime, navRoot, vrstaPath, 1, "at0.0.0.67", 0) != null) {
                output.WriteStringUnchecked("\nTRAJNA\n\t\t\t ");
            }
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Perioda: ");
            output.WriteEndElementUnchecked("b");
            // The period text goes straight after the "Perioda: " label, inside this same div,
            // before the div is closed.
            WriteValidityPeriod(runtime, navRoot);
            output.WriteEndElement();
        }
        
        /// <summary>
        /// Writes the period after the "Perioda: " label, inside the box-content div that WriteValidityBoxContent
        /// opened and closes. The library writes a plain month count n as "PnM", so removing P and
        /// M leaves the number of months. The kind codes are tested in the same order as in WriteValidityBoxContent,
        /// and only a periodic referral (at0.0.0.66 that is not the permanent "99") gets a number.
        /// </summary>
        private static void WriteValidityPeriod(XmlQueryRuntime runtime, XPathNavigator navRoot) {
            XmlQueryOutput output = runtime.Output;
            // This method reads the same duration and kind paths again instead of receiving them.
            // If a path or code changes here or in WriteValidityBoxContent, the other method must
            // change with it, or the kind word and the period will disagree.
            XPathNavigator trajanje = FindElementOnPath(runtime, navRoot, new int[] { 0, 8, 18, 61, 62, 5, 5 }, 1, null, 0);
            string text1 = trajanje != null ? trajanje.Value : string.Empty;
            string months = XsltFunctions.Translate(text1, "PM", string.Empty);
            int[] vrstaPath = new int[] { 0, 8, 18, 61, 63, 5, 15, 16 };
            // "TRAJNA" (99 months with at0.0.0.66) and "ENKRATNA" have no period; neither has
            // at0.0.0.67 or a missing code.
            if (string.Equals(months, "99")
                && FindElementOnPath(runtime, navRoot, vrstaPath, 1, "at0.0.0.66", 0) != null) {
                return;
            }
            if (FindElementOnPath(runtime, navRoot, vrstaPath, 1, "at0.0.0.65", 0) != null) {
                return;
            }
            if (FindElementOnPath(runtime, navRoot, vrstaPath, 1, "at0.0.0.66", 0) != null) {
                output.WriteStringUnchecked(months);
            }
        }
        
        /// <summary>
        /// Runs inside the 62px provider row, after the box "1 - IZVAJALEC" is closed;
        /// WriteProviderSection closes the row after it. The class's files name no further box for
        /// this row, so it writes nothing.
        /// </summary>
        private static void WriteAfterProviderBox(XmlQueryRuntime runtime, XPathNavigator navRoot) {
        }
        
        /// <summary>
        /// The document template that Root calls with the input's root. It starts the chain at
        /// WriteHtmlDocument, which writes the html element and calls every other template in turn.
        /// </summary>
        private static void WriteDocument(XmlQueryRuntime runtime, XPathNavigator navRoot) {
            WriteHtmlDocument(runtime, navRoot);
        }
        
        /// <summary>
        /// Depth-first search that follows path one element level at a time. At each depth it
        /// iterates the children of context whose local name is the atomized name path[depth]. The
        /// namespace is name index 1, or lastNamespace on the final step. It returns the first
        /// final-level element whose string value equals requiredValue, or any final-level element
        /// when requiredValue is null, and otherwise null. Callers start with depth 0.
        /// </summary>
        private static XPathNavigator FindElementOnPath(XmlQueryRuntime runtime, XPathNavigator context, int[] path, int lastNamespace, string requiredValue, int depth) {
            // For a path such as {0, 2, 3, 56, 5, 5}, with length 6, depth 5 is the final step,
            // where the value test is made and no further recursion happens.
            bool last = depth == path.Length - 1;
            ElementContentIterator iterator = new ElementContentIterator();
            // The two integers are indices into the runtime's atomized name table, giving the
            // local name and the namespace of the children to visit.
            iterator.Create(context, runtime.GetAtomizedName(path[depth]), runtime.GetAtomizedName(last ? lastNamespace : 1));
            while (iterator.MoveNext()) {
                if (last) {
                    // string.Equals here is an ordinal, case-sensitive comparison. An element's
                    // Value is its concatenated descendant text, so whitespace around "true" or a
                    // code prevents a match.
                    if (requiredValue == null || string.Equals(iterator.Current.Value, requiredValue)) {
                        return iterator.Current;
                    }
                }
                else {
                    // When a child's subtree holds no match, the loop goes on to the next sibling
                    // with the same name, so a match under a later sibling is still found.
                    XPathNavigator found = FindElementOnPath(runtime, iterator.Current, path, lastNamespace, requiredValue, depth + 1);
                    if (found != null) {
                        return found;
                    }
                }
            }
            // Returning null tells the caller's loop to try its next sibling; at the top level it
            // means the whole path has no match.
            return null;
        }
    }
}
