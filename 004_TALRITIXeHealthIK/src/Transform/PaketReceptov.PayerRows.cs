/*
 * Writes table rows (tr/td) for the context node into the XSLT query runtime output, taking labels
 * from fixed strings and values from child elements of that node. WritePayerAndCopaymentRow writes
 * the first row and calls WriteRepeatAndFormRows, which calls WriteTherapyAndPharmacyRows, so one
 * call emits all rows in a fixed order into the same table. Cell values come from lookup helpers
 * that descend through child elements by atomized name and compare attribute values. Known codes
 * from the two code systems become fixed labels, repeat nodes are gathered into a node sequence,
 * and an instruction row appears only when a matching non-empty text exists. Every helper starts
 * again from the context node and keeps no state between calls.
 */
using System;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml;

namespace TALRITIX.eHealth.IK.Transform
{
    internal static partial class PaketReceptov
    {
        /// <summary>
        /// Code system that GetPayerText passes to FindCodeAttribute; it must equal a code
        /// element's code-system attribute exactly, since string.Equals compares ordinally and
        /// case-sensitively.
        /// </summary>
        private const string PayerCodeSystem = "1.3.6.1.4.1.19376.1.5.3.4.705.0001.46";
        /// <summary>
        /// Code system used by GetCopaymentText, matched the same exact way as the payer system.
        /// </summary>
        private const string CopaymentCodeSystem = "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28";

        /// <summary>
        /// Writes the payer and co-payment row, then hands on to WriteRepeatAndFormRows for the remaining rows, so the
        /// row order in the table is fixed by this call chain.
        /// </summary>
        private static void WritePayerAndCopaymentRow(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode)
        {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            // The row is opened with the checked WriteStartElementLocalName and closed with the
            // checked WriteEndElement, while its cells use unchecked start/end pairs; each start
            // must keep its matching end or the element nesting of the output goes wrong.
            output.WriteStartElementLocalName("tr");
            // Both prefixes are declared on each row element written in this file, so every tr
            // carries them on its own.
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            // Label text is written with its surrounding newlines and indentation exactly as
            // given.
            output.WriteStringUnchecked("\n              Plačnik:\n            ");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("padding-right:60px");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // The value is computed while the cell is open; when no payer code is found
            // GetPayerText returns an empty string and the cell stays empty.
            output.WriteStringUnchecked(GetPayerText(runtime, contextNode));
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Način doplačila:");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked(GetCopaymentText(runtime, contextNode));
            output.WriteEndElementUnchecked("td");
            // The row is closed before the next rows are written, so WriteRepeatAndFormRows
            // produces a sibling tr rather than a nested one.
            output.WriteEndElement();
            WriteRepeatAndFormRows(runtime, contextNode);
        }

        private static string GetPayerText(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode)
        {
            // The four known codes are tried in this fixed order and the first hit wins, so if
            // both "UPB" and "Oseba" codes are present the text is Oseba. Each check rescans the
            // context node from the start, so a miss costs up to five full scans.
            if (FindCodeAttribute(runtime, contextNode, PayerCodeSystem, "Oseba") != null)
                return "\n                  Oseba\n                ";
            if (FindCodeAttribute(runtime, contextNode, PayerCodeSystem, "UPB") != null)
                return "\n                  UPB\n                ";
            if (FindCodeAttribute(runtime, contextNode, PayerCodeSystem, "MO") != null)
                return "\n                  MO\n                ";
            if (FindCodeAttribute(runtime, contextNode, PayerCodeSystem, "Drugo") != null)
                return "\n                  Drugo\n                ";
            // Fallback for an unknown code: the raw code of the first element in the payer system
            // is returned, e.g. a code "X1" yields "X1" without the padding newlines the known
            // labels carry.
            return GetCodeValue(runtime, contextNode, PayerCodeSystem);
        }

        private static string GetCopaymentText(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode)
        {
            // Same first-hit precedence as the payer lookup, here over four copayment codes whose
            // labels differ from the raw codes, e.g. "BrezDoplacila" becomes "Brez doplačila".
            if (FindCodeAttribute(runtime, contextNode, CopaymentCodeSystem, "BrezDoplacila") != null)
                return "\n                  Brez doplačila\n                ";
            if (FindCodeAttribute(runtime, contextNode, CopaymentCodeSystem, "ZavarovanaOseba") != null)
                return "\n                  Zavarovana oseba\n                ";
            if (FindCodeAttribute(runtime, contextNode, CopaymentCodeSystem, "Zavarovalnica") != null)
                return "\n                  Zavarovalnica\n                ";
            if (FindCodeAttribute(runtime, contextNode, CopaymentCodeSystem, "Proracun") != null)
                return "\n                  Proračun\n                ";
            // An unmatched code is written as its raw value, or as an empty string when there is
            // no code in this system.
            return GetCodeValue(runtime, contextNode, CopaymentCodeSystem);
        }

        private static string GetCodeValue(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode, string codeSystem)
        {
            // A null code makes FindCodeAttribute accept any code value, so this returns the first
            // code attribute in the given system.
            System.Xml.XPath.XPathNavigator codeAttribute = FindCodeAttribute(runtime, contextNode, codeSystem, null);
            return codeAttribute != null ? codeAttribute.Value : "";
        }

        // Returns the code attribute of the first code element in the given code system; a null code matches any code.
        private static System.Xml.XPath.XPathNavigator FindCodeAttribute(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode, string codeSystem, string code)
        {
            // The iterators are value types; Create resets them, so the inner iterator starts
            // again under each element the outer one yields.
            System.Xml.Xsl.Runtime.ElementContentIterator iterEntry = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterCode = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator codeSystemAttribute = null;
            System.Xml.XPath.XPathNavigator codeAttribute = null;
            iterEntry.Create(contextNode, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (iterEntry.MoveNext())
            {
                iterCode.Create(iterEntry.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                while (iterCode.MoveNext())
                {
                    // The same navigator is reused for each candidate and taken afresh from the
                    // iterator's current node on every pass before it moves onto an attribute.
                    codeSystemAttribute = SyncToNavigator(codeSystemAttribute, iterCode.Current);
                    // An element without the code-system attribute, or with a different system, is
                    // skipped without looking at its code.
                    if (!codeSystemAttribute.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6)) || !string.Equals(codeSystemAttribute.Value, codeSystem))
                        continue;
                    codeAttribute = SyncToNavigator(codeAttribute, iterCode.Current);
                    // An element in the right system that has no code attribute is also skipped.
                    // Search order is document order, so with codes "A" then "B" in the system, a
                    // null code returns "A" and code "B" returns the second one.
                    if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6)) && (code == null || string.Equals(codeAttribute.Value, code)))
                        return codeAttribute;
                }
            }
            // Null means no element matched, and the callers treat it as absent.
            return null;
        }

        private static void WriteRepeatAndFormRows(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode)
        {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence repeatNodes = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("\n              Ponovitve:\n            ");
            output.WriteEndElementUnchecked("td");
            // This cell is opened with the checked writer and its content is written by WriteRepeatCount, so
            // content start is left to the output rather than called here.
            output.WriteStartElementLocalName("td");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("padding-right:60px");
            output.WriteEndAttributeUnchecked();
            // Starting from a default sequence, CreateOrReuse gives each call its own sequence, so
            // repeats from earlier rows do not carry over.
            repeatNodes = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(repeatNodes);
            // The sequence must be filled before WriteRepeatCount reads it, and both happen while
            // the td opened above is still open.
            CollectRepeatNodes(runtime, contextNode, repeatNodes);
            WriteRepeatCount(runtime, repeatNodes);
            // Closes that td with the checked writer, matching the checked start used to open it.
            output.WriteEndElement();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("\n              Farmacevtska oblika:\n            ");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            // The form value is written as found, or empty when none exists.
            output.WriteStringUnchecked(GetPharmaceuticalForm(runtime, contextNode));
            output.WriteEndElementUnchecked("td");
            output.WriteEndElement();
            // The row appears only when an instruction with non-empty text exists; no empty row is
            // written for a missing instruction.
            if (FindPharmacistInstruction(runtime, contextNode, true) != null)
            {
                output.WriteStartElementLocalName("tr");
                output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
                output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
                output.StartElementContentUnchecked();
                output.WriteStartElementUnchecked("td");
                output.StartElementContentUnchecked();
                output.WriteStringUnchecked("\n                Navodilo farmacevtu:\n              ");
                output.WriteEndElementUnchecked("td");
                output.WriteStartElementUnchecked("td");
                // colspan 3 lets the instruction cell fill the width of the three value and label
                // cells that the other rows use after their first label.
                output.WriteStartAttributeUnchecked("colspan");
                output.WriteStringUnchecked("3");
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                // This second search passes requireText as false, so it takes the first
                // instruction text in document order whether it is empty or not.
                System.Xml.XPath.XPathNavigator instruction = FindPharmacistInstruction(runtime, contextNode, false);
                output.WriteStringUnchecked(instruction != null ? instruction.Value : "");
                output.WriteEndElementUnchecked("td");
                output.WriteEndElement();
            }
            // WriteTherapyAndPharmacyRows is called whether or not the instruction row was written.
            WriteTherapyAndPharmacyRows(runtime, contextNode);
        }

        private static void CollectRepeatNodes(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode, System.Xml.Xsl.Runtime.XmlQueryNodeSequence repeatNodes)
        {
            System.Xml.Xsl.Runtime.ElementContentIterator iterEntry = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterRelationship = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterSupply = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterRepeatNumber = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator attribute = null;
            // Walks the same child elements as FindCodeAttribute, then descends through three more
            // child levels selected by atomized name.
            iterEntry.Create(contextNode, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (iterEntry.MoveNext())
            {
                iterRelationship.Create(iterEntry.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                while (iterRelationship.MoveNext())
                {
                    // A single navigator serves all three levels; each level reads its attribute
                    // right after taking the navigator afresh from its iterator's node, so the
                    // outer value is not needed once its check passes.
                    attribute = SyncToNavigator(attribute, iterRelationship.Current);
                    // Only relationship elements whose attribute equals "COMP" are followed; any
                    // other value or a missing attribute prunes that branch.
                    if (!attribute.MoveToAttribute(runtime.GetAtomizedName(20), runtime.GetAtomizedName(6)) || !string.Equals(attribute.Value, "COMP"))
                        continue;
                    iterSupply.Create(iterRelationship.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(1));
                    while (iterSupply.MoveNext())
                    {
                        attribute = SyncToNavigator(attribute, iterSupply.Current);
                        // Under those, only elements whose attribute equals "SPLY" are searched
                        // for repeat elements.
                        if (!attribute.MoveToAttribute(runtime.GetAtomizedName(22), runtime.GetAtomizedName(6)) || !string.Equals(attribute.Value, "SPLY"))
                            continue;
                        iterRepeatNumber.Create(iterSupply.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(1));
                        while (iterRepeatNumber.MoveNext())
                        {
                            attribute = SyncToNavigator(attribute, iterRepeatNumber.Current);
                            // The attribute is cloned into the sequence because the navigator
                            // keeps moving on later passes. Every match is kept in document order,
                            // and the sequence stays empty when none is found.
                            if (attribute.MoveToAttribute(runtime.GetAtomizedName(24), runtime.GetAtomizedName(6)))
                                repeatNodes.AddClone(attribute);
                        }
                    }
                }
            }
        }

        private static string GetPharmaceuticalForm(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode)
        {
            System.Xml.Xsl.Runtime.ElementContentIterator iterEntry = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterConsumable = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterManufacturedProduct = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterManufacturedLabeledDrug = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterFormCode = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator formAttribute = null;
            // Descends five child levels by atomized name, each loop nested in the one before it.
            iterEntry.Create(contextNode, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (iterEntry.MoveNext())
            {
                iterConsumable.Create(iterEntry.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(1));
                while (iterConsumable.MoveNext())
                {
                    iterManufacturedProduct.Create(iterConsumable.Current, runtime.GetAtomizedName(35), runtime.GetAtomizedName(1));
                    while (iterManufacturedProduct.MoveNext())
                    {
                        iterManufacturedLabeledDrug.Create(iterManufacturedProduct.Current, runtime.GetAtomizedName(36), runtime.GetAtomizedName(1));
                        while (iterManufacturedLabeledDrug.MoveNext())
                        {
                            iterFormCode.Create(iterManufacturedLabeledDrug.Current, runtime.GetAtomizedName(37), runtime.GetAtomizedName(1));
                            while (iterFormCode.MoveNext())
                            {
                                formAttribute = SyncToNavigator(formAttribute, iterFormCode.Current);
                                // Returns the first form attribute found in document order; a form
                                // element without it does not stop the search.
                                if (formAttribute.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(6)))
                                    return formAttribute.Value;
                            }
                        }
                    }
                }
            }
            // Empty string when no branch has the attribute, so the cell is written empty.
            return "";
        }

        // Returns the first text element whose act is coded FINSTRUCT; with requireText only a non-empty one.
        private static System.Xml.XPath.XPathNavigator FindPharmacistInstruction(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode, bool requireText)
        {
            System.Xml.Xsl.Runtime.ElementContentIterator iterEntry = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterRelationship = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterAct = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterText = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator iterCode = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator attribute = null;
            System.Xml.XPath.XPathNavigator parent = null;
            iterEntry.Create(contextNode, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (iterEntry.MoveNext())
            {
                iterRelationship.Create(iterEntry.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                while (iterRelationship.MoveNext())
                {
                    attribute = SyncToNavigator(attribute, iterRelationship.Current);
                    // Only relationship elements whose attribute equals "SUBJ" are searched.
                    if (!attribute.MoveToAttribute(runtime.GetAtomizedName(20), runtime.GetAtomizedName(6)) || !string.Equals(attribute.Value, "SUBJ"))
                        continue;
                    iterAct.Create(iterRelationship.Current, runtime.GetAtomizedName(30), runtime.GetAtomizedName(1));
                    while (iterAct.MoveNext())
                    {
                        iterText.Create(iterAct.Current, runtime.GetAtomizedName(31), runtime.GetAtomizedName(1));
                        while (iterText.MoveNext())
                        {
                            // The navigator moves up from the text element to the element that
                            // contains it, whose children are then checked for the code.
                            parent = SyncToNavigator(parent, iterText.Current);
                            if (!parent.MoveToParent())
                                continue;
                            bool isInstruction = false;
                            // Looks for a child of that parent whose attribute equals "FINSTRUCT";
                            // the loop breaks at the first such child.
                            iterCode.Create(parent, runtime.GetAtomizedName(32), runtime.GetAtomizedName(1));
                            while (iterCode.MoveNext())
                            {
                                attribute = SyncToNavigator(attribute, iterCode.Current);
                                if (attribute.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(6)) && string.Equals(attribute.Value, "FINSTRUCT"))
                                {
                                    isInstruction = true;
                                    break;
                                }
                            }
                            // With requireText, an instruction whose text is empty is passed over
                            // and the search goes on, e.g. an empty first instruction and a second
                            // one with text return the second; without it the empty first is
                            // returned.
                            if (isInstruction && (!requireText || !string.Equals(iterText.Current.Value, "")))
                                return iterText.Current;
                        }
                    }
                }
            }
            // Null when no instruction matches, which suppresses the row in
            // WriteRepeatAndFormRows.
            return null;
        }

        /// <summary>
        /// Writes the therapy-type and dose-overrun row and, when a pickup pharmacy is given, the
        /// pharmacy row (WriteTherapyRows); WriteRepeatAndFormRows calls it after its instruction row, so these rows
        /// follow in the same nested table.
        /// </summary>
        private static void WriteTherapyAndPharmacyRows(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode)
        {
            // Passes on the same runtime and context node unchanged, so the rows that follow read
            // from the same node and write into the same output.
            WriteTherapyRows(runtime, contextNode);
        }
    }
}
