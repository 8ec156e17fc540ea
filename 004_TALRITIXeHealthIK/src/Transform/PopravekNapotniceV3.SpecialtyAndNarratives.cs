/*
 * Renders part of a referral document as HTML-style markup from an XML source through the XSLT
 * query runtime. It writes a header row with the referral type and the issue date, then four
 * titled narrative boxes, then the history sections. WriteSpecialtyRow sets the order: it opens
 * the row, hands off the date span, closes the row, and then calls WriteNarrativeBoxes, which ends
 * by calling the history sections. Each writer therefore relies on the element nesting the
 * previous one leaves open or closed on the shared runtime.Output. Values are found by
 * FindElement, a depth-first walk over child elements named by atomized-name indexes, and
 * FirstValue turns the match into text or an empty string.
 */
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

namespace TALRITIX.eHealth.IK.Transform
{
  internal static partial class PopravekNapotniceV3
  {
    /// <summary>
    /// Writes the header row with the referral type label, hands the rest of the row to CallIssueDate, closes
    /// the row, then calls WriteNarrativeBoxes for the numbered sections. The row must be closed before WriteNarrativeBoxes runs,
    /// because WriteNarrativeBoxes starts sibling divs.
    /// </summary>
    private static void WriteSpecialtyRow(XmlQueryRuntime runtime, XPathNavigator current)
    {
      // All writes go through this one output stream, so the start and end calls in this method,
      // CallIssueDate and WriteNarrativeBoxes must balance as a single sequence.
      XmlQueryOutput output = runtime.Output;
      // Opened with the checked call; its matching close is the checked WriteEndElement after
      // CallIssueDate, while the inner span and b use unchecked pairs closed by name.
      output.WriteStartElementLocalName("div");
      // These declarations use the checked writer, unlike the ones in WriteNarrativeBoxes, because this is the
      // first element this method emits.
      output.WriteNamespaceDeclaration("oe", "http://schemas.openehr.org/v1");
      output.WriteNamespaceDeclaration("r", "http://schemas.oceanehr.com/templates");
      output.WriteNamespaceDeclaration("ms", "urn:schemas-microsoft-com:xslt");
      output.WriteNamespaceDeclaration("dt", "urn:schemas-microsoft-com:datatypes");
      // Attributes must be written before StartElementContentUnchecked; once content has started,
      // no more attributes can go on this div.
      output.WriteStartAttributeUnchecked("style");
      output.WriteStringUnchecked("width:830px;margin-top:10px;");
      output.WriteEndAttributeUnchecked();
      output.StartElementContentUnchecked();
      output.WriteStartElementUnchecked("span");
      output.WriteStartAttributeUnchecked("style");
      output.WriteStringUnchecked("float:left;");
      output.WriteEndAttributeUnchecked();
      output.StartElementContentUnchecked();
      output.WriteStartElementUnchecked("b");
      output.StartElementContentUnchecked();
      output.WriteStringUnchecked("Vrsta specialnosti napotnega zdravnika: ");
      output.WriteEndElementUnchecked("b");
      // Each entry is an index passed to runtime.GetAtomizedName for one level of the
      // child-element walk, and no namespace array is given, so every level uses namespace index
      // 1. With nine entries, the value test happens at depth 8.
      int[] referralTypePath = { 0, 8, 9, 10, 24, 25, 5, 15, 16 };
      // The four codes are tried in this order and the first match wins, with each attempt walking
      // the tree again from current. For example, a leaf valued "at0.6" is found on the third walk
      // and gives "NAPOTNI" after two failed walks. If nothing matches, the bold label is followed
      // by no text.
      if (PopravekNapotniceV3.FindElement(runtime, current, referralTypePath, null, 0, "at0.4") != null)
        output.WriteStringUnchecked("OSEBNI");
      else if (PopravekNapotniceV3.FindElement(runtime, current, referralTypePath, null, 0, "at0.5") != null)
        output.WriteStringUnchecked("NADOMESTNI");
      else if (PopravekNapotniceV3.FindElement(runtime, current, referralTypePath, null, 0, "at0.6") != null)
        output.WriteStringUnchecked("NAPOTNI");
      else if (PopravekNapotniceV3.FindElement(runtime, current, referralTypePath, null, 0, "at0.7") != null)
        output.WriteStringUnchecked("NMP");
      // Closes the left-floated span, so the span that CallIssueDate writes becomes its sibling
      // inside the same row.
      output.WriteEndElementUnchecked("span");
      PopravekNapotniceV3.CallIssueDate(runtime, current);
      // Closes the outer div opened at the top of this method. It comes after CallIssueDate, so whatever CallIssueDate
      // writes lands inside this row.
      output.WriteEndElement();
      PopravekNapotniceV3.WriteNarrativeBoxes(runtime, current);
    }

    /// <summary>
    /// Writes sections 1, 2, a combined 5/3/4 box and 6. Each is an outer margin div around a
    /// box-white div, which holds a box-title and a box-content div. The text comes from FirstValue
    /// on a path under current, so a missing element leaves box-content empty instead of dropping
    /// the box. The outer div is opened with WriteStartElementLocalName and closed with checked
    /// WriteEndElement, while the inner divs are closed unchecked by name.
    /// </summary>
    private static void WriteNarrativeBoxes(XmlQueryRuntime runtime, XPathNavigator current)
    {
      XmlQueryOutput output = runtime.Output;
      output.WriteStartElementLocalName("div");
      output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
      output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
      output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
      output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
      output.WriteStartAttributeUnchecked("style");
      output.WriteStringUnchecked("width:830px;margin-top:10px;");
      output.WriteEndAttributeUnchecked();
      output.StartElementContentUnchecked();
      output.WriteStartElementUnchecked("div");
      output.WriteStartAttributeUnchecked("style");
      output.WriteStringUnchecked("width:830px;");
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
      XmlQueryOutput xmlQueryOutput1 = output;
      // This is the only lookup here that passes a namespace array. Levels 0 to 5 use index 1, the
      // same as the null default, and only the last level uses index 6. Both arrays have seven
      // entries, as FindElement needs.
      string str = PopravekNapotniceV3.FirstValue(runtime, current, new int[] { 0, 18, 19, 20, 26, 5, 5 }, new int[] { 1, 1, 1, 1, 1, 1, 6 });
      xmlQueryOutput1.WriteStringUnchecked(str);
      // Closes box-content and then box-white, and the WriteEndElement below ends the outer margin
      // div, so all three levels of this box are closed before the next one starts.
      output.WriteEndElementUnchecked("div");
      output.WriteEndElementUnchecked("div");
      output.WriteEndElement();
      output.WriteStartElementLocalName("div");
      output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
      output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
      output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
      output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
      output.WriteStartAttributeUnchecked("style");
      output.WriteStringUnchecked("width:830px;margin-top:10px;");
      output.WriteEndAttributeUnchecked();
      output.StartElementContentUnchecked();
      output.WriteStartElementUnchecked("div");
      output.WriteStartAttributeUnchecked("style");
      output.WriteStringUnchecked("width:830px;");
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
      XmlQueryOutput xmlQueryOutput2 = output;
      // The path shares its first four indexes with section 1 and differs at the fifth. The search
      // starts again from current and does not reuse the earlier walk.
      string str1 = PopravekNapotniceV3.FirstValue(runtime, current, new int[] { 0, 18, 19, 20, 27, 5 }, null);
      xmlQueryOutput2.WriteStringUnchecked(str1);
      output.WriteEndElementUnchecked("div");
      output.WriteEndElementUnchecked("div");
      output.WriteEndElement();
      output.WriteStartElementLocalName("div");
      output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
      output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
      output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
      output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
      output.WriteStartAttributeUnchecked("style");
      output.WriteStringUnchecked("width:830px; margin-top:10px;");
      output.WriteEndAttributeUnchecked();
      output.StartElementContentUnchecked();
      output.WriteStartElementUnchecked("div");
      output.WriteStartAttributeUnchecked("style");
      output.WriteStringUnchecked("width:830px;");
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
      // One box carries three numbered sections, titled in the order 5, 3, 4 and filled from a
      // single lookup.
      output.WriteStringUnchecked("5. Opravljene diagnostične preiskave pred napotitvijo, 3. Ključne najdbe pri kliničnem pregledu, 4. Ključni nenormalni laboratorijski izvidi");
      output.WriteEndElementUnchecked("div");
      output.WriteStartElementUnchecked("div");
      output.WriteStartAttributeUnchecked("class");
      output.WriteStringUnchecked("box-content");
      output.WriteEndAttributeUnchecked();
      output.StartElementContentUnchecked();
      XmlQueryOutput xmlQueryOutput3 = output;
      string str2 = PopravekNapotniceV3.FirstValue(runtime, current, new int[] { 0, 18, 19, 20, 28, 5 }, null);
      xmlQueryOutput3.WriteStringUnchecked(str2);
      output.WriteEndElementUnchecked("div");
      output.WriteEndElementUnchecked("div");
      output.WriteEndElement();
      output.WriteStartElementLocalName("div");
      output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
      output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
      output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
      output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
      output.WriteStartAttributeUnchecked("style");
      output.WriteStringUnchecked("width:830px;margin-top:10px;");
      output.WriteEndAttributeUnchecked();
      output.StartElementContentUnchecked();
      output.WriteStartElementUnchecked("div");
      output.WriteStartAttributeUnchecked("style");
      output.WriteStringUnchecked("width:830px;");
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
      output.WriteStringUnchecked("6. Potek dosedanjega zdravljenja");
      output.WriteEndElementUnchecked("div");
      output.WriteStartElementUnchecked("div");
      output.WriteStartAttributeUnchecked("class");
      output.WriteStringUnchecked("box-content");
      output.WriteEndAttributeUnchecked();
      output.StartElementContentUnchecked();
      XmlQueryOutput xmlQueryOutput4 = output;
      // Same shape as sections 2 and the 5/3/4 box: null namespaces, and only the fifth index
      // differs, so each box reads a different sibling branch under the same four-level prefix.
      string str3 = PopravekNapotniceV3.FirstValue(runtime, current, new int[] { 0, 18, 19, 20, 29, 5 }, null);
      xmlQueryOutput4.WriteStringUnchecked(str3);
      output.WriteEndElementUnchecked("div");
      output.WriteEndElementUnchecked("div");
      output.WriteEndElement();
      // CallHistorySections runs after all four sections are closed, so its output follows them as siblings.
      PopravekNapotniceV3.CallHistorySections(runtime, current);
    }

    /// <summary>
    /// Follows the four sections of WriteNarrativeBoxes as siblings: sections 7 to 10 (vaccinations, family
    /// history, medicines, allergies), each a closed box from WriteHistorySections.
    /// </summary>
    private static void CallHistorySections(XmlQueryRuntime runtime, XPathNavigator current)
    {
      // Passes the same runtime and context node, so the history sections search from the same
      // node as the boxes above.
      PopravekNapotniceV3.WriteHistorySections(runtime, current);
    }

    /// <summary>
    /// The rest of WriteSpecialtyRow's header row, after the left-floated specialty span: the right-floated
    /// span with the issue date. WriteIssueDate closes its span, so the row is left open for WriteSpecialtyRow
    /// to close.
    /// </summary>
    private static void CallIssueDate(XmlQueryRuntime runtime, XPathNavigator current)
    {
      PopravekNapotniceV3.WriteIssueDate(runtime, current);
    }

    /// <summary>
    /// Written inside IzvajalecV3's row, after the "box left" provider box is closed: box 2, the
    /// doctor box ("box right"), which then calls WriteInsuredPersonAndPeriod. Both boxes are closed again before this
    /// returns, so IzvajalecV3's WriteEndElement still closes its row.
    /// </summary>
    private static void CallDoctorBox(XmlQueryRuntime runtime, XPathNavigator current)
    {
      PopravekNapotniceV3.WriteDoctorBox(runtime, current);
    }

    /// <summary>
    /// Written after the doctor box, still inside IzvajalecV3's row: the insured person's data
    /// (WriteInsuredPersonContent's box-content div, which goes on through WriteGenderAndAddress and WritePostCodeTownAndContacts), then the period code from WriteValidityPeriod,
    /// which may write nothing. Nothing is left open.
    /// </summary>
    private static void WriteInsuredPersonAndPeriod(XmlQueryRuntime runtime, XPathNavigator current)
    {
      PopravekNapotniceV3.WriteInsuredPersonContent(runtime, current);
      PopravekNapotniceV3.WriteValidityPeriod(runtime, current);
    }

    /// <summary>
    /// Asks FindElement with no required value, so the first element reached along the path wins.
    /// XPathNavigator.Value of an element concatenates all its descendant text, so any nested
    /// markup under the match is flattened to plain text. Returns "" rather than null when the path
    /// matches nothing, so callers can write the result directly.
    /// </summary>
    private static string FirstValue(XmlQueryRuntime runtime, XPathNavigator context, int[] names, int[] namespaces)
    {
      XPathNavigator found = PopravekNapotniceV3.FindElement(runtime, context, names, namespaces, 0, null);
      return found != null ? found.Value : "";
    }

    /// <summary>
    /// Depth-first search. At level depth it iterates context's child elements whose local name is
    /// names[depth] and whose namespace is namespaces[depth], or index 1 when namespaces is null.
    /// Earlier levels recurse into each matching child in document order and return the first
    /// non-null result, so a branch that fails is abandoned and the next sibling is tried.
    /// </summary>
    private static XPathNavigator FindElement(XmlQueryRuntime runtime, XPathNavigator context, int[] names, int[] namespaces, int depth, string requiredValue)
    {
      ElementContentIterator iterator = new ElementContentIterator();
      // names must be non-empty, because names[depth] is read before any check. When namespaces is
      // given, it needs at least as many entries as names.
      int namespaceIndex = namespaces == null ? 1 : namespaces[depth];
      iterator.Create(context, runtime.GetAtomizedName(names[depth]), runtime.GetAtomizedName(namespaceIndex));
      while (iterator.MoveNext())
      {
        // With a nine-entry path, depths 0 to 7 only recurse and depth 8 applies the value test,
        // so requiredValue never filters intermediate elements.
        if (depth == names.Length - 1)
        {
          // string.Equals is ordinal and case-sensitive, so "at0.4" does not match a value in
          // different case or one with surrounding whitespace. With requiredValue null, the first
          // child at the last level is returned whatever its value.
          if (requiredValue == null || string.Equals(iterator.Current.Value, requiredValue))
            return iterator.Current;
        }
        else
        {
          // Recursion depth equals the path length, and each call creates its own iterator, so the
          // outer loop resumes correctly after a failed branch.
          XPathNavigator found = PopravekNapotniceV3.FindElement(runtime, iterator.Current, names, namespaces, depth + 1, requiredValue);
          if (found != null)
            return found;
        }
      }
      // Reached when no child at this level matched or every matching child's subtree returned
      // null. The caller then moves on to its next sibling.
      return null;
    }
  }
}
