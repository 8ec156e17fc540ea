/*
 * Renders the medication description of one entry as HTML span and br elements into the XSLT query
 * output. It reads the source with nested ElementContentIterator walks keyed by atomized names
 * from the XmlQueryRuntime. It first picks a single medication kind by looking for a child element
 * whose two attributes hold a fixed OID and one of four kind codes, trying the codes in a fixed
 * priority order. It then branches on that kind to write names with bracketed codes, a note, or
 * per-ingredient strength text. The iterators and attributeNav are shared scratch state that every
 * search re-initialises, so searches carry no position from one to the next.
 */
#pragma warning disable 1591

namespace TALRITIX.eHealth.IK.Transform
{
    internal static partial class IzdajaZdravila
    {
        
        /// <summary>
        /// When none of the four kinds is found, medicationKind stays null and no branch of the
        /// if/else chain matches, so the method writes nothing at all. Every branch starts its
        /// searches again from contextNav instead of from a node reached earlier, so each value is
        /// found independently of the others.
        /// </summary>
        private static void WriteMedicationDescription(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNav)
        {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            // ElementContentIterator is a struct, one variable per depth of a path. Each search
            // calls Create on a level before its first MoveNext, so whatever position an earlier
            // search left in it does not matter. Reusing a level inside a running walk would
            // restart that walk.
            System.Xml.Xsl.Runtime.ElementContentIterator level1 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator level2 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator level3 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator level4 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator level5 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator level6 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            // This scratch navigator is used for every attribute read. Each read first passes it
            // through SyncToNavigator with the current element and only then calls
            // MoveToAttribute, which moves it off the element.
            System.Xml.XPath.XPathNavigator attributeNav = null;

            // The array order is the priority order. The outer loop tests one kind at a time over
            // all candidate children, so an entry that carries both the INN and LastniskoIme codes
            // is treated as LastniskoIme because that code comes earlier here.
            string[] medicationKinds = { "LastniskoIme", "MagistralniPripravek", "INN", "MagistralniPripravekCBZ" };
            string medicationKind = null;
            foreach (string kind in medicationKinds)
            {
                // The scan restarts from contextNav for every kind: elements at name index 15
                // under the context, then elements at index 16 under each of those.
                level1.Create(contextNav, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                // The medicationKind == null guards end the walk at the first match and leave the
                // iterators part way through. Nothing relies on that state, because every later
                // search calls Create again.
                while (medicationKind == null && level1.MoveNext())
                {
                    level2.Create(level1.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                    while (medicationKind == null && level2.MoveNext())
                    {
                        attributeNav = SyncToNavigator(attributeNav, level2.Current);
                        // A match needs both attributes on the same element. The attribute at
                        // index 7 must equal the fixed OID exactly, using the ordinal,
                        // case-sensitive comparison of string.Equals. Only then is the attribute
                        // at index 9 compared with the kind being tried.
                        if (attributeNav.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(attributeNav.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.45"))
                        {
                            // The re-sync is needed because the MoveToAttribute above left
                            // attributeNav on the index-7 attribute. The index-9 attribute belongs
                            // to the element, so the navigator must be placed back on that element
                            // before asking for it.
                            attributeNav = SyncToNavigator(attributeNav, level2.Current);
                            if (attributeNav.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(attributeNav.Value, kind))
                            {
                                medicationKind = kind;
                            }
                        }
                    }
                }
                // Once a kind is found, the break skips the remaining kinds. Their while guards
                // would exit at once anyway, since medicationKind is no longer null, so a
                // lower-priority code can never replace the chosen one.
                if (medicationKind != null)
                {
                    break;
                }
            }

            if (medicationKind == "LastniskoIme")
            {
                // Every element written by this method repeats these two namespace declarations on
                // itself. The Unchecked writers skip state checks, so the calls must stay in this
                // order: element start, namespaces, attributes, StartElementContentUnchecked,
                // text, then WriteEndElement.
                output.WriteStartElementLocalName("span");
                output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
                output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
                output.WriteStartAttributeUnchecked("style");
                output.WriteStringUnchecked("font-size:25");
                output.WriteEndAttributeUnchecked();
                // This closes the attribute section of the span. After it, only content may be
                // written until the matching WriteEndElement.
                output.StartElementContentUnchecked();
                string productName = null;
                // This is a first-match search from contextNav down the element path at indexes
                // 15, 34, 35, 36, 5 and 37. The string value of the first hit becomes the name,
                // even when that value is empty, because the guards test only for null.
                level1.Create(contextNav, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (productName == null && level1.MoveNext())
                {
                    level2.Create(level1.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(1));
                    while (productName == null && level2.MoveNext())
                    {
                        level3.Create(level2.Current, runtime.GetAtomizedName(35), runtime.GetAtomizedName(1));
                        while (productName == null && level3.MoveNext())
                        {
                            level4.Create(level3.Current, runtime.GetAtomizedName(36), runtime.GetAtomizedName(1));
                            while (productName == null && level4.MoveNext())
                            {
                                level5.Create(level4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (productName == null && level5.MoveNext())
                                {
                                    level6.Create(level5.Current, runtime.GetAtomizedName(37), runtime.GetAtomizedName(1));
                                    // Only the first index-37 child of each index-5 element is
                                    // examined. If an index-5 element has none, productName stays
                                    // null and the walk moves on to the next index-5 element.
                                    if (level6.MoveNext())
                                    {
                                        productName = level6.Current.Value;
                                    }
                                }
                            }
                        }
                    }
                }
                output.WriteStringUnchecked(productName ?? "");
                output.WriteStringUnchecked("\u00A0[");
                string productCode = null;
                // This follows the same path as the name down to index 36, then looks at index-28
                // elements below it. The code is read from an attribute whose name uses the same
                // index, 28.
                level1.Create(contextNav, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (productCode == null && level1.MoveNext())
                {
                    level2.Create(level1.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(1));
                    while (productCode == null && level2.MoveNext())
                    {
                        level3.Create(level2.Current, runtime.GetAtomizedName(35), runtime.GetAtomizedName(1));
                        while (productCode == null && level3.MoveNext())
                        {
                            level4.Create(level3.Current, runtime.GetAtomizedName(36), runtime.GetAtomizedName(1));
                            while (productCode == null && level4.MoveNext())
                            {
                                level5.Create(level4.Current, runtime.GetAtomizedName(28), runtime.GetAtomizedName(1));
                                while (productCode == null && level5.MoveNext())
                                {
                                    attributeNav = SyncToNavigator(attributeNav, level5.Current);
                                    // The first index-28 element that carries the attribute
                                    // supplies the code, even if the attribute's value is empty.
                                    // Elements without the attribute are skipped and the search
                                    // goes on.
                                    if (attributeNav.MoveToAttribute(runtime.GetAtomizedName(28), runtime.GetAtomizedName(8)))
                                    {
                                        productCode = attributeNav.Value;
                                    }
                                }
                            }
                        }
                    }
                }
                output.WriteStringUnchecked(productCode ?? "");
                // The closing bracket is followed by a newline and spaces, which become part of
                // the span's text content, not formatting outside it.
                output.WriteStringUnchecked("]\n            ");
                output.WriteEndElement();
            }
            else if (medicationKind == "MagistralniPripravek")
            {
                // The material name is looked up first only to decide whether a name span is
                // written at all. A null or empty name suppresses the whole span, including its
                // brackets and code.
                string materialName = null;
                level1.Create(contextNav, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (materialName == null && level1.MoveNext())
                {
                    level2.Create(level1.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(1));
                    while (materialName == null && level2.MoveNext())
                    {
                        level3.Create(level2.Current, runtime.GetAtomizedName(35), runtime.GetAtomizedName(1));
                        while (materialName == null && level3.MoveNext())
                        {
                            // Unlike the LastniskoIme path, this branch descends to elements at
                            // index 38 at the fourth level, then to their first index-5 child.
                            level4.Create(level3.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(1));
                            while (materialName == null && level4.MoveNext())
                            {
                                level5.Create(level4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                // Only the first index-5 child of each index-38 element is read.
                                // An index-38 element without one leaves materialName null, so the
                                // next index-38 element is tried.
                                if (level5.MoveNext())
                                {
                                    materialName = level5.Current.Value;
                                }
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(materialName))
                {
                    output.WriteStartElementLocalName("span");
                    output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
                    output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
                    output.WriteStartAttributeUnchecked("style");
                    output.WriteStringUnchecked("font-size:25");
                    output.WriteEndAttributeUnchecked();
                    output.StartElementContentUnchecked();
                    // The same search is run again to produce the text. It visits the same nodes
                    // in the same order, so it returns the same value that passed the non-empty
                    // check above.
                    string materialNameText = null;
                    level1.Create(contextNav, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                    while (materialNameText == null && level1.MoveNext())
                    {
                        level2.Create(level1.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(1));
                        while (materialNameText == null && level2.MoveNext())
                        {
                            level3.Create(level2.Current, runtime.GetAtomizedName(35), runtime.GetAtomizedName(1));
                            while (materialNameText == null && level3.MoveNext())
                            {
                                level4.Create(level3.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(1));
                                while (materialNameText == null && level4.MoveNext())
                                {
                                    level5.Create(level4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    if (level5.MoveNext())
                                    {
                                        materialNameText = level5.Current.Value;
                                    }
                                }
                            }
                        }
                    }
                    output.WriteStringUnchecked(materialNameText ?? "");
                    // A non-breaking space separates the name from the opening bracket, so a
                    // browser keeps the bracketed code on the same line as the name.
                    output.WriteStringUnchecked("\u00A0[");
                    // The code follows the same index-38 path as the material name, then takes the
                    // index-28 attribute of the first index-28 element that carries it.
                    string materialCode = null;
                    level1.Create(contextNav, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                    while (materialCode == null && level1.MoveNext())
                    {
                        level2.Create(level1.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(1));
                        while (materialCode == null && level2.MoveNext())
                        {
                            level3.Create(level2.Current, runtime.GetAtomizedName(35), runtime.GetAtomizedName(1));
                            while (materialCode == null && level3.MoveNext())
                            {
                                level4.Create(level3.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(1));
                                while (materialCode == null && level4.MoveNext())
                                {
                                    level5.Create(level4.Current, runtime.GetAtomizedName(28), runtime.GetAtomizedName(1));
                                    while (materialCode == null && level5.MoveNext())
                                    {
                                        attributeNav = SyncToNavigator(attributeNav, level5.Current);
                                        if (attributeNav.MoveToAttribute(runtime.GetAtomizedName(28), runtime.GetAtomizedName(8)))
                                        {
                                            materialCode = attributeNav.Value;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    output.WriteStringUnchecked(materialCode ?? "");
                    // The trailing newline and spaces end up inside the span's text, just as in
                    // the LastniskoIme branch.
                    output.WriteStringUnchecked("]\n              ");
                    output.WriteEndElement();
                }
                // The note is the string value of the first index-27 child found under the
                // index-15 elements. It is looked up independently of the name span, so a note can
                // be written even when the name span was skipped.
                string note = null;
                level1.Create(contextNav, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (note == null && level1.MoveNext())
                {
                    level2.Create(level1.Current, runtime.GetAtomizedName(27), runtime.GetAtomizedName(1));
                    // Only the first index-27 child of each index-15 element is considered. Later
                    // index-27 siblings under the same parent are never read.
                    if (level2.MoveNext())
                    {
                        note = level2.Current.Value;
                    }
                }
                // A null or empty note writes nothing more, so this branch may produce no output
                // at all when neither material name nor note is present.
                if (!string.IsNullOrEmpty(note))
                {
                    // The material-name search is repeated only to choose whether a br goes before
                    // the note. When the name span was written above, the br puts the note on its
                    // own line. When it was not, the note starts with no leading break.
                    string nameBeforeNote = null;
                    level1.Create(contextNav, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                    while (nameBeforeNote == null && level1.MoveNext())
                    {
                        level2.Create(level1.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(1));
                        while (nameBeforeNote == null && level2.MoveNext())
                        {
                            level3.Create(level2.Current, runtime.GetAtomizedName(35), runtime.GetAtomizedName(1));
                            while (nameBeforeNote == null && level3.MoveNext())
                            {
                                level4.Create(level3.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(1));
                                while (nameBeforeNote == null && level4.MoveNext())
                                {
                                    level5.Create(level4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    if (level5.MoveNext())
                                    {
                                        nameBeforeNote = level5.Current.Value;
                                    }
                                }
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(nameBeforeNote))
                    {
                        output.WriteStartElementLocalName("br");
                        output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
                        output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
                        output.WriteEndElement();
                    }
                    // The note span has no style attribute, unlike the name span, so it renders at
                    // whatever font size it inherits.
                    output.WriteStartElementLocalName("span");
                    output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
                    output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
                    output.StartElementContentUnchecked();
                    string noteText = null;
                    // The note search is run a second time to produce the text. It reads the same
                    // first index-27 child that passed the non-empty check above.
                    level1.Create(contextNav, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                    while (noteText == null && level1.MoveNext())
                    {
                        level2.Create(level1.Current, runtime.GetAtomizedName(27), runtime.GetAtomizedName(1));
                        if (level2.MoveNext())
                        {
                            noteText = level2.Current.Value;
                        }
                    }
                    output.WriteStringUnchecked(noteText ?? "");
                    output.WriteEndElement();
                }
            }
            else if (medicationKind == "INN")
            {
                // position counts ingredient items across every nesting level of this walk, not
                // per parent. The separator br therefore goes before each item but the first, even
                // when items sit under different index-38 parents. For example, three items give
                // two separators.
                int position = 0;
                // The outer walk uses its own iterators because level1 and level2 are re-created
                // inside the item body for name and strength lookups. Sharing them would reset the
                // outer walk on every item.
                System.Xml.Xsl.Runtime.ElementContentIterator itemLevel1 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator itemLevel2 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator itemLevel3 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator itemLevel4 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator itemLevel5 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                // Unlike the first-match searches, this walk visits every element on the path 15,
                // 34, 35, 38, 39 and emits one block for each index-39 element reached.
                itemLevel1.Create(contextNav, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (itemLevel1.MoveNext())
                {
                    itemLevel2.Create(itemLevel1.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(1));
                    while (itemLevel2.MoveNext())
                    {
                        itemLevel3.Create(itemLevel2.Current, runtime.GetAtomizedName(35), runtime.GetAtomizedName(1));
                        while (itemLevel3.MoveNext())
                        {
                            itemLevel4.Create(itemLevel3.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(1));
                            while (itemLevel4.MoveNext())
                            {
                                itemLevel5.Create(itemLevel4.Current, runtime.GetAtomizedName(39), runtime.GetAtomizedName(1));
                                while (itemLevel5.MoveNext())
                                {
                                    position++;
                                    // The br before an item is skipped only for the very first
                                    // item, so output never begins with an empty line.
                                    if (position > 1)
                                    {
                                        output.WriteStartElementLocalName("br");
                                        output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
                                        output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
                                        output.WriteEndElement();
                                    }
                                    output.WriteStartElementLocalName("span");
                                    output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
                                    output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
                                    output.WriteStartAttributeUnchecked("style");
                                    output.WriteStringUnchecked("font-size:25");
                                    output.WriteEndAttributeUnchecked();
                                    output.StartElementContentUnchecked();
                                    string ingredientName = null;
                                    // The ingredient name comes from an index-39 child of the
                                    // current item, which uses the same index as the item itself,
                                    // and then from that child's first index-5 child. Without such
                                    // a child an empty span is still written.
                                    level1.Create(itemLevel5.Current, runtime.GetAtomizedName(39), runtime.GetAtomizedName(1));
                                    while (ingredientName == null && level1.MoveNext())
                                    {
                                        level2.Create(level1.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                        if (level2.MoveNext())
                                        {
                                            ingredientName = level2.Current.Value;
                                        }
                                    }
                                    output.WriteStringUnchecked(ingredientName ?? "");
                                    output.WriteEndElement();
                                    // This br after the name span puts the strength text on the
                                    // next line. That strength text is written as plain text
                                    // outside any span.
                                    output.WriteStartElementLocalName("br");
                                    output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
                                    output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
                                    output.WriteEndElement();

                                    // The flag is reassigned for every index-40 element visited
                                    // under the item's index-20 children. The loop stops at the
                                    // first one whose index-21 attribute exists and is non-empty,
                                    // while a missing or empty attribute keeps it searching.
                                    bool hasNumeratorValue = false;
                                    level1.Create(itemLevel5.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                                    while (!hasNumeratorValue && level1.MoveNext())
                                    {
                                        level2.Create(level1.Current, runtime.GetAtomizedName(40), runtime.GetAtomizedName(1));
                                        while (!hasNumeratorValue && level2.MoveNext())
                                        {
                                            attributeNav = SyncToNavigator(attributeNav, level2.Current);
                                            hasNumeratorValue = attributeNav.MoveToAttribute(runtime.GetAtomizedName(21), runtime.GetAtomizedName(8)) && !string.Equals(attributeNav.Value, "");
                                        }
                                    }
                                    // With no numerator value, continue moves straight to the next
                                    // item and skips the unit and the whole denominator. The
                                    // item's name span and trailing br have already been written.
                                    if (!hasNumeratorValue)
                                    {
                                        continue;
                                    }
                                    // The value is taken from the first index-40 element, under
                                    // the item's index-20 children, that carries the index-21
                                    // attribute.
                                    string numeratorValue = null;
                                    level1.Create(itemLevel5.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                                    while (numeratorValue == null && level1.MoveNext())
                                    {
                                        level2.Create(level1.Current, runtime.GetAtomizedName(40), runtime.GetAtomizedName(1));
                                        while (numeratorValue == null && level2.MoveNext())
                                        {
                                            attributeNav = SyncToNavigator(attributeNav, level2.Current);
                                            if (attributeNav.MoveToAttribute(runtime.GetAtomizedName(21), runtime.GetAtomizedName(8)))
                                            {
                                                numeratorValue = attributeNav.Value;
                                            }
                                        }
                                    }
                                    output.WriteString(numeratorValue ?? "");

                                    // The unit check walks the same index-40 elements but tests
                                    // the attribute at index 22 for being present and non-empty.
                                    bool hasNumeratorUnit = false;
                                    level1.Create(itemLevel5.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                                    while (!hasNumeratorUnit && level1.MoveNext())
                                    {
                                        level2.Create(level1.Current, runtime.GetAtomizedName(40), runtime.GetAtomizedName(1));
                                        while (!hasNumeratorUnit && level2.MoveNext())
                                        {
                                            attributeNav = SyncToNavigator(attributeNav, level2.Current);
                                            hasNumeratorUnit = attributeNav.MoveToAttribute(runtime.GetAtomizedName(22), runtime.GetAtomizedName(8)) && !string.Equals(attributeNav.Value, "");
                                        }
                                    }
                                    if (hasNumeratorUnit)
                                    {
                                        // The unit is preceded by a newline, indentation and a
                                        // non-breaking space. HTML collapses the newline and
                                        // spaces, so value and unit render separated instead of
                                        // running together.
                                        output.WriteString("\n                  \u00A0");
                                        string numeratorUnit = null;
                                        level1.Create(itemLevel5.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                                        while (numeratorUnit == null && level1.MoveNext())
                                        {
                                            level2.Create(level1.Current, runtime.GetAtomizedName(40), runtime.GetAtomizedName(1));
                                            while (numeratorUnit == null && level2.MoveNext())
                                            {
                                                attributeNav = SyncToNavigator(attributeNav, level2.Current);
                                                if (attributeNav.MoveToAttribute(runtime.GetAtomizedName(22), runtime.GetAtomizedName(8)))
                                                {
                                                    numeratorUnit = attributeNav.Value;
                                                }
                                            }
                                        }
                                        output.WriteString(numeratorUnit ?? "");
                                    }

                                    // The denominator checks use index-41 elements instead of
                                    // index-40 under the same index-20 children. For example,
                                    // numerator 500 mg with denominator 5 mL emits text that
                                    // displays roughly as "500 mg /5 mL", while 500 mg with no
                                    // denominator value stops at "500 mg".
                                    bool hasDenominatorValue = false;
                                    level1.Create(itemLevel5.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                                    while (!hasDenominatorValue && level1.MoveNext())
                                    {
                                        level2.Create(level1.Current, runtime.GetAtomizedName(41), runtime.GetAtomizedName(1));
                                        while (!hasDenominatorValue && level2.MoveNext())
                                        {
                                            attributeNav = SyncToNavigator(attributeNav, level2.Current);
                                            hasDenominatorValue = attributeNav.MoveToAttribute(runtime.GetAtomizedName(21), runtime.GetAtomizedName(8)) && !string.Equals(attributeNav.Value, "");
                                        }
                                    }
                                    // Without a denominator value the item ends right after the
                                    // numerator, with no slash. Since this is the last step of the
                                    // item, continue here only skips the denominator output.
                                    if (!hasDenominatorValue)
                                    {
                                        continue;
                                    }
                                    // The slash is written only after the denominator value has
                                    // been confirmed non-empty, so a dangling "/" never appears.
                                    output.WriteString("\n                  /");
                                    string denominatorValue = null;
                                    level1.Create(itemLevel5.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                                    while (denominatorValue == null && level1.MoveNext())
                                    {
                                        level2.Create(level1.Current, runtime.GetAtomizedName(41), runtime.GetAtomizedName(1));
                                        while (denominatorValue == null && level2.MoveNext())
                                        {
                                            attributeNav = SyncToNavigator(attributeNav, level2.Current);
                                            if (attributeNav.MoveToAttribute(runtime.GetAtomizedName(21), runtime.GetAtomizedName(8)))
                                            {
                                                denominatorValue = attributeNav.Value;
                                            }
                                        }
                                    }
                                    output.WriteString(denominatorValue ?? "");

                                    bool hasDenominatorUnit = false;
                                    level1.Create(itemLevel5.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                                    while (!hasDenominatorUnit && level1.MoveNext())
                                    {
                                        level2.Create(level1.Current, runtime.GetAtomizedName(41), runtime.GetAtomizedName(1));
                                        while (!hasDenominatorUnit && level2.MoveNext())
                                        {
                                            attributeNav = SyncToNavigator(attributeNav, level2.Current);
                                            hasDenominatorUnit = attributeNav.MoveToAttribute(runtime.GetAtomizedName(22), runtime.GetAtomizedName(8)) && !string.Equals(attributeNav.Value, "");
                                        }
                                    }
                                    // The denominator unit is optional. When it is absent, the
                                    // item ends with the bare denominator value, for example "/5".
                                    if (hasDenominatorUnit)
                                    {
                                        output.WriteString("\n                    \u00A0");
                                        string denominatorUnit = null;
                                        level1.Create(itemLevel5.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(1));
                                        while (denominatorUnit == null && level1.MoveNext())
                                        {
                                            level2.Create(level1.Current, runtime.GetAtomizedName(41), runtime.GetAtomizedName(1));
                                            while (denominatorUnit == null && level2.MoveNext())
                                            {
                                                attributeNav = SyncToNavigator(attributeNav, level2.Current);
                                                if (attributeNav.MoveToAttribute(runtime.GetAtomizedName(22), runtime.GetAtomizedName(8)))
                                                {
                                                    denominatorUnit = attributeNav.Value;
                                                }
                                            }
                                        }
                                        output.WriteString(denominatorUnit ?? "");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (medicationKind == "MagistralniPripravekCBZ")
            {
                // This branch combines the product span of the LastniskoIme branch, which follows
                // the index-36 path with a bracketed code, with the material name and note logic
                // of the MagistralniPripravek branch.
                output.WriteStartElementLocalName("span");
                output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
                output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
                output.WriteStartAttributeUnchecked("style");
                output.WriteStringUnchecked("font-size:25");
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                // The product name and code are found exactly as in the LastniskoIme branch. The
                // span is always written, even when both values are missing.
                string productName = null;
                level1.Create(contextNav, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (productName == null && level1.MoveNext())
                {
                    level2.Create(level1.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(1));
                    while (productName == null && level2.MoveNext())
                    {
                        level3.Create(level2.Current, runtime.GetAtomizedName(35), runtime.GetAtomizedName(1));
                        while (productName == null && level3.MoveNext())
                        {
                            level4.Create(level3.Current, runtime.GetAtomizedName(36), runtime.GetAtomizedName(1));
                            while (productName == null && level4.MoveNext())
                            {
                                level5.Create(level4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                while (productName == null && level5.MoveNext())
                                {
                                    level6.Create(level5.Current, runtime.GetAtomizedName(37), runtime.GetAtomizedName(1));
                                    if (level6.MoveNext())
                                    {
                                        productName = level6.Current.Value;
                                    }
                                }
                            }
                        }
                    }
                }
                output.WriteStringUnchecked(productName ?? "");
                output.WriteStringUnchecked("\u00A0[");
                string productCode = null;
                level1.Create(contextNav, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (productCode == null && level1.MoveNext())
                {
                    level2.Create(level1.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(1));
                    while (productCode == null && level2.MoveNext())
                    {
                        level3.Create(level2.Current, runtime.GetAtomizedName(35), runtime.GetAtomizedName(1));
                        while (productCode == null && level3.MoveNext())
                        {
                            level4.Create(level3.Current, runtime.GetAtomizedName(36), runtime.GetAtomizedName(1));
                            while (productCode == null && level4.MoveNext())
                            {
                                level5.Create(level4.Current, runtime.GetAtomizedName(28), runtime.GetAtomizedName(1));
                                while (productCode == null && level5.MoveNext())
                                {
                                    attributeNav = SyncToNavigator(attributeNav, level5.Current);
                                    if (attributeNav.MoveToAttribute(runtime.GetAtomizedName(28), runtime.GetAtomizedName(8)))
                                    {
                                        productCode = attributeNav.Value;
                                    }
                                }
                            }
                        }
                    }
                }
                output.WriteStringUnchecked(productCode ?? "");
                output.WriteStringUnchecked("]\n            ");
                output.WriteEndElement();

                // The material name decides whether a second span follows. It is read from the
                // first index-5 child of the first index-38 element that has one.
                string materialName = null;
                level1.Create(contextNav, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (materialName == null && level1.MoveNext())
                {
                    level2.Create(level1.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(1));
                    while (materialName == null && level2.MoveNext())
                    {
                        level3.Create(level2.Current, runtime.GetAtomizedName(35), runtime.GetAtomizedName(1));
                        while (materialName == null && level3.MoveNext())
                        {
                            level4.Create(level3.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(1));
                            while (materialName == null && level4.MoveNext())
                            {
                                level5.Create(level4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                if (level5.MoveNext())
                                {
                                    materialName = level5.Current.Value;
                                }
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(materialName))
                {
                    // Unlike the MagistralniPripravek branch, this material span holds only the
                    // name, with no bracketed code. It follows the product span directly, with no
                    // br between them.
                    output.WriteStartElementLocalName("span");
                    output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
                    output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
                    output.WriteStartAttributeUnchecked("style");
                    output.WriteStringUnchecked("font-size:25");
                    output.WriteEndAttributeUnchecked();
                    output.StartElementContentUnchecked();
                    string materialNameText = null;
                    level1.Create(contextNav, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                    while (materialNameText == null && level1.MoveNext())
                    {
                        level2.Create(level1.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(1));
                        while (materialNameText == null && level2.MoveNext())
                        {
                            level3.Create(level2.Current, runtime.GetAtomizedName(35), runtime.GetAtomizedName(1));
                            while (materialNameText == null && level3.MoveNext())
                            {
                                level4.Create(level3.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(1));
                                while (materialNameText == null && level4.MoveNext())
                                {
                                    level5.Create(level4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    if (level5.MoveNext())
                                    {
                                        materialNameText = level5.Current.Value;
                                    }
                                }
                            }
                        }
                    }
                    output.WriteStringUnchecked(materialNameText ?? "");
                    output.WriteEndElement();
                }
                // The note lookup matches the MagistralniPripravek branch: the first index-27
                // child found under the index-15 elements, with its string value as the note.
                string note = null;
                level1.Create(contextNav, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (note == null && level1.MoveNext())
                {
                    level2.Create(level1.Current, runtime.GetAtomizedName(27), runtime.GetAtomizedName(1));
                    if (level2.MoveNext())
                    {
                        note = level2.Current.Value;
                    }
                }
                if (!string.IsNullOrEmpty(note))
                {
                    // The br before the note depends only on the material name, not on the product
                    // span. When the material name is empty, the note follows the product span on
                    // the same line, even though that span was written.
                    string nameBeforeNote = null;
                    level1.Create(contextNav, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                    while (nameBeforeNote == null && level1.MoveNext())
                    {
                        level2.Create(level1.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(1));
                        while (nameBeforeNote == null && level2.MoveNext())
                        {
                            level3.Create(level2.Current, runtime.GetAtomizedName(35), runtime.GetAtomizedName(1));
                            while (nameBeforeNote == null && level3.MoveNext())
                            {
                                level4.Create(level3.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(1));
                                while (nameBeforeNote == null && level4.MoveNext())
                                {
                                    level5.Create(level4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                                    if (level5.MoveNext())
                                    {
                                        nameBeforeNote = level5.Current.Value;
                                    }
                                }
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(nameBeforeNote))
                    {
                        output.WriteStartElementLocalName("br");
                        output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
                        output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
                        output.WriteEndElement();
                    }
                    // The note span again has no style attribute, so it keeps the inherited size
                    // while both name spans above use the font-size style.
                    output.WriteStartElementLocalName("span");
                    output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
                    output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
                    output.StartElementContentUnchecked();
                    string noteText = null;
                    level1.Create(contextNav, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                    while (noteText == null && level1.MoveNext())
                    {
                        level2.Create(level1.Current, runtime.GetAtomizedName(27), runtime.GetAtomizedName(1));
                        if (level2.MoveNext())
                        {
                            noteText = level2.Current.Value;
                        }
                    }
                    output.WriteStringUnchecked(noteText ?? "");
                    output.WriteEndElement();
                }
            }
        }
    }
}

#pragma warning restore 1591
