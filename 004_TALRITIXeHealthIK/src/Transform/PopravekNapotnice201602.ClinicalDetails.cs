/*
 * Writes one stretch of an HTML referral form to the XSLT query output: the diagnosis-code and
 * service-type boxes, the referring-doctor kind, the issue date and three text boxes. The four
 * methods form a chain, and each writes its share to the shared runtime.Output before calling the
 * next, so the order on the page is the order of the calls. The chain ends in a method with an
 * empty body. Every value is found by nested walks over child elements, whose names come from the
 * runtime's atomized name table by index, and each walk stops at its first match. contextNode is
 * passed down unchanged, and only the issue-date lookup starts from the document root instead.
 */
namespace TALRITIX.eHealth.IK.Transform
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml;
    using System.Xml.Xsl;
    using System.Xml.Xsl.Runtime;
    using System.Xml.XPath;
    
    
    internal static partial class PopravekNapotnice201602
    {
        /// <summary>
        /// Renders the diagnosis-code box (section 12) and the health-service-type box (section
        /// 13). It then writes the bold label for the referring doctor's kind and hands off to WriteSpecialtyAndDateHeading,
        /// which writes that label's value. Each top-level element is started with the checked call
        /// and repeats the oe, r, ms and dt namespace declarations. The children inside it use the
        /// unchecked calls.
        /// </summary>
        private static void WriteDiagnosisAndServiceTypeBoxes(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode)
        {
            // c is the one output writer for the whole chain, and the next method keeps writing to
            // it. Every element opened in this method is therefore closed before the hand-off at
            // its end.
            XmlQueryOutput c = runtime.Output;
            // The outer diagnosis box is opened with the checked call, and the checked
            // WriteEndElement after its content closes it. The unchecked ends in between close
            // only the inner divs, each named by its local name.
            c.WriteStartElementLocalName("div");
            c.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            c.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            c.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            c.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            // The unchecked calls depend on the caller keeping XML order: all attributes come
            // first, then StartElementContentUnchecked, then content, then the matching end.
            // Moving an attribute write after the content start would break that order.
            c.WriteStartAttributeUnchecked("style");
            c.WriteStringUnchecked("width:840px; margin-top:10px;");
            c.WriteEndAttributeUnchecked();
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box left");
            c.WriteEndAttributeUnchecked();
            // Ends the attribute list of the outer box. From here on, only child elements and text
            // are written into it.
            c.StartElementContentUnchecked();
            // Title strip of the box. Every section box in this method chain uses the same
            // box-title then box-content pair.
            c.WriteStartElementUnchecked("div");
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box-title");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("12 - MKB");
            c.WriteEndElementUnchecked("div");
            c.WriteStartElementUnchecked("div");
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box-content");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            // The bold label is written before the lookup and does not depend on it. When the path
            // below is missing, the box shows the label followed by nothing.
            c.WriteStartElementUnchecked("b");
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("MKB: ");
            c.WriteEndElementUnchecked("b");
            {
                // The lookup result starts empty. If any step of the path is missing in the input,
                // it stays empty and an empty text is written.
                string vStr2 = "";
                bool vFound2 = false;
                // Path from contextNode: names 0, 20, 21, 22, 23 and 5 in namespace 1, then names
                // 15 and 16 in namespace 6. Each level iterates the child elements of the current
                // node one level up, so the whole lookup is a depth-first walk in document order.
                ElementContentIterator vIter2 = new ElementContentIterator();
                vIter2.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                // Every loop checks vFound2 before advancing, so once the innermost step sets it,
                // all the enclosing loops stop where they are. For example, if the first name-23
                // element has no name-5 child but the second one has, the walk backs out, moves on
                // to the second and takes its value.
                while (!vFound2 && vIter2.MoveNext())
                {
                    ElementContentIterator vIter3 = new ElementContentIterator();
                    // A fresh iterator is built under each match of the level above, so every
                    // branch under contextNode is tried until a value is found.
                    vIter3.Create(vIter2.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                    while (!vFound2 && vIter3.MoveNext())
                    {
                        ElementContentIterator vIter4 = new ElementContentIterator();
                        vIter4.Create(vIter3.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(1));
                        while (!vFound2 && vIter4.MoveNext())
                        {
                            ElementContentIterator vIter5 = new ElementContentIterator();
                            vIter5.Create(vIter4.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                            while (!vFound2 && vIter5.MoveNext())
                            {
                                ElementContentIterator vIter6 = new ElementContentIterator();
                                vIter6.Create(vIter5.Current, runtime.GetAtomizedName(23), runtime.GetAtomizedName(1));
                                while (!vFound2 && vIter6.MoveNext())
                                {
                                    ElementContentIterator vIter7 = new ElementContentIterator();
                                    vIter7.Create(vIter6.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    while (!vFound2 && vIter7.MoveNext())
                                    {
                                        ElementContentIterator vIter8 = new ElementContentIterator();
                                        // The last two steps switch from namespace index 1 to
                                        // index 6. An element with the right local name but in the
                                        // other namespace is skipped here.
                                        vIter8.Create(vIter7.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(6));
                                        while (!vFound2 && vIter8.MoveNext())
                                        {
                                            ElementContentIterator vIter9 = new ElementContentIterator();
                                            vIter9.Create(vIter8.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(6));
                                            // The innermost step uses if, not while, so only the
                                            // first name-16 child of each name-15 element is read.
                                            // Reading it sets vFound2, so no further child is
                                            // needed.
                                            if (vIter9.MoveNext())
                                            {
                                                // XPathNavigator.Value of an element is the text of
                                                // all its descendants joined together. Any markup
                                                // inside the element is flattened into plain text.
                                                vStr2 = vIter9.Current.Value;
                                                vFound2 = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                XmlQueryOutput vOut1 = c;
                // The text goes into the still-open box-content div. An empty vStr2 leaves that
                // div with no visible content.
                vOut1.WriteStringUnchecked(vStr2);
            }
            // The unchecked end closes box-content by name, and the checked end that follows
            // closes the outer box. Swapping the two would break the nesting.
            c.WriteEndElementUnchecked("div");
            c.WriteEndElement();
            // The service-type box has the same structure as the diagnosis box. Its style is only
            // 2px narrower and adds a bottom margin.
            c.WriteStartElementLocalName("div");
            c.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            c.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            c.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            c.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            c.WriteStartAttributeUnchecked("style");
            c.WriteStringUnchecked("width:838px; margin-top:10px;margin-bottom: 10px;");
            c.WriteEndAttributeUnchecked();
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box left");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStartElementUnchecked("div");
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box-title");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("13 - VRSTA ZDRAVSTVENE STORITVE");
            c.WriteEndElementUnchecked("div");
            c.WriteStartElementUnchecked("div");
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box-content");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStartElementUnchecked("b");
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("VZS: ");
            c.WriteEndElementUnchecked("b");
            {
                // Same first-match pattern as the diagnosis lookup, on another path: names 0, 8,
                // 18, 24 and 5 in namespace 1, then 15 and 16 in namespace 6.
                string vStr4 = "";
                bool vFound4 = false;
                ElementContentIterator vIter10 = new ElementContentIterator();
                // The walk starts again from contextNode rather than reusing the diagnosis walk,
                // because the two paths part after name 0 (20 there, 8 here).
                vIter10.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!vFound4 && vIter10.MoveNext())
                {
                    ElementContentIterator vIter11 = new ElementContentIterator();
                    vIter11.Create(vIter10.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                    while (!vFound4 && vIter11.MoveNext())
                    {
                        ElementContentIterator vIter12 = new ElementContentIterator();
                        vIter12.Create(vIter11.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                        while (!vFound4 && vIter12.MoveNext())
                        {
                            ElementContentIterator vIter13 = new ElementContentIterator();
                            vIter13.Create(vIter12.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                            while (!vFound4 && vIter13.MoveNext())
                            {
                                ElementContentIterator vIter14 = new ElementContentIterator();
                                vIter14.Create(vIter13.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!vFound4 && vIter14.MoveNext())
                                {
                                    ElementContentIterator vIter15 = new ElementContentIterator();
                                    // As in the diagnosis lookup, the last two steps use namespace
                                    // index 6.
                                    vIter15.Create(vIter14.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(6));
                                    while (!vFound4 && vIter15.MoveNext())
                                    {
                                        ElementContentIterator vIter16 = new ElementContentIterator();
                                        vIter16.Create(vIter15.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(6));
                                        // Only the first name-16 child of each name-15 element is
                                        // read. A hit stops every loop above it.
                                        if (vIter16.MoveNext())
                                        {
                                            vStr4 = vIter16.Current.Value;
                                            vFound4 = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                XmlQueryOutput vOut3 = c;
                // An empty vStr4 writes nothing visible after the bold label.
                vOut3.WriteStringUnchecked(vStr4);
            }
            // Two closes in a row: the unchecked one ends box-content, and the checked one ends
            // the outer box opened with WriteStartElementLocalName.
            c.WriteEndElementUnchecked("div");
            c.WriteEndElement();
            // The line break is its own top-level element. Like every other top-level element in
            // this chain, it repeats the four prefix declarations.
            c.WriteStartElementLocalName("br");
            c.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            c.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            c.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            c.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            c.WriteEndElement();
            // The bold label is closed before the hand-off. WriteSpecialtyAndDateHeading's text
            // therefore lands after the b element rather than inside it, so it is not bold.
            c.WriteStartElementLocalName("b");
            c.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            c.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            c.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            c.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("Vrsta specialnosti napotnega zdravnika: ");
            c.WriteEndElement();
            // WriteSpecialtyAndDateHeading writes the value for the label above, so these two calls must stay adjacent and
            // in this order.
            WriteSpecialtyAndDateHeading(runtime, contextNode);
        }
        
        /// <summary>
        /// Writes the text for the referring-doctor kind, which follows the bold label that WriteDiagnosisAndServiceTypeBoxes
        /// writes just before calling this method. It then adds the issue-date label and hands off
        /// to WriteIssueDateAndTextBoxes. The four codes are tested in a fixed order, at0.4, at0.5, at0.6 and at0.7, and
        /// the first one present anywhere wins. The order in which the codes appear in the document
        /// does not matter. If none of the four is present, nothing is written after the label.
        /// </summary>
        private static void WriteSpecialtyAndDateHeading(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode)
        {
            XmlQueryOutput c = runtime.Output;
            {
                // vFound1 to vFound4 each record whether one code was seen. Only the searches
                // below set them, and they are read once at the end to choose the single text to
                // write.
                bool vFound1 = false;
                ElementContentIterator vIter17 = new ElementContentIterator();
                // Path searched for every code: names 0, 8, 9, 10, 25, 26, 5, 15 and 16, all in
                // namespace 1. Each name-16 element reached on that path is compared with the
                // code.
                vIter17.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!vFound1 && vIter17.MoveNext())
                {
                    ElementContentIterator vIter18 = new ElementContentIterator();
                    vIter18.Create(vIter17.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                    while (!vFound1 && vIter18.MoveNext())
                    {
                        ElementContentIterator vIter19 = new ElementContentIterator();
                        // A new iterator is built under each match of the level above, so a code
                        // is found wherever it sits among repeated elements on the path, not only
                        // under the first one.
                        vIter19.Create(vIter18.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                        while (!vFound1 && vIter19.MoveNext())
                        {
                            ElementContentIterator vIter20 = new ElementContentIterator();
                            vIter20.Create(vIter19.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                            while (!vFound1 && vIter20.MoveNext())
                            {
                                ElementContentIterator vIter21 = new ElementContentIterator();
                                vIter21.Create(vIter20.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                                while (!vFound1 && vIter21.MoveNext())
                                {
                                    ElementContentIterator vIter22 = new ElementContentIterator();
                                    vIter22.Create(vIter21.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                    while (!vFound1 && vIter22.MoveNext())
                                    {
                                        ElementContentIterator vIter23 = new ElementContentIterator();
                                        vIter23.Create(vIter22.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                        while (!vFound1 && vIter23.MoveNext())
                                        {
                                            ElementContentIterator vIter24 = new ElementContentIterator();
                                            // Unlike the diagnosis and service-type lookups, names
                                            // 15 and 16 are looked up in namespace index 1 here,
                                            // not 6.
                                            vIter24.Create(vIter23.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                            while (!vFound1 && vIter24.MoveNext())
                                            {
                                                ElementContentIterator vIter25 = new ElementContentIterator();
                                                vIter25.Create(vIter24.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                // This innermost level is a while loop, so every
                                                // name-16 child is compared in turn, not only the
                                                // first, until one matches.
                                                while (!vFound1 && vIter25.MoveNext())
                                                {
                                                    // The static string.Equals compares ordinally and is
                                                    // case-sensitive over the whole value. A value with
                                                    // surrounding spaces or different letter case does
                                                    // not count as the code.
                                                    if (string.Equals(vIter25.Current.Value, "at0.4")) vFound1 = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Each flag is declared outside its guard, so it is false rather than unassigned
                // when a guard skips its search.
                bool vFound2 = false;
                // This search runs only when at0.4 was not found, so a hit skips all the remaining
                // walks. In the worst case, with none of the codes present, the tree is walked
                // four times.
                if (!vFound1)
                {
                    // Calling Create again resets the same root iterator to the start of contextNode's
                    // children, so each search walks the whole tree from the top. The iterator is
                    // not resumed from where the earlier search left off.
                    vIter17.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                    // Under the reset root iterator, a new chain of child iterators is built for
                    // each element it reaches, just as in the first search.
                    while (!vFound2 && vIter17.MoveNext())
                    {
                        ElementContentIterator vIter26 = new ElementContentIterator();
                        vIter26.Create(vIter17.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                        while (!vFound2 && vIter26.MoveNext())
                        {
                            ElementContentIterator vIter27 = new ElementContentIterator();
                            vIter27.Create(vIter26.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                            while (!vFound2 && vIter27.MoveNext())
                            {
                                ElementContentIterator vIter28 = new ElementContentIterator();
                                vIter28.Create(vIter27.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                                while (!vFound2 && vIter28.MoveNext())
                                {
                                    ElementContentIterator vIter29 = new ElementContentIterator();
                                    vIter29.Create(vIter28.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                                    while (!vFound2 && vIter29.MoveNext())
                                    {
                                        ElementContentIterator vIter30 = new ElementContentIterator();
                                        vIter30.Create(vIter29.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                        while (!vFound2 && vIter30.MoveNext())
                                        {
                                            ElementContentIterator vIter31 = new ElementContentIterator();
                                            vIter31.Create(vIter30.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                            while (!vFound2 && vIter31.MoveNext())
                                            {
                                                ElementContentIterator vIter32 = new ElementContentIterator();
                                                vIter32.Create(vIter31.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                                while (!vFound2 && vIter32.MoveNext())
                                                {
                                                    ElementContentIterator vIter33 = new ElementContentIterator();
                                                    vIter33.Create(vIter32.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                    while (!vFound2 && vIter33.MoveNext())
                                                    {
                                                        if (string.Equals(vIter33.Current.Value, "at0.5")) vFound2 = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                bool vFound3 = false;
                // Example: a document holding both at0.6 and at0.7 but neither of the first two
                // codes sets vFound3 here. The last guard then fails, vFound4 stays false, and the
                // text for the third code is written.
                if (!vFound1 && !vFound2)
                {
                    vIter17.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                    while (!vFound3 && vIter17.MoveNext())
                    {
                        ElementContentIterator vIter34 = new ElementContentIterator();
                        vIter34.Create(vIter17.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                        while (!vFound3 && vIter34.MoveNext())
                        {
                            ElementContentIterator vIter35 = new ElementContentIterator();
                            vIter35.Create(vIter34.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                            while (!vFound3 && vIter35.MoveNext())
                            {
                                ElementContentIterator vIter36 = new ElementContentIterator();
                                vIter36.Create(vIter35.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                                while (!vFound3 && vIter36.MoveNext())
                                {
                                    ElementContentIterator vIter37 = new ElementContentIterator();
                                    vIter37.Create(vIter36.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                                    while (!vFound3 && vIter37.MoveNext())
                                    {
                                        ElementContentIterator vIter38 = new ElementContentIterator();
                                        vIter38.Create(vIter37.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                        while (!vFound3 && vIter38.MoveNext())
                                        {
                                            ElementContentIterator vIter39 = new ElementContentIterator();
                                            vIter39.Create(vIter38.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                            while (!vFound3 && vIter39.MoveNext())
                                            {
                                                ElementContentIterator vIter40 = new ElementContentIterator();
                                                vIter40.Create(vIter39.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                                while (!vFound3 && vIter40.MoveNext())
                                                {
                                                    ElementContentIterator vIter41 = new ElementContentIterator();
                                                    vIter41.Create(vIter40.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                    while (!vFound3 && vIter41.MoveNext())
                                                    {
                                                        if (string.Equals(vIter41.Current.Value, "at0.6")) vFound3 = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                bool vFound4 = false;
                // Runs only when none of the first three codes was found.
                if (!vFound1 && !vFound2 && !vFound3)
                {
                    vIter17.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                    while (!vFound4 && vIter17.MoveNext())
                    {
                        ElementContentIterator vIter42 = new ElementContentIterator();
                        vIter42.Create(vIter17.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                        while (!vFound4 && vIter42.MoveNext())
                        {
                            ElementContentIterator vIter43 = new ElementContentIterator();
                            vIter43.Create(vIter42.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                            while (!vFound4 && vIter43.MoveNext())
                            {
                                ElementContentIterator vIter44 = new ElementContentIterator();
                                vIter44.Create(vIter43.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                                while (!vFound4 && vIter44.MoveNext())
                                {
                                    ElementContentIterator vIter45 = new ElementContentIterator();
                                    vIter45.Create(vIter44.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                                    while (!vFound4 && vIter45.MoveNext())
                                    {
                                        ElementContentIterator vIter46 = new ElementContentIterator();
                                        vIter46.Create(vIter45.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                                        while (!vFound4 && vIter46.MoveNext())
                                        {
                                            ElementContentIterator vIter47 = new ElementContentIterator();
                                            vIter47.Create(vIter46.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                            while (!vFound4 && vIter47.MoveNext())
                                            {
                                                ElementContentIterator vIter48 = new ElementContentIterator();
                                                vIter48.Create(vIter47.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                                                while (!vFound4 && vIter48.MoveNext())
                                                {
                                                    ElementContentIterator vIter49 = new ElementContentIterator();
                                                    vIter49.Create(vIter48.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                                                    while (!vFound4 && vIter49.MoveNext())
                                                    {
                                                        if (string.Equals(vIter49.Current.Value, "at0.7")) vFound4 = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The guards ensure that at most one flag is true at this point, so this chain
                // writes one text or none.
                if (vFound1)
                {
                    // Each text begins and ends with a newline and trailing spaces. In the
                    // rendered HTML these collapse to plain whitespace around the word.
                    c.WriteStringUnchecked("\nOSEBNI\n     ");
                }
                else if (vFound2)
                {
                    c.WriteStringUnchecked("\nNADOMESTNI\n     ");
                }
                else if (vFound3)
                {
                    c.WriteStringUnchecked("\nNAPOTNI\n     ");
                }
                else if (vFound4)
                {
                    // There is no else branch. With no code present, the line break below comes
                    // right after the label.
                    c.WriteStringUnchecked("\nNMP\n     ");
                }
            }
            // This line break and the bold date label are written whether or not a code was found.
            c.WriteStartElementLocalName("br");
            c.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            c.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            c.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            c.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            c.WriteEndElement();
            c.WriteStartElementLocalName("b");
            c.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            c.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            c.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            c.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("Datum izdaje napotnice: ");
            c.WriteEndElement();
            // The date label is already closed, so the date text from WriteIssueDateAndTextBoxes
            // follows the b element rather than sitting inside it.
            WriteIssueDateAndTextBoxes(runtime, contextNode);
        }
        
        /// <summary>
        /// Writes the issue date, then the boxes for sections 1, 2 and the combined 5/3/4 section,
        /// and then continues in WriteAfterTextBoxes.
        /// </summary>
        private static void WriteIssueDateAndTextBoxes(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode)
        {
            XmlQueryOutput c = runtime.Output;
            {
                // vStr6 holds the raw date text. It stays empty when the path from the root is
                // missing.
                string vStr6 = "";
                bool vFound6 = false;
                // vNav5 starts as null and is passed to SyncToNavigator together with contextNode.
                // The navigator it returns is then moved to the root.
                System.Xml.XPath.XPathNavigator vNav5 = default(System.Xml.XPath.XPathNavigator);
                // This search is anchored at the document root, not at the context node contextNode that
                // every other lookup in this file starts from. A copy is moved to the root so that
                // contextNode itself stays where it is.
                vNav5 = SyncToNavigator(vNav5, contextNode);
                vNav5.MoveToRoot();
                ElementContentIterator vIter50 = new ElementContentIterator();
                // Path from the root: names 0, 2, 3, 27 and 5 in namespace 1, then name 5 again in
                // namespace 6. The last two steps thus match the same local name in two
                // namespaces.
                vIter50.Create(vNav5, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!vFound6 && vIter50.MoveNext())
                {
                    ElementContentIterator vIter51 = new ElementContentIterator();
                    vIter51.Create(vIter50.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                    while (!vFound6 && vIter51.MoveNext())
                    {
                        ElementContentIterator vIter52 = new ElementContentIterator();
                        vIter52.Create(vIter51.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(1));
                        while (!vFound6 && vIter52.MoveNext())
                        {
                            ElementContentIterator vIter53 = new ElementContentIterator();
                            vIter53.Create(vIter52.Current, runtime.GetAtomizedName(27), runtime.GetAtomizedName(1));
                            while (!vFound6 && vIter53.MoveNext())
                            {
                                ElementContentIterator vIter54 = new ElementContentIterator();
                                vIter54.Create(vIter53.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (!vFound6 && vIter54.MoveNext())
                                {
                                    ElementContentIterator vIter55 = new ElementContentIterator();
                                    vIter55.Create(vIter54.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                    // Only the first matching child of each name-5 element is
                                    // read, and a hit stops all the loops above it.
                                    if (vIter55.MoveNext())
                                    {
                                        vStr6 = vIter55.Current.Value;
                                        vFound6 = true;
                                    }
                                }
                            }
                        }
                    }
                }
                XmlQueryOutput vOut6 = c;
                // XPath substring is 1-based, so taking from 1 for 19 keeps the first 19
                // characters, exactly the length of a YYYY-MM-DDThh:mm:ss value, and drops any
                // fraction or zone suffix. MSFormatDateTime is then asked for the date pattern
                // dd.MM.yyyy, with an empty language string and true meaning a date rather than a
                // time.
                vOut6.WriteStringUnchecked(XsltFunctions.MSFormatDateTime(XsltFunctions.Substring(vStr6, 1, 19), "dd.MM.yyyy", "", true));
            }
            // The section 1 box uses class box-white, not the box left used for sections 12 and
            // 13, and is a single level deep.
            c.WriteStartElementLocalName("div");
            c.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            c.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            c.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            c.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            c.WriteStartAttributeUnchecked("style");
            c.WriteStringUnchecked("width:840px; margin-top:10px;");
            c.WriteEndAttributeUnchecked();
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box-white");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStartElementUnchecked("div");
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box-title");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("1. Kratka opredelitev problema in specifično vprašanje");
            c.WriteEndElementUnchecked("div");
            c.WriteStartElementUnchecked("div");
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box-content");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            {
                // The section 1 text is read from under contextNode, on the same path as the MKB code down
                // to name 22, and then branches to name 28.
                string vStr10 = "";
                // After name 28, the walk takes name 5 in namespace 1 and then name 5 in namespace
                // 6, the same ending as the issue-date lookup. The first match in document order
                // is written.
                bool vFound10 = false;
                ElementContentIterator vIter56 = new ElementContentIterator();
                vIter56.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!vFound10 && vIter56.MoveNext())
                {
                    ElementContentIterator vIter57 = new ElementContentIterator();
                    vIter57.Create(vIter56.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                    while (!vFound10 && vIter57.MoveNext())
                    {
                        ElementContentIterator vIter58 = new ElementContentIterator();
                        vIter58.Create(vIter57.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(1));
                        while (!vFound10 && vIter58.MoveNext())
                        {
                            ElementContentIterator vIter59 = new ElementContentIterator();
                            vIter59.Create(vIter58.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                            while (!vFound10 && vIter59.MoveNext())
                            {
                                ElementContentIterator vIter60 = new ElementContentIterator();
                                vIter60.Create(vIter59.Current, runtime.GetAtomizedName(28), runtime.GetAtomizedName(1));
                                while (!vFound10 && vIter60.MoveNext())
                                {
                                    ElementContentIterator vIter61 = new ElementContentIterator();
                                    vIter61.Create(vIter60.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    while (!vFound10 && vIter61.MoveNext())
                                    {
                                        ElementContentIterator vIter62 = new ElementContentIterator();
                                        // Only the first name-5 child in namespace 6 is read under
                                        // each name-5 element in namespace 1.
                                        vIter62.Create(vIter61.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                        if (vIter62.MoveNext())
                                        {
                                            vStr10 = vIter62.Current.Value;
                                            vFound10 = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                XmlQueryOutput vOut10 = c;
                // An empty vStr10 leaves the section 1 content empty while its title still shows.
                vOut10.WriteStringUnchecked(vStr10);
            }
            // Closes box-content, and then the checked end closes the box-white opened with
            // WriteStartElementLocalName.
            c.WriteEndElementUnchecked("div");
            c.WriteEndElement();
            // Section 2 is two boxes, one inside the other: an outer 838px div with a top margin
            // and, inside it, an 838px box-white holding the title and content. The extra level is
            // why three closes follow its text.
            c.WriteStartElementLocalName("div");
            c.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            c.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            c.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            c.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            c.WriteStartAttributeUnchecked("style");
            c.WriteStringUnchecked("width:838px; margin-top:10px;");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStartElementUnchecked("div");
            c.WriteStartAttributeUnchecked("style");
            c.WriteStringUnchecked("width:838px;");
            c.WriteEndAttributeUnchecked();
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box-white");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStartElementUnchecked("div");
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box-title");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStringUnchecked("2. Aktivni zdravstveni problemi");
            c.WriteEndElementUnchecked("div");
            c.WriteStartElementUnchecked("div");
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box-content");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            {
                // Path: names 0, 20, 21, 22, 29 and 5, all in namespace 1. It is one step shorter
                // than the section 1 lookup, so the Value taken is that of the name-5 element
                // itself, with all the text beneath it.
                string vStr12 = "";
                bool vFound12 = false;
                ElementContentIterator vIter63 = new ElementContentIterator();
                vIter63.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!vFound12 && vIter63.MoveNext())
                {
                    ElementContentIterator vIter64 = new ElementContentIterator();
                    vIter64.Create(vIter63.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                    while (!vFound12 && vIter64.MoveNext())
                    {
                        ElementContentIterator vIter65 = new ElementContentIterator();
                        vIter65.Create(vIter64.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(1));
                        while (!vFound12 && vIter65.MoveNext())
                        {
                            ElementContentIterator vIter66 = new ElementContentIterator();
                            vIter66.Create(vIter65.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                            while (!vFound12 && vIter66.MoveNext())
                            {
                                ElementContentIterator vIter67 = new ElementContentIterator();
                                vIter67.Create(vIter66.Current, runtime.GetAtomizedName(29), runtime.GetAtomizedName(1));
                                while (!vFound12 && vIter67.MoveNext())
                                {
                                    ElementContentIterator vIter68 = new ElementContentIterator();
                                    vIter68.Create(vIter67.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    // Only the first name-5 child of each name-29 element is read.
                                    // Finding it sets vFound12 and ends the walk.
                                    if (vIter68.MoveNext())
                                    {
                                        vStr12 = vIter68.Current.Value;
                                        vFound12 = true;
                                    }
                                }
                            }
                        }
                    }
                }
                XmlQueryOutput vOut12 = c;
                vOut12.WriteStringUnchecked(vStr12);
            }
            // Closes the three levels innermost first: box-content, then the inner box-white, then
            // the outer div opened with the checked call.
            c.WriteEndElementUnchecked("div");
            c.WriteEndElementUnchecked("div");
            c.WriteEndElement();
            // Same nested layout as section 2, except that the outer div is 840px wide while the
            // inner box-white stays at 838px.
            c.WriteStartElementLocalName("div");
            c.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            c.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            c.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            c.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            c.WriteStartAttributeUnchecked("style");
            c.WriteStringUnchecked("width:840px; margin-top:10px;");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStartElementUnchecked("div");
            c.WriteStartAttributeUnchecked("style");
            c.WriteStringUnchecked("width:838px;");
            c.WriteEndAttributeUnchecked();
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box-white");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            c.WriteStartElementUnchecked("div");
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box-title");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            // The one title covers three sections, and a single lookup below fills the whole box.
            c.WriteStringUnchecked("5. Opravljene diagnostične preiskave pred napotitvijo, 3. Ključne najdbe pri kliničnem pregledu, 4. Ključni nenormalni laboratorijski izvidi");
            c.WriteEndElementUnchecked("div");
            c.WriteStartElementUnchecked("div");
            c.WriteStartAttributeUnchecked("class");
            c.WriteStringUnchecked("box-content");
            c.WriteEndAttributeUnchecked();
            c.StartElementContentUnchecked();
            {
                // Path: names 0, 20, 21, 22, 30 and 5 in namespace 1. As in section 2, the first
                // name-5 element's full descendant text is written as one run of text.
                string vStr14 = "";
                bool vFound14 = false;
                ElementContentIterator vIter69 = new ElementContentIterator();
                vIter69.Create(contextNode, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (!vFound14 && vIter69.MoveNext())
                {
                    ElementContentIterator vIter70 = new ElementContentIterator();
                    vIter70.Create(vIter69.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                    while (!vFound14 && vIter70.MoveNext())
                    {
                        ElementContentIterator vIter71 = new ElementContentIterator();
                        vIter71.Create(vIter70.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(1));
                        while (!vFound14 && vIter71.MoveNext())
                        {
                            ElementContentIterator vIter72 = new ElementContentIterator();
                            vIter72.Create(vIter71.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                            while (!vFound14 && vIter72.MoveNext())
                            {
                                ElementContentIterator vIter73 = new ElementContentIterator();
                                vIter73.Create(vIter72.Current, runtime.GetAtomizedName(30), runtime.GetAtomizedName(1));
                                while (!vFound14 && vIter73.MoveNext())
                                {
                                    ElementContentIterator vIter74 = new ElementContentIterator();
                                    vIter74.Create(vIter73.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    // Only the first name-5 child of each name-30 element is read,
                                    // and a hit stops every enclosing loop.
                                    if (vIter74.MoveNext())
                                    {
                                        vStr14 = vIter74.Current.Value;
                                        vFound14 = true;
                                    }
                                }
                            }
                        }
                    }
                }
                XmlQueryOutput vOut14 = c;
                vOut14.WriteStringUnchecked(vStr14);
            }
            // Same three closes as section 2, innermost first. All three must be written before
            // the hand-off so that the next method starts with no element open from this one.
            c.WriteEndElementUnchecked("div");
            c.WriteEndElementUnchecked("div");
            c.WriteEndElement();
            // WriteAfterTextBoxes continues the document from this point, so the output order of the sections
            // depends on this call being last.
            WriteAfterTextBoxes(runtime, contextNode);
        }
        
        /// <summary>
        /// Continues the document after the combined 5/3/4 box, the last thing WriteIssueDateAndTextBoxes writes. WriteIssueDateAndTextBoxes's
        /// comment says only that the document continues here, and nothing else in this class
        /// names what follows, so this writes nothing. Every element WriteIssueDateAndTextBoxes opened is already closed
        /// when this is called, and the 840px page div and html element that WriteHtmlDocument opened are closed
        /// by WriteHtmlDocument after the chain returns.
        /// </summary>
        private static void WriteAfterTextBoxes(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode)
        {
        }
    }
}
