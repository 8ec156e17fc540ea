/*
 * Renders part of an HTML referral view from an XML record: it walks fixed chains of child
 * elements with XSLT runtime iterators and writes elements straight to the shared XmlQueryOutput.
 * vrstaSpecialnosti writes a specialty row and closes it, then calls soapPreos, so the four
 * narrative boxes always follow that row. soapPreos in turn ends by calling
 * WriteNothingAfterNarrativeBoxes. Both methods read from the same XPathNavigator context and use
 * the runtime's atomized name table for every step, and each lookup is a child-by-child descent in
 * which the first match in document order wins. Each start call must be paired with its end call
 * before the next sibling begins, or every later element nests one level off.
 */
namespace TALRITIX.eHealth.IK.Transform {
    using System;
    using System.Xml.Xsl;
    using System.Xml.XPath;
    using System.Xml.Xsl.Runtime;
    
    
    internal static partial class NapotnicaV3 {
        
        /// <summary>
        /// Writes a full-width row that labels the referring doctor's specialty type, then hands
        /// off to WriteNothingInSpecialtyRow inside the same row and to soapPreos after it. The specialty is chosen from
        /// the first of four codes found along one fixed nine-step child path below the context
        /// node.
        /// </summary>
        private static void vrstaSpecialnosti(XmlQueryRuntime runtime, XPathNavigator navigator) {
            // Create and execute iterator tree
            ElementContentIterator iterator1 = new ElementContentIterator();
            // There is one iterator for each step of the nine-step path. Each one is re-created
            // for every node yielded by the step above, so these nine objects serve all four
            // passes below and no new iterators are allocated per node.
            ElementContentIterator iterator2 = new ElementContentIterator();
            ElementContentIterator iterator3 = new ElementContentIterator();
            ElementContentIterator iterator4 = new ElementContentIterator();
            ElementContentIterator iterator5 = new ElementContentIterator();
            ElementContentIterator iterator6 = new ElementContentIterator();
            ElementContentIterator iterator7 = new ElementContentIterator();
            ElementContentIterator iterator8 = new ElementContentIterator();
            ElementContentIterator iterator9 = new ElementContentIterator();
            // Every write below goes to the runtime's single output at its current position, so
            // the row lands wherever the caller's output currently stands.
            XmlQueryOutput output = runtime.Output;
            // This outer div is opened by local name and is only closed by WriteEndElement after
            // WriteNothingInSpecialtyRow returns, which is what keeps that call's output inside
            // the row.
            output.WriteStartElementLocalName("div");
            // The same four prefix declarations appear on the outer div of every box that
            // soapPreos writes, so each top-level div carries them in the produced markup.
            output.WriteNamespaceDeclaration("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclaration("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclaration("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclaration("dt", "urn:schemas-microsoft-com:datatypes");
            // The row has a fixed 830px width and a 10px top margin, matching the outer divs of
            // the boxes that follow.
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("width:830px;margin-top:10px;");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
                // The span holds both the bold label and the specialty value, so the value text
                // follows the label directly inside the same span.
                output.WriteStartElementUnchecked("span");
                output.WriteStartAttributeUnchecked("style");
                output.WriteStringUnchecked("float:left;");
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                    output.WriteStartElementUnchecked("b");
                    output.StartElementContentUnchecked();
                        // The label is written unconditionally, before any lookup runs. A record
                        // with no recognised code still shows the label, followed by nothing.
                        output.WriteStringUnchecked("Vrsta specialnosti napotnega zdravnika: ");
                    output.WriteEndElementUnchecked("b");
                    // specialnost stays null unless a pass matches, and it is only written under
                    // found, so the null value never reaches the writer.
                    string specialnost = null;
                    // found serves two purposes. It guards every one of the nine nested loops, so
                    // a match stops all levels at once, and it tells the later passes to skip
                    // their search.
                    bool found = false;
                    // The first pass looks only for the code "at0.4". Create restarts iterator1
                    // over the context node's children that match name slot 0 in namespace slot 1,
                    // and each deeper step uses its own name slot with the same namespace slot.
                    iterator1.Create(navigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                    // Checking !found before MoveNext means no iterator advances past the node
                    // where the match was seen.
                    while (!found && iterator1.MoveNext())
                    {
                        // iterator2 is rebuilt for each node of iterator1, so a miss under one
                        // branch moves on to the next sibling branch at that level. The whole
                        // search is therefore depth-first in document order.
                        iterator2.Create(iterator1.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                        while (!found && iterator2.MoveNext())
                        {
                            iterator3.Create(iterator2.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                            while (!found && iterator3.MoveNext())
                            {
                                iterator4.Create(iterator3.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                                while (!found && iterator4.MoveNext())
                                {
                                    iterator5.Create(iterator4.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                                    while (!found && iterator5.MoveNext())
                                    {
                                        iterator6.Create(iterator5.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                                        while (!found && iterator6.MoveNext())
                                        {
                                            iterator7.Create(iterator6.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                            while (!found && iterator7.MoveNext())
                                            {
                                                iterator8.Create(iterator7.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                                while (!found && iterator8.MoveNext())
                                                {
                                                    iterator9.Create(iterator8.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                    // The comparison is exact and ordinal against the
                                                    // element's string value, which includes all of its
                                                    // descendant text. A value with surrounding
                                                    // whitespace, different case or extra child text
                                                    // does not match.
                                                    while (!found && iterator9.MoveNext())
                                                        found = string.Equals(iterator9.Current.Value, "at0.4");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // A successful first pass fixes the result to OSEBNI. The three later passes
                    // are all skipped because each one is guarded by !found.
                    if (found)
                        specialnost = "OSEBNI";
                    // The second pass rescans the whole path from the context node for "at0.5".
                    // Because the passes run in a fixed order, priority goes by code and not by
                    // position. For example, if the first leaf in the document reads "at0.6" and a
                    // later leaf reads "at0.4", the result is OSEBNI.
                    if (!found)
                    {
                        // Calling Create again resets iterator1 to the context node's children.
                        // This is needed because the first pass left it exhausted or stopped part
                        // way through.
                        iterator1.Create(navigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                        while (!found && iterator1.MoveNext())
                        {
                            iterator2.Create(iterator1.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                            while (!found && iterator2.MoveNext())
                            {
                                iterator3.Create(iterator2.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                                while (!found && iterator3.MoveNext())
                                {
                                    iterator4.Create(iterator3.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                                    while (!found && iterator4.MoveNext())
                                    {
                                        iterator5.Create(iterator4.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                                        while (!found && iterator5.MoveNext())
                                        {
                                            iterator6.Create(iterator5.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                                            while (!found && iterator6.MoveNext())
                                            {
                                                iterator7.Create(iterator6.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                                while (!found && iterator7.MoveNext())
                                                {
                                                    iterator8.Create(iterator7.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                                    while (!found && iterator8.MoveNext())
                                                    {
                                                        iterator9.Create(iterator8.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                        while (!found && iterator9.MoveNext())
                                                            found = string.Equals(iterator9.Current.Value, "at0.5");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // NADOMESTNI is set only when no "at0.4" leaf exists anywhere on the path
                        // and an "at0.5" leaf does.
                        if (found)
                            specialnost = "NADOMESTNI";
                    }
                    // The third pass runs only when neither of the first two codes was found, and
                    // it searches for "at0.6".
                    if (!found)
                    {
                        iterator1.Create(navigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                        while (!found && iterator1.MoveNext())
                        {
                            iterator2.Create(iterator1.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                            while (!found && iterator2.MoveNext())
                            {
                                iterator3.Create(iterator2.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                                while (!found && iterator3.MoveNext())
                                {
                                    iterator4.Create(iterator3.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                                    while (!found && iterator4.MoveNext())
                                    {
                                        iterator5.Create(iterator4.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                                        while (!found && iterator5.MoveNext())
                                        {
                                            iterator6.Create(iterator5.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                                            while (!found && iterator6.MoveNext())
                                            {
                                                iterator7.Create(iterator6.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                                while (!found && iterator7.MoveNext())
                                                {
                                                    iterator8.Create(iterator7.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                                    while (!found && iterator8.MoveNext())
                                                    {
                                                        iterator9.Create(iterator8.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                        while (!found && iterator9.MoveNext())
                                                            found = string.Equals(iterator9.Current.Value, "at0.6");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // NAPOTNI is chosen only after the two higher-priority codes are both
                        // absent.
                        if (found)
                            specialnost = "NAPOTNI";
                    }
                    // The last pass searches for "at0.7". If it misses too, found stays false for
                    // the write below.
                    if (!found)
                    {
                        iterator1.Create(navigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                        while (!found && iterator1.MoveNext())
                        {
                            iterator2.Create(iterator1.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                            while (!found && iterator2.MoveNext())
                            {
                                iterator3.Create(iterator2.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                                while (!found && iterator3.MoveNext())
                                {
                                    iterator4.Create(iterator3.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                                    while (!found && iterator4.MoveNext())
                                    {
                                        iterator5.Create(iterator4.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                                        while (!found && iterator5.MoveNext())
                                        {
                                            iterator6.Create(iterator5.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                                            while (!found && iterator6.MoveNext())
                                            {
                                                iterator7.Create(iterator6.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                                while (!found && iterator7.MoveNext())
                                                {
                                                    iterator8.Create(iterator7.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                                    while (!found && iterator8.MoveNext())
                                                    {
                                                        iterator9.Create(iterator8.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                        while (!found && iterator9.MoveNext())
                                                            found = string.Equals(iterator9.Current.Value, "at0.7");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // NMP is the lowest-priority outcome, reached only when the other three
                        // codes are all absent.
                        if (found)
                            specialnost = "NMP";
                    }
                    // The value is written only when one of the four passes matched. Any other
                    // code, such as "at0.8", or a missing path leaves the label with no value
                    // after it.
                    if (found)
                        output.WriteStringUnchecked(specialnost);
                // Closing the span here ends the label-and-value unit before
                // WriteNothingInSpecialtyRow writes anything.
                output.WriteEndElementUnchecked("span");
            // WriteNothingInSpecialtyRow runs after the span is closed but before the outer div ends. Whatever it writes
            // lands inside this same row, to the right of the floated label.
            WriteNothingInSpecialtyRow(runtime, navigator);
            // WriteEndElement closes the outer row div that was opened by local name.
            output.WriteEndElement();
            // soapPreos is called only after the row is closed, so its boxes become siblings after
            // the row rather than children of it. Any caller of vrstaSpecialnosti gets the row and
            // the boxes together.
            soapPreos(runtime, navigator);
        }
        
        /// <summary>
        /// Writes four boxed sections in a fixed display order: 1, 2, the combined 5/3/4 box, and
        /// 6. Each box shows the text of the first node found on its own path, and WriteNothingAfterNarrativeBoxes is called
        /// after the last box. Each box is written even when its path has no match, in which case
        /// its content div is left empty.
        /// </summary>
        private static void soapPreos(XmlQueryRuntime runtime, XPathNavigator navigator) {
            // Create and execute iterator tree
            ElementContentIterator iterator1 = new ElementContentIterator();
            // Box 1 uses all seven iterators and the other three boxes use six. Each box restarts
            // iterator1 through Create, so the same objects are reused from box to box.
            ElementContentIterator iterator2 = new ElementContentIterator();
            ElementContentIterator iterator3 = new ElementContentIterator();
            ElementContentIterator iterator4 = new ElementContentIterator();
            ElementContentIterator iterator5 = new ElementContentIterator();
            ElementContentIterator iterator6 = new ElementContentIterator();
            ElementContentIterator iterator7 = new ElementContentIterator();
            // found is declared once and reset to false before each box. A match in one box
            // therefore cannot stop the search in the next.
            bool found;
            // div is the same shared runtime output used by the caller, so the boxes continue
            // directly after whatever was written before this call.
            XmlQueryOutput div = runtime.Output;
            // Each box has the same four-level structure: an outer div with the prefix
            // declarations and a top margin, an inner box-white div, a box-title div, and a
            // box-content div that holds the found text.
            div.WriteStartElementLocalName("div");
            div.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            div.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            div.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            div.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            div.WriteStartAttributeUnchecked("style");
            div.WriteStringUnchecked("width:830px;margin-top:10px;");
            div.WriteEndAttributeUnchecked();
            div.StartElementContentUnchecked();
                div.WriteStartElementUnchecked("div");
                div.WriteStartAttributeUnchecked("style");
                div.WriteStringUnchecked("width:830px;");
                div.WriteEndAttributeUnchecked();
                div.WriteStartAttributeUnchecked("class");
                div.WriteStringUnchecked("box-white");
                div.WriteEndAttributeUnchecked();
                div.StartElementContentUnchecked();
                    div.WriteStartElementUnchecked("div");
                    div.WriteStartAttributeUnchecked("class");
                    div.WriteStringUnchecked("box-title");
                    div.WriteEndAttributeUnchecked();
                    div.StartElementContentUnchecked();
                        // The box title is a fixed literal and is written whether or not the path
                        // below finds anything.
                        div.WriteStringUnchecked("1. Kratka opredelitev problema in specifično vprašanje");
                    div.WriteEndElementUnchecked("div");
                    div.WriteStartElementUnchecked("div");
                    div.WriteStartAttributeUnchecked("class");
                    div.WriteStringUnchecked("box-content");
                    div.WriteEndAttributeUnchecked();
                    div.StartElementContentUnchecked();
                        // result refers to the same output as div. Text written through it lands
                        // inside the content div that was just opened.
                        XmlQueryOutput result = div;
                        // resVar starts as an empty string. When nothing is found, an empty string
                        // is written and the content div has no text.
                        string resVar = "";
                        found = false;
                        // All four box paths begin with name slots 0, 18, 19 and 20 and then split
                        // by a box-specific slot. For box 1 that slot is 26, followed by two more
                        // steps.
                        iterator1.Create(navigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                        while (!found && iterator1.MoveNext())
                        {
                            iterator2.Create(iterator1.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                            while (!found && iterator2.MoveNext())
                            {
                                iterator3.Create(iterator2.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                                while (!found && iterator3.MoveNext())
                                {
                                    iterator4.Create(iterator3.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                                    while (!found && iterator4.MoveNext())
                                    {
                                        iterator5.Create(iterator4.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                        while (!found && iterator5.MoveNext())
                                        {
                                            iterator6.Create(iterator5.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                            while (!found && iterator6.MoveNext())
                                            {
                                                // This final step reuses name slot 5, the same as
                                                // its parent step, but with namespace slot 6 instead
                                                // of 1. It therefore matches a child that is
                                                // distinguished only by its namespace.
                                                iterator7.Create(iterator6.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                                // An if is used rather than a loop, so only the
                                                // first matching child of each iterator6 node is
                                                // read. If that node has no such child, the search
                                                // moves on to the next iterator6 node.
                                                if (iterator7.MoveNext())
                                                {
                                                    // Value is the concatenated text of the matched
                                                    // element and its descendants, and setting found
                                                    // stops every enclosing loop.
                                                    resVar = iterator7.Current.Value;
                                                    found = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The text is written once, after the search finishes, so at most one
                        // node's text ever reaches box 1.
                        result.WriteStringUnchecked(resVar);
                    // These three closes end the content div, the box-white div and the outer div,
                    // in that order. The title div was already closed above.
                    div.WriteEndElementUnchecked("div");
                div.WriteEndElementUnchecked("div");
            div.WriteEndElement();
            // Box 2 repeats the same scaffolding with its own title and path.
            div.WriteStartElementLocalName("div");
            div.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            div.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            div.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            div.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            div.WriteStartAttributeUnchecked("style");
            div.WriteStringUnchecked("width:830px;margin-top:10px;");
            div.WriteEndAttributeUnchecked();
            div.StartElementContentUnchecked();
                div.WriteStartElementUnchecked("div");
                div.WriteStartAttributeUnchecked("style");
                div.WriteStringUnchecked("width:830px;");
                div.WriteEndAttributeUnchecked();
                div.WriteStartAttributeUnchecked("class");
                div.WriteStringUnchecked("box-white");
                div.WriteEndAttributeUnchecked();
                div.StartElementContentUnchecked();
                    div.WriteStartElementUnchecked("div");
                    div.WriteStartAttributeUnchecked("class");
                    div.WriteStringUnchecked("box-title");
                    div.WriteEndAttributeUnchecked();
                    div.StartElementContentUnchecked();
                        div.WriteStringUnchecked("2. Aktivni zdravstveni problemi");
                    div.WriteEndElementUnchecked("div");
                    div.WriteStartElementUnchecked("div");
                    div.WriteStartAttributeUnchecked("class");
                    div.WriteStringUnchecked("box-content");
                    div.WriteEndAttributeUnchecked();
                    div.StartElementContentUnchecked();
                        XmlQueryOutput result2 = div;
                        string resVar2 = "";
                        found = false;
                        // Box 2's path is 0, 18, 19, 20, 27 and then a child with name slot 5 in
                        // namespace slot 1. This is one step shorter than box 1 and keeps the same
                        // namespace throughout.
                        iterator1.Create(navigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                        while (!found && iterator1.MoveNext())
                        {
                            iterator2.Create(iterator1.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                            while (!found && iterator2.MoveNext())
                            {
                                iterator3.Create(iterator2.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                                while (!found && iterator3.MoveNext())
                                {
                                    iterator4.Create(iterator3.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                                    while (!found && iterator4.MoveNext())
                                    {
                                        iterator5.Create(iterator4.Current, runtime.GetAtomizedName(27), runtime.GetAtomizedName(1));
                                        while (!found && iterator5.MoveNext())
                                        {
                                            iterator6.Create(iterator5.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                            // Only the first slot-5 child of each iterator5 node
                                            // is read. A node that lacks that child lets the
                                            // search continue with the next iterator5 node.
                                            if (iterator6.MoveNext())
                                            {
                                                resVar2 = iterator6.Current.Value;
                                                found = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // When the path has no match, resVar2 is still an empty string and box 2's
                        // content stays empty.
                        result2.WriteStringUnchecked(resVar2);
                    div.WriteEndElementUnchecked("div");
                div.WriteEndElementUnchecked("div");
            div.WriteEndElement();
            div.WriteStartElementLocalName("div");
            div.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            div.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            div.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            div.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            div.WriteStartAttributeUnchecked("style");
            // This style string contains a space after the semicolon. Browsers treat it the same
            // as the unspaced margin styles used on the other boxes.
            div.WriteStringUnchecked("width:830px; margin-top:10px;");
            div.WriteEndAttributeUnchecked();
            div.StartElementContentUnchecked();
                div.WriteStartElementUnchecked("div");
                div.WriteStartAttributeUnchecked("style");
                div.WriteStringUnchecked("width:830px;");
                div.WriteEndAttributeUnchecked();
                div.WriteStartAttributeUnchecked("class");
                div.WriteStringUnchecked("box-white");
                div.WriteEndAttributeUnchecked();
                div.StartElementContentUnchecked();
                    div.WriteStartElementUnchecked("div");
                    div.WriteStartAttributeUnchecked("class");
                    div.WriteStringUnchecked("box-title");
                    div.WriteEndAttributeUnchecked();
                    div.StartElementContentUnchecked();
                        // Sections 5, 3 and 4 share one title and a single content div, so only
                        // one node's text is shown for all three.
                        div.WriteStringUnchecked("5. Opravljene diagnostične preiskave pred napotitvijo, 3. Ključne najdbe pri kliničnem pregledu, 4. Ključni nenormalni laboratorijski izvidi");
                    div.WriteEndElementUnchecked("div");
                    div.WriteStartElementUnchecked("div");
                    div.WriteStartAttributeUnchecked("class");
                    div.WriteStringUnchecked("box-content");
                    div.WriteEndAttributeUnchecked();
                    div.StartElementContentUnchecked();
                        XmlQueryOutput result3 = div;
                        string resVar3 = "";
                        found = false;
                        // Box 3 follows the shared prefix and then takes branch slot 28 before
                        // reading the first slot-5 child.
                        iterator1.Create(navigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                        while (!found && iterator1.MoveNext())
                        {
                            iterator2.Create(iterator1.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                            while (!found && iterator2.MoveNext())
                            {
                                iterator3.Create(iterator2.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                                while (!found && iterator3.MoveNext())
                                {
                                    iterator4.Create(iterator3.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                                    while (!found && iterator4.MoveNext())
                                    {
                                        iterator5.Create(iterator4.Current, runtime.GetAtomizedName(28), runtime.GetAtomizedName(1));
                                        while (!found && iterator5.MoveNext())
                                        {
                                            iterator6.Create(iterator5.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                            if (iterator6.MoveNext())
                                            {
                                                resVar3 = iterator6.Current.Value;
                                                found = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The text from the first match is written once. A miss leaves an empty
                        // content div, just like the other boxes.
                        result3.WriteStringUnchecked(resVar3);
                    div.WriteEndElementUnchecked("div");
                div.WriteEndElementUnchecked("div");
            div.WriteEndElement();
            div.WriteStartElementLocalName("div");
            div.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            div.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            div.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            div.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            div.WriteStartAttributeUnchecked("style");
            div.WriteStringUnchecked("width:830px;margin-top:10px;");
            div.WriteEndAttributeUnchecked();
            div.StartElementContentUnchecked();
                div.WriteStartElementUnchecked("div");
                div.WriteStartAttributeUnchecked("style");
                div.WriteStringUnchecked("width:830px;");
                div.WriteEndAttributeUnchecked();
                div.WriteStartAttributeUnchecked("class");
                div.WriteStringUnchecked("box-white");
                div.WriteEndAttributeUnchecked();
                div.StartElementContentUnchecked();
                    div.WriteStartElementUnchecked("div");
                    div.WriteStartAttributeUnchecked("class");
                    div.WriteStringUnchecked("box-title");
                    div.WriteEndAttributeUnchecked();
                    div.StartElementContentUnchecked();
                        div.WriteStringUnchecked("6. Potek dosedanjega zdravljenja");
                    div.WriteEndElementUnchecked("div");
                    div.WriteStartElementUnchecked("div");
                    div.WriteStartAttributeUnchecked("class");
                    div.WriteStringUnchecked("box-content");
                    div.WriteEndAttributeUnchecked();
                    div.StartElementContentUnchecked();
                        XmlQueryOutput result4 = div;
                        string resVar4 = "";
                        found = false;
                        // Box 6 follows the shared prefix and then takes branch slot 29, using the
                        // same single-step read as boxes 2 and 3.
                        iterator1.Create(navigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                        while (!found && iterator1.MoveNext())
                        {
                            iterator2.Create(iterator1.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                            while (!found && iterator2.MoveNext())
                            {
                                iterator3.Create(iterator2.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                                while (!found && iterator3.MoveNext())
                                {
                                    iterator4.Create(iterator3.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                                    while (!found && iterator4.MoveNext())
                                    {
                                        iterator5.Create(iterator4.Current, runtime.GetAtomizedName(29), runtime.GetAtomizedName(1));
                                        while (!found && iterator5.MoveNext())
                                        {
                                            iterator6.Create(iterator5.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                            if (iterator6.MoveNext())
                                            {
                                                // The first match sets found, and the remaining
                                                // iterator5 nodes and every higher level stop before
                                                // advancing.
                                                resVar4 = iterator6.Current.Value;
                                                found = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // resVar4 is written whether or not a match was found, so box 6 is always
                        // present in the output.
                        result4.WriteStringUnchecked(resVar4);
                    div.WriteEndElementUnchecked("div");
                div.WriteEndElementUnchecked("div");
            div.WriteEndElement();
            // Called after the last box is closed, so WriteNothingAfterNarrativeBoxes's output follows the four boxes as a
            // sibling rather than sitting inside box 6.
            WriteNothingAfterNarrativeBoxes(runtime, navigator);
        }
    }
}
