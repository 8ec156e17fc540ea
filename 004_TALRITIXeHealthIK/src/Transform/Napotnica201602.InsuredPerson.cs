/*
 * Renders part of a referral form as XML/HTML through the XmlQueryOutput held by the runtime,
 * reading each value from the source document with FindValue. FindValue walks a fixed path of
 * child elements, given as indexes into the runtime's atomized-name table, and returns the text of
 * the first leaf that matches. WriteInsuredPersonBox builds the insured-person box, hands off to
 * WriteAfterAddress while the box is still open, closes the box, and then calls
 * WriteNumberValidityAndScopeBoxes. WriteReferralReason writes one fixed label chosen by the code
 * found under a single shared path.
 */
namespace TALRITIX.eHealth.IK.Transform {
    using System;
    using System.Xml.Xsl;
    using System.Xml.Xsl.Runtime;
    using System.Xml.XPath;
    
    
    internal static partial class Napotnica201602 {
        
        /// <summary>
        /// Writes at most one label, chosen by which code value appears at the end of codePath, and
        /// writes no element around it.
        /// </summary>
        private static void WriteReferralReason(XmlQueryRuntime runtime, XPathNavigator contextNode) {
            XmlQueryOutput c = runtime.Output;
            // All checks below walk this same path, so changing it changes every branch at once.
            int[] codePath = { 0, 8, 18, 41, 5, 15, 16 };
            // If any leaf on the path has empty text, the method returns before any code is
            // tested.
            if (FindValue(runtime, contextNode, codePath, "") != null) {
                return;
            }
            // The checks run in this order and stop at the first hit, so if several codes are
            // present only the earliest one here is written. Each check walks the tree again from
            // contextNode.
            if (FindValue(runtime, contextNode, codePath, "at0.0.4") != null) {
                c.WriteStringUnchecked("\nBOLEZEN PREVENTIVA\n     ");
            }
            else if (FindValue(runtime, contextNode, codePath, "at0.0.5") != null) {
                c.WriteStringUnchecked("\nPOŠKODBA IZVEN DELA\n     ");
            }
            else if (FindValue(runtime, contextNode, codePath, "at0.0.6") != null) {
                c.WriteStringUnchecked("\nPOKLICNA BOLEZEN\n     ");
            }
            else if (FindValue(runtime, contextNode, codePath, "at0.0.7") != null) {
                c.WriteStringUnchecked("\nPOŠKODBA PRI DELU\n     ");
            }
            else if (FindValue(runtime, contextNode, codePath, "at0.0.8") != null) {
                c.WriteStringUnchecked("\nPOŠKODBA PO TRETJI OSEBI IZVEN DELA\n     ");
            }
            else if (FindValue(runtime, contextNode, codePath, "at0.0.9") != null) {
                c.WriteStringUnchecked("\nTRANSPLANTACIJA\n     ");
            }
        }
        
        private static void WriteInsuredPersonBox(XmlQueryRuntime runtime, XPathNavigator contextNode) {
            XmlQueryOutput c = runtime.Output;
            // The namespace declarations below are attached to this outer div, so the nested
            // elements opened later are written in its scope.
            c.WriteStartElementLocalName("div");
            c.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            c.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            c.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            c.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            // Attributes must be written before StartElementContentUnchecked is called for the
            // element.
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box left");
            c.WriteEndAttributeUnchecked();
            c.WriteStartAttributeUnchecked("style");
            c.WriteStringUnchecked("height:100%;");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStartElementUnchecked("div");
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box-title");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("3 - ZAVAROVANA OSEBA");
            c.WriteEndElementUnchecked("div");
            // This box-content div stays open until the first WriteEndElement near the end of the
            // method.
            c.WriteStartElementLocalName("div");
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box-content");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStartElementUnchecked("b");
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("Št. zavar. osebe: ");
            c.WriteEndElementUnchecked("b");
            // With expected null, FindValue returns the first leaf found on the path, and ?? turns
            // a missing value into an empty output string.
            string insuranceNumber = FindValue(runtime, contextNode, new int[] { 0, 2, 42, 43, 5 }, null) ?? "";
            c.WriteStringUnchecked(insuranceNumber);
            c.WriteStartElementUnchecked("br");
            c.StartElementContentUnchecked();
            c.WriteEndElementUnchecked("br");
            c.WriteStartElementUnchecked("b");
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("Datum rojstva: ");
            c.WriteEndElementUnchecked("b");
            // This lookup gives the last step a different namespace index from the other steps, so
            // it uses the full overload with depth 0 instead of the short one.
            string birthDate = FindValue(runtime, contextNode, new int[] { 0, 2, 44, 45, 5, 5 }, new int[] { 1, 1, 1, 1, 1, 6 }, 0, null) ?? "";
            // XPath substring is 1-based, so this keeps at most the first 19 characters of the
            // value. Anything after them is dropped before the value is formatted as
            // day.month.year.
            c.WriteStringUnchecked(XsltFunctions.MSFormatDateTime(XsltFunctions.Substring(birthDate, 1d, 19d), "dd.MM.yyyy", "", true));
            c.WriteStartElementUnchecked("br");
            c.StartElementContentUnchecked();
            c.WriteEndElementUnchecked("br");
            c.WriteStartElementUnchecked("b");
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("Priimek:");
            c.WriteEndElementUnchecked("b");
            string surname = FindValue(runtime, contextNode, new int[] { 0, 2, 44, 46, 47, 48, 49, 5 }, null) ?? "";
            c.WriteStringUnchecked(surname);
            c.WriteStartElementUnchecked("br");
            c.StartElementContentUnchecked();
            c.WriteEndElementUnchecked("br");
            c.WriteStartElementUnchecked("b");
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("Ime:");
            c.WriteEndElementUnchecked("b");
            string firstName = FindValue(runtime, contextNode, new int[] { 0, 2, 44, 46, 47, 48, 50, 5 }, null) ?? "";
            c.WriteStringUnchecked(firstName);
            c.WriteStartElementUnchecked("br");
            c.StartElementContentUnchecked();
            c.WriteEndElementUnchecked("br");
            c.WriteStartElementUnchecked("b");
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("Naslov:");
            c.WriteEndElementUnchecked("b");
            string address = FindValue(runtime, contextNode, new int[] { 0, 8, 18, 51, 52, 53, 54, 55, 5 }, null) ?? "";
            c.WriteStringUnchecked(address);
            // WriteAfterAddress writes into the content box after the address, before both divs are closed.
            WriteAfterAddress(runtime, contextNode);
            // The first call closes box-content and the second closes the outer box div.
            c.WriteEndElement();
            c.WriteEndElement();
            // WriteNumberValidityAndScopeBoxes output goes after the insured-person box, not inside it.
            WriteNumberValidityAndScopeBoxes(runtime, contextNode);
        }
        
        /// <summary>
        /// Writes the referral-number, validity and authorisation-scope boxes through Render, at
        /// top level after the insured-person box that WriteInsuredPersonBox has closed. Render closes every element
        /// it opens.
        /// </summary>
        private static void WriteNumberValidityAndScopeBoxes(XmlQueryRuntime runtime, XPathNavigator contextNode) {
            Render(runtime, contextNode);
        }
        
        /// <summary>
        /// Runs inside WriteInsuredPersonBox's box-content div, after the address value. As soon as it returns, WriteInsuredPersonBox
        /// closes box-content and then the insured-person box, so nothing may be left open here.
        /// Nothing in this class's files says what else belongs after the address, so nothing is
        /// written.
        /// </summary>
        private static void WriteAfterAddress(XmlQueryRuntime runtime, XPathNavigator contextNode) {
        }
        
        /// <summary>
        /// Builds a namespace array the same length as names, with index 1 for every step, and
        /// starts the search at depth 0.
        /// </summary>
        private static string FindValue(XmlQueryRuntime runtime, XPathNavigator context, int[] names, string expected) {
            int[] namespaces = new int[names.Length];
            for (int index = 0; index < namespaces.Length; index++) {
                namespaces[index] = 1;
            }
            return FindValue(runtime, context, names, namespaces, 0, expected);
        }
        
        /// <summary>
        /// Searches depth-first: at each depth it iterates the child elements of context whose
        /// local name and namespace come from names[depth] and namespaces[depth]. At the last depth
        /// it returns the first value equal to expected, or any value when expected is null. names
        /// must not be empty, because names[depth] is read before any check, and namespaces must be
        /// at least as long as names.
        /// </summary>
        private static string FindValue(XmlQueryRuntime runtime, XPathNavigator context, int[] names, int[] namespaces, int depth, string expected) {
            ElementContentIterator children = default(ElementContentIterator);
            children.Create(context, runtime.GetAtomizedName(names[depth]), runtime.GetAtomizedName(namespaces[depth]));
            while (children.MoveNext()) {
                string found;
                if (depth == names.Length - 1) {
                    // Value is the navigator's string value, meaning the concatenated text of the
                    // element and all its descendants.
                    found = children.Current.Value;
                    if (expected == null || string.Equals(found, expected)) {
                        return found;
                    }
                }
                else {
                    // A null result from one child only moves the loop on to that child's next
                    // matching sibling. This backtracking lets a later branch supply the value.
                    found = FindValue(runtime, children.Current, names, namespaces, depth + 1, expected);
                    if (found != null) {
                        return found;
                    }
                }
            }
            // Returned when no matching path exists or no leaf equals expected. Callers compare
            // this null against a hit or replace it with "".
            return null;
        }
    }
}
