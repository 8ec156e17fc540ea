/*
 * Renders parts of an HTML prescription table from HL7 v3 XML by writing straight to the XSLT
 * runtime's output writer. FindAttribute walks a fixed chain of child element names depth-first
 * from the current node. It returns the first attribute that passes an optional code-system check
 * and an optional value test, and FindCode fixes that chain and attribute for coded entries. The
 * Write methods emit cells, rows or bare text to runtime.Output. They pick display text by probing
 * the same code system several times with different value tests, taking the current node as the
 * context for every search.
 */
namespace TALRITIX.eHealth.IK.Transform {
using System;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;

#pragma warning disable 1591

internal static partial class PaketReceptov {

    /// <summary>
    /// Each array lists atomized-name indices, one per level, that FindAttribute descends in order;
    /// the last entry names the elements whose attributes are tested. The arrays are shared by all
    /// calls and are only read.
    /// </summary>
    private static readonly int[] EntryPath = { 18, 4 };
    private static readonly int[] PharmacyPath = { 18, 38, 39, 10, 12 };
    private static readonly int[] NamePath = { 18, 40 };

    /// <summary>
    /// Depth-first search: at level depth it iterates the children of context selected by
    /// path[depth], recursing into each until the last level, where MatchAttribute decides. The
    /// first non-null result returns at once, so document order picks the winner when several
    /// elements qualify. It yields null when a level has no such child or nothing passes. With
    /// EntryPath (length 2), depth 0 visits the first-level children and depth 1 tests each of
    /// their matching children in turn.
    /// </summary>
    private static XPathNavigator FindAttribute(XmlQueryRuntime runtime, XPathNavigator context, int[] path, int depth, string codeSystem, int attributeName, Func<string, bool> accept) {
        ElementContentIterator children = default(ElementContentIterator);
        children.Create(context, runtime.GetAtomizedName(path[depth]), runtime.GetAtomizedName(1));
        while (children.MoveNext()) {
            XPathNavigator found;
            // Only elements at the last path level are tested; intermediate elements are never
            // matched themselves.
            if (depth + 1 < path.Length) {
                found = FindAttribute(runtime, children.Current, path, depth + 1, codeSystem, attributeName, accept);
            }
            else {
                found = MatchAttribute(runtime, children.Current, codeSystem, attributeName, accept);
            }
            if (found != null) {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Works on clones, so element stays where it is for the second lookup and for the caller. It
    /// returns the attribute navigator itself, so callers read its Value.
    /// </summary>
    private static XPathNavigator MatchAttribute(XmlQueryRuntime runtime, XPathNavigator element, string codeSystem, int attributeName, Func<string, bool> accept) {
        // A null codeSystem skips the system check entirely. Otherwise the system attribute must
        // exist and equal codeSystem exactly, using string.Equals' ordinal comparison.
        if (codeSystem != null) {
            XPathNavigator system = element.Clone();
            if (!system.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6)) || !string.Equals(system.Value, codeSystem)) {
                return null;
            }
        }
        XPathNavigator attribute = element.Clone();
        if (!attribute.MoveToAttribute(runtime.GetAtomizedName(attributeName), runtime.GetAtomizedName(6))) {
            return null;
        }
        // A null accept lets any value through, including an empty one; callers pass null to fetch
        // the raw value after the named options have failed.
        if (accept != null && !accept(attribute.Value)) {
            return null;
        }
        return attribute;
    }

    /// <summary>
    /// Every coded lookup uses EntryPath and attribute index 7, so lookups differ only by code
    /// system and value test. Because the first qualifying element wins, a "not equal" test can
    /// succeed on a different element than an "equal" test within the same entry.
    /// </summary>
    private static XPathNavigator FindCode(XmlQueryRuntime runtime, XPathNavigator context, string codeSystem, Func<string, bool> accept) {
        return FindAttribute(runtime, context, EntryPath, 0, codeSystem, 7, accept);
    }

    /// <summary>
    /// Writes a row with the therapy type and the dose-overrun flag. If a non-empty code is found
    /// along PharmacyPath, it then writes a second row holding that value and two empty cells.
    /// Labels are fixed strings whose surrounding whitespace is written verbatim.
    /// </summary>
    private static void WriteTherapyRows(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElementLocalName("tr");
        output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
        output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("td");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("\n              Tip terapije:\n            ");
        output.WriteEndElementUnchecked("td");
        output.WriteStartElementUnchecked("td");
        output.WriteStartAttributeUnchecked("style");
        output.WriteStringUnchecked("padding-right:60px");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        string therapyType;
        // Known values map to display text with the diacritic added, so Kronicna becomes Kronična.
        // Any other value in this system is written as is, and when no coded element exists the
        // cell is empty. Up to three searches run for this one cell.
        if (FindCode(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.14", value => string.Equals(value, "Akutna")) != null) {
            therapyType = "\n                  Akutna\n                ";
        }
        else if (FindCode(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.14", value => string.Equals(value, "Kronicna")) != null) {
            therapyType = "\n                  Kronična\n                ";
        }
        else {
            XPathNavigator therapyCode = FindCode(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.14", null);
            therapyType = therapyCode != null ? therapyCode.Value : "";
        }
        output.WriteStringUnchecked(therapyType);
        output.WriteEndElementUnchecked("td");
        output.WriteStartElementUnchecked("td");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("\n              Prekoračitev odmerka:\n            ");
        output.WriteEndElementUnchecked("td");
        // Uses the checked writer because whether content is started depends on which tests pass;
        // if neither finds a code, the td is closed empty.
        output.WriteStartElementLocalName("td");
        // The two tests are independent: if one coded element equals D and another does not, both
        // DA and NE are written into the cell.
        if (FindCode(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.26", value => string.Equals(value, "D")) != null) {
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("\n                DA\n              ");
        }
        // Checked WriteString is used here because content may or may not have been started by the
        // DA branch above.
        if (FindCode(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.26", value => !string.Equals(value, "D")) != null) {
            output.WriteString("\n                NE\n              ");
        }
        // The first call closes the flag cell and the second closes the row opened at the start of
        // the method.
        output.WriteEndElement();
        output.WriteEndElement();
        // The value test rejects empty strings, so a pharmacy code that is present but empty adds
        // no row.
        if (FindAttribute(runtime, current, PharmacyPath, 0, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.3", 7, value => !string.Equals(value, "")) != null) {
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("\n                Izbrana lekarna za dvig:\n              ");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("padding-right:60px");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // Repeats the search without the value test and returns the first element in the
            // system. If an earlier element holds an empty value, that empty value is written even
            // though a later element made the test above pass.
            XPathNavigator pharmacy = FindAttribute(runtime, current, PharmacyPath, 0, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.3", 7, null);
            output.WriteStringUnchecked(pharmacy != null ? pharmacy.Value : "");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("td");
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes one cell joining attributes 24 and 26 of elements along NamePath with a non-breaking
    /// space, with no code-system check. Each part is searched separately, so the two parts can
    /// come from different elements. A missing part becomes an empty string, and the separator is
    /// still written.
    /// </summary>
    private static void WriteCombinedValueCell(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElementLocalName("td");
        output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
        output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
        output.StartElementContentUnchecked();
        XPathNavigator firstPart = FindAttribute(runtime, current, NamePath, 0, null, 24, null);
        output.WriteStringUnchecked(firstPart != null ? firstPart.Value : "");
        output.WriteStringUnchecked("\u00A0");
        XPathNavigator secondPart = FindAttribute(runtime, current, NamePath, 0, null, 26, null);
        output.WriteStringUnchecked(secondPart != null ? secondPart.Value : "");
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes only text, which lands in whatever element the caller has open. Nothing is written
    /// when no code exists or every coded value is NeodvisnoOdHrane. Otherwise it writes a
    /// non-breaking space, then the label of the first recognised value, checked in the fixed order
    /// NaTesce, PredJedjo, MedJedjo, PoJedi, PredSpanjem. An unrecognised value leaves only the
    /// space.
    /// </summary>
    private static void WriteIntakeTiming(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        if (FindCode(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.47", value => !string.Equals(value, "NeodvisnoOdHrane")) == null) {
            return;
        }
        output.WriteString("\n                \u00A0\n                ");
        if (FindCode(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.47", value => string.Equals(value, "NaTesce")) != null) {
            output.WriteString("\n                    na tešče\n                  ");
        }
        else if (FindCode(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.47", value => string.Equals(value, "PredJedjo")) != null) {
            output.WriteString("\n                    pred jedjo\n                  ");
        }
        else if (FindCode(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.47", value => string.Equals(value, "MedJedjo")) != null) {
            output.WriteString("\n                    med jedjo\n                  ");
        }
        else if (FindCode(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.47", value => string.Equals(value, "PoJedi")) != null) {
            output.WriteString("\n                    po jedi\n                  ");
        }
        else if (FindCode(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.47", value => string.Equals(value, "PredSpanjem")) != null) {
            output.WriteString("\n                    pred spanjem\n                  ");
        }
    }

    /// <summary>
    /// Writes two bordered, centred cells: urgency, and the prescription type spanning two columns.
    /// The urgency cell uses the checked writer for the same reason as the dose flag, since only
    /// the D branch starts content explicitly. Both Nujno and Normalno can appear when the entry
    /// has differing codes.
    /// </summary>
    private static void WriteUrgencyAndTypeCells(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElementLocalName("td");
        output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
        output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
        output.WriteStartAttributeUnchecked("style");
        output.WriteStringUnchecked("border:1px solid #000000;");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("align");
        output.WriteStringUnchecked("center");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("width");
        output.WriteStringUnchecked("100");
        output.WriteEndAttributeUnchecked();
        // Nujno is wrapped in a b element; Normalno below is plain text.
        if (FindCode(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.12", value => string.Equals(value, "D")) != null) {
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Nujno");
            output.WriteEndElementUnchecked("b");
        }
        if (FindCode(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.12", value => !string.Equals(value, "D")) != null) {
            output.WriteString("\n            Normalno\n          ");
        }
        output.WriteEndElement();
        output.WriteStartElementLocalName("td");
        output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
        output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
        output.WriteStartAttributeUnchecked("colspan");
        output.WriteStringUnchecked("2");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("style");
        output.WriteStringUnchecked("border:1px solid #000000;");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("align");
        output.WriteStringUnchecked("center");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("width");
        output.WriteStringUnchecked("100");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        string prescriptionType;
        // Same mapping scheme as the therapy type: known values get fixed display text, other
        // values are written raw, and a missing code leaves the cell empty.
        if (FindCode(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.1", value => string.Equals(value, "ZeleniRecept")) != null) {
            prescriptionType = "\n            Zeleni recept\n          ";
        }
        else if (FindCode(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.1", value => string.Equals(value, "BeliRecept")) != null) {
            prescriptionType = "\n            Beli recept\n          ";
        }
        else {
            XPathNavigator typeCode = FindCode(runtime, current, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.1", null);
            prescriptionType = typeCode != null ? typeCode.Value : "";
        }
        output.WriteStringUnchecked(prescriptionType);
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the urgency cell and the prescription-type cell (colspan 2) of an entry's first row
    /// (WriteUrgencyAndTypeCells); WriteEntryRows calls it while that row is open and closes the row after.
    /// </summary>
    private static void WriteFirstRowUrgencyAndType(XmlQueryRuntime runtime, XPathNavigator current) {
        WriteUrgencyAndTypeCells(runtime, current);
    }

    /// <summary>
    /// Content of the wide medicine cell (rowspan 3, width 575) that WriteEntryRows opens before calling this
    /// and closes after it. What the cell shows is not known from these files, so this writes
    /// nothing and the cell stays empty.
    /// </summary>
    private static void WriteMedicineCellContent(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
    }
}

#pragma warning restore 1591
}
