/*
 * Writes part of the HTML for one prescription, using the nodes under a context navigator and the
 * single XmlQueryOutput that each method takes from runtime.Output. WriteMarkerRows writes two
 * marker rows and then calls WriteDosingRow. WriteDosingRow opens a row and calls WriteDosingCell,
 * which builds a nested table and calls WriteIntakeTiming, WriteCombinedValueCell and
 * WriteRouteAndInstructionRow in that order; the last of these hands on through
 * WriteRowsAfterRoute to WritePayerAndCopaymentRow. Each method opens elements that its callees
 * write into and closes them only after they return, so the call order is also the element
 * nesting. Each lookup rescans the context's children from the start and passes no results between
 * methods; WriteRepeatCount stands apart as a helper for one cell.
 */
namespace TALRITIX.eHealth.IK.Transform
{
    static internal partial class RazveljavitevPaketaReceptov
    {
        
        /// <summary>
        /// Writes the repeat count into the cell that WriteRepeatAndFormRows opens with the checked writer (its
        /// style attribute already written): the first of the values 1 to 11 found among the
        /// collected repeatNumber values, in words, e.g. "2" gives "2x (dvakrat)". With none of
        /// those, the first value as it stands; with no value, nothing.
        /// </summary>
        private static void WriteRepeatCount(
                    global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime,
                    global::System.Collections.Generic.IList<global::System.Xml.XPath.XPathNavigator> number)
        {
            // Every method here writes through this same runtime.Output writer, so the output is
            // one stream built strictly in call order, and each method must leave it in the
            // element state its caller expects.
            global::System.Xml.Xsl.Runtime.XmlQueryOutput t_out = runtime.Output;
            // Ends the attribute part of the cell the caller opened. The unchecked string write
            // below expects the writer to be in element content already, so this call has to come
            // first and must run only once for the cell.
            t_out.StartElementContentUnchecked();
            // values and texts are parallel arrays: texts[k] is the wording for values[k]. An
            // entry added to one has to be added to the other at the same index, or the wrong
            // wording is written or the lookup runs past the end of texts.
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
            // The values are tried in this order, each against every collected node, so with
            // "3" and "1" present "1x (enkrat)" is written.
            string text = null;
            // The outer loop ends once text is set. The break below leaves only the inner loop, so
            // the text == null test in this condition is what stops the later values from being
            // tried.
            for (int k = 0; ((k < values.Length) && (text == null)); k++)
            {
                for (int i = 0; (i < number.Count); i++)
                {
                    // String.Equals is an exact ordinal match with no trimming or number parsing,
                    // so values such as "02", " 2" or "2.0" match none of the eleven and end up in
                    // the fallback below.
                    if (global::System.String.Equals(number[i].Value, values[k]))
                    {
                        // The index k found here selects the wording, so the value list decides
                        // the outcome, not the order of the nodes; a node holding "5" at position
                        // 0 still loses to a "2" at position 3.
                        text = texts[k];
                        break;
                    }
                }
            }
            // Fallback when none of the eleven values was found. For example a single node "12"
            // writes "12", and an empty list writes an empty string rather than leaving text null.
            if (text == null)
            {
                // Only the first node is used in the fallback; any later nodes are ignored even
                // when they differ from it.
                text = ((number.Count > 0) ? number[0].Value : "");
            }
            // Exactly one string is written and text is never null here, so the cell always gets
            // text content, though it may be empty.
            t_out.WriteStringUnchecked(text);
        }
        
        /// <summary>
        /// Writes the two marker rows of a prescription: row one holds the substitution and renewal
        /// cells, row two the urgent-treatment cell. Then WriteDosingRow adds the dosing row. Every marker is
        /// found by its own full rescan of the context, so the markers are independent. None of
        /// them depends on another's result.
        /// </summary>
        private static void WriteMarkerRows(
                    global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime,
                    global::System.Xml.XPath.XPathNavigator context)
        {
            // Each of the eight marker scans has its own numbered set of two iterators and two
            // navigators. A set belongs to one scan only, so a scan can be moved or removed
            // without touching the state of another.
            global::System.Xml.Xsl.Runtime.ElementContentIterator componentIter1 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator sectionIter1 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator templateNav1 = default(global::System.Xml.XPath.XPathNavigator);
            global::System.Xml.XPath.XPathNavigator codeNav1 = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.ElementContentIterator componentIter2 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator sectionIter2 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator templateNav2 = default(global::System.Xml.XPath.XPathNavigator);
            global::System.Xml.XPath.XPathNavigator codeNav2 = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.ElementContentIterator componentIter3 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator sectionIter3 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator templateNav3 = default(global::System.Xml.XPath.XPathNavigator);
            global::System.Xml.XPath.XPathNavigator codeNav3 = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.ElementContentIterator componentIter4 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator sectionIter4 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator templateNav4 = default(global::System.Xml.XPath.XPathNavigator);
            global::System.Xml.XPath.XPathNavigator codeNav4 = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.ElementContentIterator componentIter5 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator sectionIter5 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator templateNav5 = default(global::System.Xml.XPath.XPathNavigator);
            global::System.Xml.XPath.XPathNavigator codeNav5 = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.ElementContentIterator componentIter6 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator sectionIter6 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator templateNav6 = default(global::System.Xml.XPath.XPathNavigator);
            global::System.Xml.XPath.XPathNavigator codeNav6 = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.ElementContentIterator componentIter7 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator sectionIter7 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator templateNav7 = default(global::System.Xml.XPath.XPathNavigator);
            global::System.Xml.XPath.XPathNavigator codeNav7 = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.ElementContentIterator componentIter8 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator sectionIter8 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator templateNav8 = default(global::System.Xml.XPath.XPathNavigator);
            global::System.Xml.XPath.XPathNavigator codeNav8 = default(global::System.Xml.XPath.XPathNavigator);
            
            // Same shared writer. Everything this method writes lands between whatever the caller
            // wrote before and the rows that WriteDosingRow adds afterwards.
            global::System.Xml.Xsl.Runtime.XmlQueryOutput t_out = runtime.Output;
            // Opens row one. It stays open through its two cells and is closed only after the
            // renewal cell.
            t_out.WriteStartElementLocalName("tr");
            // The two prefix declarations come right after the start tag, while the row is still
            // in its attribute part and before its style attribute is written.
            t_out.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            t_out.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            bool isWhiteRecipe = false;
            // Scan pattern used by every marker test: for each child of context matched by
            // atomized names 18 and 1, walk its children matched by names 4 and 1, and test two
            // attributes on the same child. The flag is set by the first child whose template
            // attribute equals the given string and whose code attribute passes the test.
            componentIter1.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            // The !isWhiteRecipe check is what ends the outer loop after a hit; the break inside
            // leaves only the inner section loop.
            while (!isWhiteRecipe && componentIter1.MoveNext())
            {
                sectionIter1.Create(componentIter1.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                while (sectionIter1.MoveNext())
                {
                    // The navigator is synced to the current section element on every pass because
                    // the previous pass may have left it on an attribute.
                    templateNav1 = SyncToNavigator(templateNav1, sectionIter1.Current);
                    if (templateNav1.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6)) && global::System.String.Equals(templateNav1.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.1"))
                    {
                        // codeNav is taken again from the section element because templateNav now
                        // sits on the template attribute, and the second attribute has to be
                        // reached from the element itself.
                        codeNav1 = SyncToNavigator(codeNav1, sectionIter1.Current);
                        if (codeNav1.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6)) && global::System.String.Equals(codeNav1.Value, "BeliRecept"))
                        {
                            isWhiteRecipe = true;
                            break;
                        }
                    }
                }
            }
            // Chooses the row colour: "#f1f1f2" when a matching child with code "BeliRecept" was
            // found, "#96cbaa" otherwise, which includes a context with no matching children at
            // all.
            if (isWhiteRecipe)
            {
                // The style attribute is written while row one is still in its attribute part. It
                // has to come before the td start below, which moves the row into element content.
                t_out.WriteStartAttributeUnchecked("style");
                t_out.WriteStringUnchecked("background-color:#f1f1f2");
                t_out.WriteEndAttributeUnchecked();
            }
            else
            {
                t_out.WriteStartAttributeUnchecked("style");
                t_out.WriteStringUnchecked("background-color:#96cbaa");
                t_out.WriteEndAttributeUnchecked();
            }
            // First cell of row one, width 100, which receives the substitution text.
            t_out.WriteStartElementLocalName("td");
            t_out.WriteStartAttributeUnchecked("style");
            t_out.WriteStringUnchecked("border:1px solid #000000;");
            t_out.WriteEndAttributeUnchecked();
            t_out.WriteStartAttributeUnchecked("align");
            t_out.WriteStringUnchecked("center");
            t_out.WriteEndAttributeUnchecked();
            t_out.WriteStartAttributeUnchecked("width");
            t_out.WriteStringUnchecked("100");
            t_out.WriteEndAttributeUnchecked();
            // Two separate scans decide the substitution text: one looks for a code of "D", the
            // other for a code that is present but not "D". A context whose matching children
            // carry both kinds writes both texts into this cell; one whose matching child lacks
            // the code attribute writes neither.
            bool isNotSubstitutable = false;
            componentIter2.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (!isNotSubstitutable && componentIter2.MoveNext())
            {
                sectionIter2.Create(componentIter2.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                while (sectionIter2.MoveNext())
                {
                    templateNav2 = SyncToNavigator(templateNav2, sectionIter2.Current);
                    if (templateNav2.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6)) && global::System.String.Equals(templateNav2.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.13"))
                    {
                        codeNav2 = SyncToNavigator(codeNav2, sectionIter2.Current);
                        if (codeNav2.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6)) && global::System.String.Equals(codeNav2.Value, "D"))
                        {
                            isNotSubstitutable = true;
                            break;
                        }
                    }
                }
            }
            if (isNotSubstitutable)
            {
                // Ends the cell's attribute part, which the unchecked b element below needs. This
                // call sits inside the branch, so when no "D" is found the cell's content is
                // started by the later write instead, or the cell stays empty.
                t_out.StartElementContentUnchecked();
                t_out.WriteStartElementUnchecked("b");
                t_out.StartElementContentUnchecked();
                t_out.WriteStringUnchecked("Ne zamenjuj");
                t_out.WriteEndElementUnchecked("b");
            }
            bool isSubstitutable = false;
            componentIter3.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (!isSubstitutable && componentIter3.MoveNext())
            {
                sectionIter3.Create(componentIter3.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                while (sectionIter3.MoveNext())
                {
                    templateNav3 = SyncToNavigator(templateNav3, sectionIter3.Current);
                    if (templateNav3.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6)) && global::System.String.Equals(templateNav3.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.13"))
                    {
                        codeNav3 = SyncToNavigator(codeNav3, sectionIter3.Current);
                        // The negation applies only when the code attribute exists: if
                        // MoveToAttribute fails the whole condition is false, so a missing code
                        // never counts as substitutable.
                        if (codeNav3.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6)) && !global::System.String.Equals(codeNav3.Value, "D"))
                        {
                            isSubstitutable = true;
                            break;
                        }
                    }
                }
            }
            if (isSubstitutable)
            {
                // Plain text, not bold. The newlines and spaces around it are written as they
                // stand and collapse to single spaces when the HTML is rendered.
                t_out.WriteString("\n          Zamenljivo\n        ");
            }
            // Closes the substitution cell whether or not any text was written, so an empty td
            // still keeps its place in the row.
            t_out.WriteEndElement();
            // Second cell of row one spans two columns and receives the renewal text; with the
            // first cell, row one covers three columns, the same number that row two's single cell
            // spans.
            t_out.WriteStartElementLocalName("td");
            t_out.WriteStartAttributeUnchecked("colspan");
            t_out.WriteStringUnchecked("2");
            t_out.WriteEndAttributeUnchecked();
            t_out.WriteStartAttributeUnchecked("style");
            t_out.WriteStringUnchecked("border:1px solid #000000;");
            t_out.WriteEndAttributeUnchecked();
            t_out.WriteStartAttributeUnchecked("align");
            t_out.WriteStringUnchecked("center");
            t_out.WriteEndAttributeUnchecked();
            t_out.WriteStartAttributeUnchecked("width");
            t_out.WriteStringUnchecked("100");
            t_out.WriteEndAttributeUnchecked();
            // Renewal uses the same two-scan pattern with its own template string and the code
            // "Obnovljivi". The bold text written for it is "Obnovljiv", which is not the same
            // string as the code that is matched.
            bool isRenewable = false;
            componentIter4.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (!isRenewable && componentIter4.MoveNext())
            {
                sectionIter4.Create(componentIter4.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                while (sectionIter4.MoveNext())
                {
                    templateNav4 = SyncToNavigator(templateNav4, sectionIter4.Current);
                    if (templateNav4.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6)) && global::System.String.Equals(templateNav4.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.2"))
                    {
                        codeNav4 = SyncToNavigator(codeNav4, sectionIter4.Current);
                        if (codeNav4.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6)) && global::System.String.Equals(codeNav4.Value, "Obnovljivi"))
                        {
                            isRenewable = true;
                            break;
                        }
                    }
                }
            }
            if (isRenewable)
            {
                t_out.StartElementContentUnchecked();
                t_out.WriteStartElementUnchecked("b");
                t_out.StartElementContentUnchecked();
                t_out.WriteStringUnchecked("Obnovljiv");
                t_out.WriteEndElementUnchecked("b");
            }
            bool isNotRenewable = false;
            componentIter5.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (!isNotRenewable && componentIter5.MoveNext())
            {
                sectionIter5.Create(componentIter5.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                while (sectionIter5.MoveNext())
                {
                    templateNav5 = SyncToNavigator(templateNav5, sectionIter5.Current);
                    if (templateNav5.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6)) && global::System.String.Equals(templateNav5.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.2"))
                    {
                        codeNav5 = SyncToNavigator(codeNav5, sectionIter5.Current);
                        // As with substitution, a missing code attribute makes this test false, so
                        // an element without a code gives neither renewal text.
                        if (codeNav5.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6)) && !global::System.String.Equals(codeNav5.Value, "Obnovljivi"))
                        {
                            isNotRenewable = true;
                            break;
                        }
                    }
                }
            }
            if (isNotRenewable)
            {
                t_out.WriteString("\n          Neobnovljiv\n        ");
            }
            // Closes the renewal cell and then row one, so the next tr is written as a sibling of
            // row one.
            t_out.WriteEndElement();
            t_out.WriteEndElement();
            // Opens row two, with the same prefix declarations as row one.
            t_out.WriteStartElementLocalName("tr");
            t_out.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            t_out.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            // This is the same test as the first one, repeated so that row two gets the same
            // background as row one. A change to the template value, code or colours has to be
            // made here, in the first scan and in WriteDosingRow alike.
            bool isWhiteRecipeRow = false;
            componentIter6.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (!isWhiteRecipeRow && componentIter6.MoveNext())
            {
                sectionIter6.Create(componentIter6.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                while (sectionIter6.MoveNext())
                {
                    templateNav6 = SyncToNavigator(templateNav6, sectionIter6.Current);
                    if (templateNav6.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6)) && global::System.String.Equals(templateNav6.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.1"))
                    {
                        codeNav6 = SyncToNavigator(codeNav6, sectionIter6.Current);
                        if (codeNav6.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6)) && global::System.String.Equals(codeNav6.Value, "BeliRecept"))
                        {
                            isWhiteRecipeRow = true;
                            break;
                        }
                    }
                }
            }
            // The colour pair must stay equal to row one's; the scan above only chooses between
            // the two.
            if (isWhiteRecipeRow)
            {
                t_out.WriteStartAttributeUnchecked("style");
                t_out.WriteStringUnchecked("background-color:#f1f1f2");
                t_out.WriteEndAttributeUnchecked();
            }
            else
            {
                t_out.WriteStartAttributeUnchecked("style");
                t_out.WriteStringUnchecked("background-color:#96cbaa");
                t_out.WriteEndAttributeUnchecked();
            }
            // The single cell of row two spans three columns with width 200, and receives the
            // urgent-treatment text.
            t_out.WriteStartElementLocalName("td");
            t_out.WriteStartAttributeUnchecked("colspan");
            t_out.WriteStringUnchecked("3");
            t_out.WriteEndAttributeUnchecked();
            t_out.WriteStartAttributeUnchecked("style");
            t_out.WriteStringUnchecked("border:1px solid #000000;");
            t_out.WriteEndAttributeUnchecked();
            t_out.WriteStartAttributeUnchecked("align");
            t_out.WriteStringUnchecked("center");
            t_out.WriteEndAttributeUnchecked();
            t_out.WriteStartAttributeUnchecked("width");
            t_out.WriteStringUnchecked("200");
            t_out.WriteEndAttributeUnchecked();
            // Urgency is read from children whose template attribute equals the string ending in
            // ".51", with "D" as the code that gives the bold text.
            bool isUrgent = false;
            componentIter7.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (!isUrgent && componentIter7.MoveNext())
            {
                sectionIter7.Create(componentIter7.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                while (sectionIter7.MoveNext())
                {
                    templateNav7 = SyncToNavigator(templateNav7, sectionIter7.Current);
                    if (templateNav7.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6)) && global::System.String.Equals(templateNav7.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.51"))
                    {
                        codeNav7 = SyncToNavigator(codeNav7, sectionIter7.Current);
                        if (codeNav7.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6)) && global::System.String.Equals(codeNav7.Value, "D"))
                        {
                            isUrgent = true;
                            break;
                        }
                    }
                }
            }
            if (isUrgent)
            {
                t_out.StartElementContentUnchecked();
                t_out.WriteStartElementUnchecked("b");
                t_out.StartElementContentUnchecked();
                t_out.WriteStringUnchecked("Nujno zdravljenje");
                t_out.WriteEndElementUnchecked("b");
            }
            // Unlike the other negative scans, a present code other than "D" writes no text but an
            // empty br element into the cell.
            bool isNotUrgent = false;
            componentIter8.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (!isNotUrgent && componentIter8.MoveNext())
            {
                sectionIter8.Create(componentIter8.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                while (sectionIter8.MoveNext())
                {
                    templateNav8 = SyncToNavigator(templateNav8, sectionIter8.Current);
                    if (templateNav8.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6)) && global::System.String.Equals(templateNav8.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.51"))
                    {
                        codeNav8 = SyncToNavigator(codeNav8, sectionIter8.Current);
                        if (codeNav8.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6)) && !global::System.String.Equals(codeNav8.Value, "D"))
                        {
                            isNotUrgent = true;
                            break;
                        }
                    }
                }
            }
            // When both scans hit, the bold text is followed by the br; when neither hits, the
            // cell is closed empty.
            if (isNotUrgent)
            {
                // The br is written with the checked start call, since the cell may still be in
                // its attribute part when the urgent branch was skipped.
                t_out.WriteStartElementLocalName("br");
                t_out.WriteEndElement();
            }
            // Closes the urgent cell, then row two. WriteDosingRow is called only after this, so its row
            // follows as a sibling and does not end up nested.
            t_out.WriteEndElement();
            t_out.WriteEndElement();
            WriteDosingRow(runtime, context);
        }
        
        /// <summary>
        /// Writes the dosing row. Its border style is fixed, and its background depends on the same
        /// white-form test as WriteMarkerRows. WriteDosingCell writes the single cell inside it.
        /// </summary>
        private static void WriteDosingRow(
                    global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime,
                    global::System.Xml.XPath.XPathNavigator context)
        {
            // One iterator pair and two navigators serve the single white-form scan below.
            global::System.Xml.Xsl.Runtime.ElementContentIterator componentIter = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator sectionIter = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator templateNav = default(global::System.Xml.XPath.XPathNavigator);
            global::System.Xml.XPath.XPathNavigator codeNav = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.XmlQueryOutput t_out = runtime.Output;
            // Opens the dosing row, which stays open until WriteDosingCell has returned.
            t_out.WriteStartElementLocalName("tr");
            t_out.WriteNamespaceDeclaration("hl7", "urn:hl7-org:v3");
            t_out.WriteNamespaceDeclaration("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            // Same white-form test as in WriteMarkerRows, scanned again because no result is
            // passed in. The template string and the "BeliRecept" code here must stay equal to
            // those in WriteMarkerRows, or this row's colour can disagree with the marker rows.
            bool isWhiteRecipe = false;
            componentIter.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (!isWhiteRecipe && componentIter.MoveNext())
            {
                sectionIter.Create(componentIter.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                while (sectionIter.MoveNext())
                {
                    templateNav = SyncToNavigator(templateNav, sectionIter.Current);
                    if (templateNav.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6)) && global::System.String.Equals(templateNav.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.1"))
                    {
                        codeNav = SyncToNavigator(codeNav, sectionIter.Current);
                        if (codeNav.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6)) && global::System.String.Equals(codeNav.Value, "BeliRecept"))
                        {
                            isWhiteRecipe = true;
                            break;
                        }
                    }
                }
            }
            // The colour choice is turned around compared with the marker rows: a white form gets
            // the border alone, any other form the border plus "#addabf", a shade that is neither
            // of the two marker-row colours.
            if (isWhiteRecipe)
            {
                t_out.WriteStartAttributeUnchecked("style");
                t_out.WriteStringUnchecked("border:1px solid #000000;");
                t_out.WriteEndAttributeUnchecked();
            }
            else
            {
                t_out.WriteStartAttributeUnchecked("style");
                t_out.WriteStringUnchecked("border:1px solid #000000; background-color:#addabf");
                t_out.WriteEndAttributeUnchecked();
            }
            // The cell has to be written while the tr is still open. The WriteEndElement below
            // closes the row only after WriteDosingCell returns.
            WriteDosingCell(runtime, context);
            t_out.WriteEndElement();
        }
        
        /// <summary>
        /// Writes a six-column cell that holds a nested table. The table's first row has the
        /// frequency and dose cells, and WriteRouteAndInstructionRow then adds the route and instruction row. The cell, the
        /// table and their rows are all closed before this method returns.
        /// </summary>
        private static void WriteDosingCell(
                    global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime,
                    global::System.Xml.XPath.XPathNavigator context)
        {
            // Seven numbered sets serve the frequency scans (0 for the presence test, 1 to 6 for
            // the six kinds). The hour, month, week and day sets read the count for the kind that
            // was chosen.
            global::System.Xml.Xsl.Runtime.ElementContentIterator componentIter0 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator siteIter0 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator siteNav0 = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.ElementContentIterator componentIter1 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator siteIter1 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator siteNav1 = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.ElementContentIterator componentIter2 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator siteIter2 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator siteNav2 = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.ElementContentIterator componentIter3 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator siteIter3 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator siteNav3 = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.ElementContentIterator componentIter4 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator siteIter4 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator siteNav4 = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.ElementContentIterator componentIter5 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator siteIter5 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator siteNav5 = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.ElementContentIterator componentIter6 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator siteIter6 = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator siteNav6 = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.ElementContentIterator hourComponentIter = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator hourSiteIter = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator hourValueNav = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.ElementContentIterator monthComponentIter = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator monthSiteIter = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator monthValueNav = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.ElementContentIterator weekComponentIter = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator weekSiteIter = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator weekValueNav = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.ElementContentIterator dayComponentIter = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator daySiteIter = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator dayValueNav = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.XmlQueryOutput t_out = runtime.Output;
            // Opens the six-column cell. It is the last element this method closes, after the
            // nested table inside it.
            t_out.WriteStartElementLocalName("td");
            t_out.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            // The nested table and its first row declare no prefixes of their own; only this cell
            // and the later route row do.
            t_out.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            t_out.WriteStartAttributeUnchecked("style");
            t_out.WriteStringUnchecked("border:1px solid #000000;");
            t_out.WriteEndAttributeUnchecked();
            t_out.WriteStartAttributeUnchecked("colspan");
            t_out.WriteStringUnchecked("6");
            t_out.WriteEndAttributeUnchecked();
            // The nested table and its first row are left open here. They are closed further down,
            // after WriteIntakeTiming, WriteCombinedValueCell and WriteRouteAndInstructionRow have written into them.
            t_out.WriteStartElementLocalName("table");
            t_out.WriteStartElementLocalName("tr");
            // The first row has no attributes, so its content starts at once and the label cell
            // can use the unchecked calls.
            t_out.StartElementContentUnchecked();
            // Label cell, opened and closed by name straight away so that the value cell follows
            // it in the same row.
            t_out.WriteStartElementUnchecked("td");
            t_out.StartElementContentUnchecked();
            t_out.WriteStringUnchecked("Frekvenca:");
            t_out.WriteEndElementUnchecked("td");
            // Value cell for the frequency. It stays open across the frequency text and
            // WriteIntakeTiming, and its padding attribute has to be written before any of that
            // content.
            t_out.WriteStartElementLocalName("td");
            t_out.WriteStartAttributeUnchecked("style");
            t_out.WriteStringUnchecked("padding-right:60px");
            t_out.WriteEndAttributeUnchecked();
            bool hasFrequency = false;
            // Presence test: true when any child matched by names 25 and 1, under any component,
            // has attribute 26 with a value other than "Ostalo". A missing attribute does not
            // count, so a context whose only frequency values are "Ostalo" or absent gets no
            // frequency text.
            componentIter0.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (!hasFrequency && componentIter0.MoveNext())
            {
                siteIter0.Create(componentIter0.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                while (siteIter0.MoveNext())
                {
                    siteNav0 = SyncToNavigator(siteNav0, siteIter0.Current);
                    if (siteNav0.MoveToAttribute(runtime.GetAtomizedName(26), runtime.GetAtomizedName(6)) && !global::System.String.Equals(siteNav0.Value, "Ostalo"))
                    {
                        hasFrequency = true;
                        break;
                    }
                }
            }
            // Kinds are tried in a fixed order, each by its own full rescan, and the handled flag
            // stops the chain at the first kind found. The order settles ties: with one element
            // "NaDan" and another "Enkratno", "enkratno" is written. A value that passed the
            // presence test but is none of the six kinds writes nothing.
            if (hasFrequency)
            {
                bool handled = false;
                
                bool isOnce = false;
                componentIter1.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                while (!isOnce && componentIter1.MoveNext())
                {
                    siteIter1.Create(componentIter1.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                    while (siteIter1.MoveNext())
                    {
                        siteNav1 = SyncToNavigator(siteNav1, siteIter1.Current);
                        if (siteNav1.MoveToAttribute(runtime.GetAtomizedName(26), runtime.GetAtomizedName(6)) && global::System.String.Equals(siteNav1.Value, "Enkratno"))
                        {
                            isOnce = true;
                            break;
                        }
                    }
                }
                if (isOnce)
                {
                    // Each branch calls StartElementContentUnchecked once. Because handled lets
                    // only one branch run, the cell's content is started at most once, which the
                    // unchecked writer needs.
                    t_out.StartElementContentUnchecked();
                    t_out.WriteStringUnchecked("\n                    enkratno\n                  ");
                    handled = true;
                }
                
                if (!handled)
                {
                    bool isAsNeeded = false;
                    componentIter2.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                    while (!isAsNeeded && componentIter2.MoveNext())
                    {
                        siteIter2.Create(componentIter2.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                        while (siteIter2.MoveNext())
                        {
                            siteNav2 = SyncToNavigator(siteNav2, siteIter2.Current);
                            if (siteNav2.MoveToAttribute(runtime.GetAtomizedName(26), runtime.GetAtomizedName(6)) && global::System.String.Equals(siteNav2.Value, "PoPotrebi"))
                            {
                                isAsNeeded = true;
                                break;
                            }
                        }
                    }
                    if (isAsNeeded)
                    {
                        t_out.StartElementContentUnchecked();
                        t_out.WriteStringUnchecked("\n                    po potrebi\n                  ");
                        handled = true;
                    }
                }
                
                if (!handled)
                {
                    bool isPerDay = false;
                    componentIter3.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                    while (!isPerDay && componentIter3.MoveNext())
                    {
                        siteIter3.Create(componentIter3.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                        while (siteIter3.MoveNext())
                        {
                            siteNav3 = SyncToNavigator(siteNav3, siteIter3.Current);
                            if (siteNav3.MoveToAttribute(runtime.GetAtomizedName(26), runtime.GetAtomizedName(6)) && global::System.String.Equals(siteNav3.Value, "NaDan"))
                            {
                                isPerDay = true;
                                break;
                            }
                        }
                    }
                    if (isPerDay)
                    {
                        t_out.StartElementContentUnchecked();
                        string dayValue = null;
                        // The count comes from the first element matched by names 25 and 1 that
                        // has attribute 24 at all, across all components, not necessarily from the
                        // element whose kind was "NaDan". With a count of "3" the cell reads "3",
                        // a no-break space and "x na dan"; with no such attribute only the suffix
                        // is written.
                        dayComponentIter.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                        while (dayValue == null && dayComponentIter.MoveNext())
                        {
                            daySiteIter.Create(dayComponentIter.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                            while (daySiteIter.MoveNext())
                            {
                                dayValueNav = SyncToNavigator(dayValueNav, daySiteIter.Current);
                                if (dayValueNav.MoveToAttribute(runtime.GetAtomizedName(24), runtime.GetAtomizedName(6)))
                                {
                                    dayValue = dayValueNav.Value;
                                    break;
                                }
                            }
                        }
                        t_out.WriteStringUnchecked(dayValue ?? "");
                        t_out.WriteStringUnchecked("\u00A0x na dan\n                  ");
                        handled = true;
                    }
                }
                
                if (!handled)
                {
                    // Weekly kind, tried only when none of the earlier kinds was found; same count
                    // lookup as the daily one, followed by the "x na teden" suffix.
                    bool isPerWeek = false;
                    componentIter4.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                    while (!isPerWeek && componentIter4.MoveNext())
                    {
                        siteIter4.Create(componentIter4.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                        while (siteIter4.MoveNext())
                        {
                            siteNav4 = SyncToNavigator(siteNav4, siteIter4.Current);
                            if (siteNav4.MoveToAttribute(runtime.GetAtomizedName(26), runtime.GetAtomizedName(6)) && global::System.String.Equals(siteNav4.Value, "NaTeden"))
                            {
                                isPerWeek = true;
                                break;
                            }
                        }
                    }
                    if (isPerWeek)
                    {
                        t_out.StartElementContentUnchecked();
                        string weekValue = null;
                        // As in the daily branch, this picks up attribute 24 from the first
                        // element that has it, whatever that element's kind is.
                        weekComponentIter.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                        while (weekValue == null && weekComponentIter.MoveNext())
                        {
                            weekSiteIter.Create(weekComponentIter.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                            while (weekSiteIter.MoveNext())
                            {
                                weekValueNav = SyncToNavigator(weekValueNav, weekSiteIter.Current);
                                if (weekValueNav.MoveToAttribute(runtime.GetAtomizedName(24), runtime.GetAtomizedName(6)))
                                {
                                    weekValue = weekValueNav.Value;
                                    break;
                                }
                            }
                        }
                        t_out.WriteStringUnchecked(weekValue ?? "");
                        t_out.WriteStringUnchecked("\u00A0x na teden\n                  ");
                        handled = true;
                    }
                }
                
                if (!handled)
                {
                    // Monthly kind: same count lookup, followed by the "x na mesec" suffix.
                    bool isPerMonth = false;
                    componentIter5.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                    while (!isPerMonth && componentIter5.MoveNext())
                    {
                        siteIter5.Create(componentIter5.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                        while (siteIter5.MoveNext())
                        {
                            siteNav5 = SyncToNavigator(siteNav5, siteIter5.Current);
                            if (siteNav5.MoveToAttribute(runtime.GetAtomizedName(26), runtime.GetAtomizedName(6)) && global::System.String.Equals(siteNav5.Value, "NaMesec"))
                            {
                                isPerMonth = true;
                                break;
                            }
                        }
                    }
                    if (isPerMonth)
                    {
                        t_out.StartElementContentUnchecked();
                        string monthValue = null;
                        monthComponentIter.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                        while (monthValue == null && monthComponentIter.MoveNext())
                        {
                            monthSiteIter.Create(monthComponentIter.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                            while (monthSiteIter.MoveNext())
                            {
                                monthValueNav = SyncToNavigator(monthValueNav, monthSiteIter.Current);
                                if (monthValueNav.MoveToAttribute(runtime.GetAtomizedName(24), runtime.GetAtomizedName(6)))
                                {
                                    monthValue = monthValueNav.Value;
                                    break;
                                }
                            }
                        }
                        t_out.WriteStringUnchecked(monthValue ?? "");
                        t_out.WriteStringUnchecked("\u00A0x na mesec\n                  ");
                        handled = true;
                    }
                }
                
                if (!handled)
                {
                    // Hourly kind, the last in the chain, so it is tried only when all five kinds
                    // before it were absent.
                    bool isPerHours = false;
                    componentIter6.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                    while (!isPerHours && componentIter6.MoveNext())
                    {
                        siteIter6.Create(componentIter6.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                        while (siteIter6.MoveNext())
                        {
                            siteNav6 = SyncToNavigator(siteNav6, siteIter6.Current);
                            if (siteNav6.MoveToAttribute(runtime.GetAtomizedName(26), runtime.GetAtomizedName(6)) && global::System.String.Equals(siteNav6.Value, "NaUre"))
                            {
                                isPerHours = true;
                                break;
                            }
                        }
                    }
                    if (isPerHours)
                    {
                        t_out.StartElementContentUnchecked();
                        // The hourly text puts the count between "na " and the unit, e.g. a count
                        // of "8" gives "na 8", a no-break space and "ur".
                        t_out.WriteStringUnchecked("\n                    na ");
                        string hourValue = null;
                        // Same count lookup as the other kinds; with no attribute 24 anywhere the
                        // cell reads "na " followed directly by the unit.
                        hourComponentIter.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                        while (hourValue == null && hourComponentIter.MoveNext())
                        {
                            hourSiteIter.Create(hourComponentIter.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                            while (hourSiteIter.MoveNext())
                            {
                                hourValueNav = SyncToNavigator(hourValueNav, hourSiteIter.Current);
                                if (hourValueNav.MoveToAttribute(runtime.GetAtomizedName(24), runtime.GetAtomizedName(6)))
                                {
                                    hourValue = hourValueNav.Value;
                                    break;
                                }
                            }
                        }
                        t_out.WriteStringUnchecked(hourValue ?? "");
                        t_out.WriteStringUnchecked("\u00A0ur\n                  ");
                    }
                }
            }
            // The frequency cell is still open, so anything WriteIntakeTiming writes lands inside it, after the
            // frequency text.
            WriteIntakeTiming(runtime, context);
            // Closes the frequency cell. The dose label cell and whatever WriteCombinedValueCell writes follow on the
            // same row.
            t_out.WriteEndElement();
            // Dose label cell, written right after the frequency cell is closed, so it is the
            // third cell of this row; it has no attributes and uses the unchecked calls.
            t_out.WriteStartElementUnchecked("td");
            t_out.StartElementContentUnchecked();
            t_out.WriteStringUnchecked("\n              Odmerek:\n            ");
            t_out.WriteEndElementUnchecked("td");
            WriteCombinedValueCell(runtime, context);
            // Closes the first row of the nested table. WriteRouteAndInstructionRow is called only after this, so its row
            // becomes the next row and is not nested inside this one.
            t_out.WriteEndElement();
            WriteRouteAndInstructionRow(runtime, context);
            // Closes the nested table, then the six-column cell. WriteDosingRow closes the enclosing row
            // after this method returns.
            t_out.WriteEndElement();
            t_out.WriteEndElement();
        }
        
        /// <summary>
        /// Writes the route and instruction row of the nested table. The row is closed before WriteRowsAfterRoute
        /// is called, so whatever WriteRowsAfterRoute writes follows the row inside the same table.
        /// </summary>
        private static void WriteRouteAndInstructionRow(
                    global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime,
                    global::System.Xml.XPath.XPathNavigator context)
        {
            // Two separate lookups follow: the route name from one iterator pair, and the patient
            // instruction from a deeper walk that uses the media, id, value, parent and method
            // sets.
            global::System.Xml.Xsl.Runtime.ElementContentIterator routeComponentIter = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator routeIter = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator codeSystemNav = default(global::System.Xml.XPath.XPathNavigator);
            global::System.Xml.XPath.XPathNavigator displayNameNav = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.ElementContentIterator mediaComponentIter = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator mediaIter = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator classCodeNav = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.ElementContentIterator idIter = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator valueIter = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            global::System.Xml.XPath.XPathNavigator parentNav = default(global::System.Xml.XPath.XPathNavigator);
            global::System.Xml.Xsl.Runtime.ElementContentIterator methodIter = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
            
            global::System.Xml.XPath.XPathNavigator methodNav = default(global::System.Xml.XPath.XPathNavigator);
            
            global::System.Xml.Xsl.Runtime.XmlQueryOutput t_out = runtime.Output;
            // Opens the second row of the nested table. Unlike the first row of that table, it
            // declares both prefixes.
            t_out.WriteStartElementLocalName("tr");
            t_out.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            t_out.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            // The row itself has no attributes, so its content starts at once and all four cells
            // are written with the unchecked calls.
            t_out.StartElementContentUnchecked();
            t_out.WriteStartElementUnchecked("td");
            t_out.StartElementContentUnchecked();
            t_out.WriteStringUnchecked("Naziv poti uporabe:");
            t_out.WriteEndElementUnchecked("td");
            t_out.WriteStartElementUnchecked("td");
            t_out.WriteStartAttributeUnchecked("style");
            t_out.WriteStringUnchecked("padding-right:60px");
            t_out.WriteEndAttributeUnchecked();
            t_out.StartElementContentUnchecked();
            string routeName = null;
            // Route lookup: the first child matched by names 27 and 1 whose attribute 28 equals
            // "RouteOfAdministration" and that also has attribute 29; that attribute's value is
            // the route name. A matching element without attribute 29 is passed over and the
            // search goes on.
            routeComponentIter.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (routeName == null && routeComponentIter.MoveNext())
            {
                routeIter.Create(routeComponentIter.Current, runtime.GetAtomizedName(27), runtime.GetAtomizedName(1));
                while (routeIter.MoveNext())
                {
                    codeSystemNav = SyncToNavigator(codeSystemNav, routeIter.Current);
                    if (codeSystemNav.MoveToAttribute(runtime.GetAtomizedName(28), runtime.GetAtomizedName(6)) && global::System.String.Equals(codeSystemNav.Value, "RouteOfAdministration"))
                    {
                        displayNameNav = SyncToNavigator(displayNameNav, routeIter.Current);
                        if (displayNameNav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(6)))
                        {
                            routeName = displayNameNav.Value;
                            break;
                        }
                    }
                }
            }
            // With no match an empty string is written, so the route cell is still present and the
            // row keeps its four cells.
            t_out.WriteStringUnchecked(routeName ?? "");
            t_out.WriteEndElementUnchecked("td");
            t_out.WriteStartElementUnchecked("td");
            t_out.StartElementContentUnchecked();
            t_out.WriteStringUnchecked("Navodilo pacientu:");
            t_out.WriteEndElementUnchecked("td");
            t_out.WriteStartElementUnchecked("td");
            t_out.StartElementContentUnchecked();
            string instruction = null;
            // Instruction lookup walks four levels: component children, their children matched by
            // names 19 and 1 with attribute 20 equal to "SUBJ", then children matched by 30, then
            // children matched by 31. Every loop also tests instruction == null, so the walk stops
            // at the first hit at any depth.
            mediaComponentIter.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (instruction == null && mediaComponentIter.MoveNext())
            {
                mediaIter.Create(mediaComponentIter.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                while (instruction == null && mediaIter.MoveNext())
                {
                    classCodeNav = SyncToNavigator(classCodeNav, mediaIter.Current);
                    // Elements whose attribute 20 is missing or is not "SUBJ" are skipped without
                    // looking at their children.
                    if (!(classCodeNav.MoveToAttribute(runtime.GetAtomizedName(20), runtime.GetAtomizedName(6)) && global::System.String.Equals(classCodeNav.Value, "SUBJ")))
                        continue;
                    idIter.Create(mediaIter.Current, runtime.GetAtomizedName(30), runtime.GetAtomizedName(1));
                    while (instruction == null && idIter.MoveNext())
                    {
                        valueIter.Create(idIter.Current, runtime.GetAtomizedName(31), runtime.GetAtomizedName(1));
                        while (instruction == null && valueIter.MoveNext())
                        {
                            // Moving from the value element to its parent lands back on the
                            // element idIter is at, so the method scan below looks at that
                            // element's children matched by names 32 and 1, which are the value
                            // element's siblings. The continue covers a node with no parent.
                            parentNav = SyncToNavigator(parentNav, valueIter.Current);
                            if (!parentNav.MoveToParent())
                                continue;
                            methodIter.Create(parentNav, runtime.GetAtomizedName(32), runtime.GetAtomizedName(1));
                            while (methodIter.MoveNext())
                            {
                                methodNav = SyncToNavigator(methodNav, methodIter.Current);
                                // Name index 32 serves both as the child element name and as the
                                // attribute read from it; the value is taken only when that
                                // attribute equals "PINSTRUCT".
                                if (methodNav.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(6)) && global::System.String.Equals(methodNav.Value, "PINSTRUCT"))
                                {
                                    // Takes the string value of the value element, not of the
                                    // method element. For an element this is the text of all its
                                    // descendants joined together, so any markup inside it is
                                    // dropped.
                                    instruction = valueIter.Current.Value;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // An empty string is written when no instruction was found, so the cell is still
            // present.
            t_out.WriteStringUnchecked(instruction ?? "");
            t_out.WriteEndElementUnchecked("td");
            // Closes the route row before the handoff, so whatever follows goes into the same
            // nested table after this row; WriteDosingCell closes that table once this method
            // returns.
            t_out.WriteEndElement();
            WriteRowsAfterRoute(runtime, context);
        }
        
        /// <summary>
        /// Follows the route row in the nested table of the dosing cell (WriteRouteAndInstructionRow has closed that row)
        /// and hands on to WritePayerAndCopaymentRow, which writes the payer row there; it writes nothing of its own.
        /// </summary>
        private static void WriteRowsAfterRoute(
                    global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime,
                    global::System.Xml.XPath.XPathNavigator context)
        {
            global::System.Xml.Xsl.Runtime.XmlQueryOutput t_out = runtime.Output;
            // The same runtime and context are passed on, so the payer row reads the same context
            // node as every row above it and writes into the nested table that is still open.
            WritePayerAndCopaymentRow(runtime, context);
        }
    }
}
