/*
 * Renders the middle of an HTML referral page from source XML: the MKB and service-type boxes, a
 * specialty label chosen by a coded value, the issue date, and three free-text boxes. The writers
 * form a chain in which WriteDiagnosisAndServiceTypeBoxes calls WriteSpecialtyAndDateHeading,
 * which calls WriteIssueDateAndTextBoxes, which calls WriteAfterTextBoxes. All of them share
 * runtime.Output, so each method relies on the one before it having left the writer just after a
 * bold heading whose value it must supply. Every field lookup goes through FindFirstElement, a
 * depth-first walk down a fixed path of child element names given as indices into the runtime's
 * name table. FindFirstValue wraps that walk and returns the first match's string value, or an
 * empty string when nothing matches.
 */
namespace TALRITIX.eHealth.IK.Transform {
    using System;
    using System.Xml.Xsl;
    using System.Xml.XPath;
    using System.Xml.Xsl.Runtime;
    
    
    internal static partial class RazveljavitevNapotnice201602 {
        
        /// <summary>
        /// Writes the MKB and health-service-type boxes, then the heading for the referring
        /// doctor's specialty, and hands off to WriteSpecialtyAndDateHeading. Because the heading is written here and its
        /// value is written in WriteSpecialtyAndDateHeading, the two methods must keep running in this order.
        /// </summary>
        private static void WriteDiagnosisAndServiceTypeBoxes(XmlQueryRuntime runtime, XPathNavigator current) {
            // Every element this method opens is closed before the hand-off, so
            // WriteSpecialtyAndDateHeading continues as plain text right after the closed bold
            // heading.
            XmlQueryOutput output = runtime.Output;
            // Elements opened with WriteStartElementLocalName declare the four prefixes
            // themselves; the nested title and content divs, opened with the unchecked calls, rely
            // on those declarations being in scope from this outer box.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            // Attributes are written before StartElementContentUnchecked, because once an
            // element's content has started no further attribute can be added to it.
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:840px; margin-top:10px;");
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
            output.WriteStringUnchecked("12 - MKB");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("MKB: ");
            output.WriteEndElementUnchecked("b");
            // Eight-step path searched from current. The last two steps use namespace index 6
            // while the steps above them use 1. If no element lies along the path, an empty string
            // is written and the box shows only "MKB: ".
            output.WriteStringUnchecked(FindFirstValue(runtime, current,
                new int[] { 0, 20, 21, 22, 23, 5, 15, 16 },
                new int[] { 1, 1, 1, 1, 1, 1, 6, 6 }));
            // Closes the content div; the next call closes the outer box opened with
            // WriteStartElementLocalName.
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:838px; margin-top:10px;margin-bottom: 10px;");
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
            output.WriteStringUnchecked("13 - VRSTA ZDRAVSTVENE STORITVE");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("VZS: ");
            output.WriteEndElementUnchecked("b");
            // Same lookup shape as the MKB value but through a seven-step path; with no match the
            // label "VZS: " stands alone.
            output.WriteStringUnchecked(FindFirstValue(runtime, current,
                new int[] { 0, 8, 18, 24, 5, 15, 16 },
                new int[] { 1, 1, 1, 1, 1, 6, 6 }));
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // An empty br, closed at once, separates the two boxes from the specialty heading that
            // follows.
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
            output.WriteStringUnchecked("Vrsta specialnosti napotnega zdravnika: ");
            output.WriteEndElement();
            // The hand-off must be the last statement, because the label it writes belongs
            // directly after the heading just closed.
            WriteSpecialtyAndDateHeading(runtime, current);
        }
        
        /// <summary>
        /// Writes the specialty label chosen by code, then the date heading, and hands off to WriteIssueDateAndTextBoxes,
        /// which writes the date value.
        /// </summary>
        private static void WriteSpecialtyAndDateHeading(XmlQueryRuntime runtime, XPathNavigator current) {
            XmlQueryOutput output = runtime.Output;
            // The four lookups below share these arrays, and FindFirstElement only reads them, so
            // reuse is harmless. Each lookup walks the nine-step path and asks for a leaf whose
            // whole string value equals one code.
            int[] names = new int[] { 0, 8, 9, 10, 25, 26, 5, 15, 16 };
            int[] namespaces = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            // The order of the tests decides, not document order. If the document holds both at0.6
            // and at0.4, "OSEBNI" is written because at0.4 is tested first. Each test walks the
            // path again from current, so up to four full walks happen.
            if (FindFirstElement(runtime, current, names, namespaces, 0, "at0.4") != null) {
                output.WriteStringUnchecked("\nOSEBNI\n     ");
            }
            else if (FindFirstElement(runtime, current, names, namespaces, 0, "at0.5") != null) {
                output.WriteStringUnchecked("\nNADOMESTNI\n     ");
            }
            else if (FindFirstElement(runtime, current, names, namespaces, 0, "at0.6") != null) {
                output.WriteStringUnchecked("\nNAPOTNI\n     ");
            }
            else if (FindFirstElement(runtime, current, names, namespaces, 0, "at0.7") != null) {
                output.WriteStringUnchecked("\nNMP\n     ");
            }
            // Written whether or not a label matched, so with no matching code the page shows the
            // specialty heading followed directly by this line break.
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
            output.WriteStringUnchecked("Datum izdaje napotnice: ");
            output.WriteEndElement();
            // The date heading is closed; the date itself follows as text written by the next
            // method.
            WriteIssueDateAndTextBoxes(runtime, current);
        }
        
        /// <summary>
        /// Writes the formatted issue date, then the three text boxes (problem description, active
        /// problems, findings and tests), and passes control to WriteAfterTextBoxes.
        /// </summary>
        private static void WriteIssueDateAndTextBoxes(XmlQueryRuntime runtime, XPathNavigator current) {
            XmlQueryOutput output = runtime.Output;
            // root starts unset and is synchronized to current, then moved to the document root,
            // so the issue-date path is searched from the top of the document rather than from
            // current. The text-box lookups below still pass current.
            XPathNavigator root = default(XPathNavigator);
            root = SyncToNavigator(root, current);
            root.MoveToRoot();
            // The last two steps both use name index 5, first with namespace index 1 and then with
            // index 6, so they match same-named elements in two namespaces, one nested in the
            // other.
            string issueDate = FindFirstValue(runtime, root,
                new int[] { 0, 2, 3, 27, 5, 5 },
                new int[] { 1, 1, 1, 1, 1, 6 });
            // Substring counts from 1 here: arguments 1 and 19 keep characters 1 through 19, so a
            // 25-character value loses its last 6, and a shorter value is kept whole. The trimmed
            // text is then formatted with the pattern dd.MM.yyyy, giving day, month and four-digit
            // year separated by dots.
            output.WriteStringUnchecked(XsltFunctions.MSFormatDateTime(XsltFunctions.Substring(issueDate, 1, 19), "dd.MM.yyyy", "", true));
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:840px; margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-white");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("1. Kratka opredelitev problema in specifično vprašanje");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // Searched from current, not from root; the last step uses namespace index 6, unlike
            // the two text boxes that follow.
            output.WriteStringUnchecked(FindFirstValue(runtime, current,
                new int[] { 0, 20, 21, 22, 28, 5, 5 },
                new int[] { 1, 1, 1, 1, 1, 1, 6 }));
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // Boxes 2 and 5 wrap their box-white div in an extra outer div that carries the
            // margin. Each therefore needs three closings: two unchecked ones for the content and
            // inner box, then WriteEndElement for this outer div.
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:838px; margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:838px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-white");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("2. Aktivni zdravstveni problemi");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked(FindFirstValue(runtime, current,
                new int[] { 0, 20, 21, 22, 29, 5 },
                new int[] { 1, 1, 1, 1, 1, 1 }));
            output.WriteEndElementUnchecked("div");
            output.WriteEndElementUnchecked("div");
            // Closes the outer wrapper; skipping any of these three closings would nest box 5
            // inside box 2.
            output.WriteEndElement();
            output.WriteStartElementLocalName("div");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:840px; margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:838px;");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-white");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // The title names items 5, 3 and 4, yet the box is filled by a single lookup, so all
            // three share one text value.
            output.WriteStringUnchecked("5. Opravljene diagnostične preiskave pred napotitvijo, 3. Ključne najdbe pri kliničnem pregledu, 4. Ključni nenormalni laboratorijski izvidi");
            output.WriteEndElementUnchecked("div");
            output.WriteStartElementUnchecked("div");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked(FindFirstValue(runtime, current,
                new int[] { 0, 20, 21, 22, 30, 5 },
                new int[] { 1, 1, 1, 1, 1, 1 }));
            output.WriteEndElementUnchecked("div");
            output.WriteEndElementUnchecked("div");
            output.WriteEndElement();
            // Every element opened in this method is closed before this call, so the writer is
            // back at the page level when the chain ends.
            WriteAfterTextBoxes(runtime, current);
        }
        
        /// <summary>
        /// Runs last in the chain, after the three text boxes that WriteIssueDateAndTextBoxes writes. When it returns,
        /// WriteHtmlDocument closes the page div and the html element, so nothing is open for it
        /// to close. The class's files name no field or box for this point, so it writes nothing.
        /// </summary>
        private static void WriteAfterTextBoxes(XmlQueryRuntime runtime, XPathNavigator current) {
        }
        
        /// <summary>
        /// Runs inside the 50px urgency row, after the box "8 - STOPNJA NUJNOSTI" is closed;
        /// WriteUrgencySection closes the row after it. The class's files name no further box for
        /// this row, so it writes nothing and leaves the row as it found it.
        /// </summary>
        private static void WriteAfterUrgencyBox(XmlQueryRuntime runtime, XPathNavigator current) {
        }
        
        /// <summary>
        /// Starts at step 0 with no required value, so the first leaf reached in depth-first order
        /// is taken whatever its text.
        /// </summary>
        private static string FindFirstValue(XmlQueryRuntime runtime, XPathNavigator context, int[] names, int[] namespaces) {
            XPathNavigator found = FindFirstElement(runtime, context, names, namespaces, 0, null);
            // An empty string on no match lets callers write it directly; the box then shows only
            // its label or title.
            return found != null ? found.Value : "";
        }
        
        /// <summary>
        /// names[step] and namespaces[step] select the children at each level. names must be
        /// non-empty and namespaces at least as long, or indexing throws. Recursion depth equals
        /// the path length. For the path {0, 20, 21}, it takes the first matching child of context,
        /// then its first 20 child, and tries each 21 child below it. If that 20 child has no
        /// suitable 21 child, it backtracks to the next 20 child, so a match anywhere along the
        /// path is found.
        /// </summary>
        private static XPathNavigator FindFirstElement(XmlQueryRuntime runtime, XPathNavigator context, int[] names, int[] namespaces, int step, string requiredValue) {
            ElementContentIterator children = default(ElementContentIterator);
            // The iterator yields only child elements of context whose local name and namespace
            // equal the atomized names; text and other node kinds are skipped.
            children.Create(context, runtime.GetAtomizedName(names[step]), runtime.GetAtomizedName(namespaces[step]));
            while (children.MoveNext()) {
                if (step == names.Length - 1) {
                    // An exact, case-sensitive comparison of the element's whole string value,
                    // which concatenates all descendant text, so "at0.4" with surrounding
                    // whitespace does not match.
                    if (requiredValue == null || string.Equals(children.Current.Value, requiredValue)) {
                        return children.Current;
                    }
                }
                else {
                    // A null result from a deeper step makes the loop move on to the next sibling
                    // at this level instead of giving up.
                    XPathNavigator found = FindFirstElement(runtime, children.Current, names, namespaces, step + 1, requiredValue);
                    if (found != null) {
                        return found;
                    }
                }
            }
            // Returning null when no child at this level matches tells the caller's loop to try
            // its own next sibling.
            return null;
        }
    }
}
