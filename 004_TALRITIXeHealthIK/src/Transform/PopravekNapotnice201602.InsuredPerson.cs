/*
 * Writes two parts of the referral form's HTML through the runtime's XmlQueryOutput: the
 * reason-of-referral text after box 8, and the insured-person box 3, which then hands on to
 * WriteHouseNumberAndContacts and WriteNumberValidityAndScopeBoxes. Every value is looked up by
 * FindElement. It walks a path, given as two parallel arrays of atomized-name indices, down from
 * the context node, depth first, and returns the first leaf that matches. FirstValue wraps that
 * search to give the leaf's string value, or an empty string when nothing is found.
 */
using System;
using System.Xml.Xsl.Runtime;

namespace TALRITIX.eHealth.IK.Transform {
  internal static partial class PopravekNapotnice201602 {

    /// <summary>
    /// Writes what follows box 8 in its row. WriteUrgencySection has closed box 8 (box-content and "box left")
    /// before the call and closes the row div after it, so nothing is left open here. The only
    /// content in this class for this place is WriteReferralReason's reason-of-referral text, which nothing else
    /// calls; it is written straight into the row, with no box of its own.
    /// </summary>
    private static void WriteAfterUrgencyBox(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input) {
      WriteReferralReason(runtime, input);
    }

    /// <summary>
    /// Writes at most one label. It tests the same element path against a fixed series of values in
    /// order, and the first value found wins. When the input holds several of them, only the
    /// earliest in this list is written; when it holds none, nothing is written. Each test walks
    /// the tree again from input.
    /// </summary>
    private static void WriteReferralReason(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input) {
      XmlQueryOutput output = runtime.Output;
      // FindElement reads these arrays in step, one pair per path level, so they must have the
      // same length; each number is an index passed to runtime.GetAtomizedName.
      int[] localNames = { 0, 8, 18, 41, 5, 15, 16 };
      int[] namespaceUris = { 1, 1, 1, 1, 1, 1, 1 };
      if (FindElement(runtime, input, localNames, namespaceUris, 0, "") != null) {
        return;
      }
      if (FindElement(runtime, input, localNames, namespaceUris, 0, "at0.0.4") != null) {
        // The leading newline and the trailing spaces are written as part of the text, around the
        // label.
        output.WriteStringUnchecked("\nBOLEZEN PREVENTIVA\n     ");
      }
      else if (FindElement(runtime, input, localNames, namespaceUris, 0, "at0.0.5") != null) {
        output.WriteStringUnchecked("\nPOŠKODBA IZVEN DELA\n     ");
      }
      else if (FindElement(runtime, input, localNames, namespaceUris, 0, "at0.0.6") != null) {
        output.WriteStringUnchecked("\nPOKLICNA BOLEZEN\n     ");
      }
      else if (FindElement(runtime, input, localNames, namespaceUris, 0, "at0.0.7") != null) {
        output.WriteStringUnchecked("\nPOŠKODBA PRI DELU\n     ");
      }
      else if (FindElement(runtime, input, localNames, namespaceUris, 0, "at0.0.8") != null) {
        output.WriteStringUnchecked("\nPOŠKODBA PO TRETJI OSEBI IZVEN DELA\n     ");
      }
      else if (FindElement(runtime, input, localNames, namespaceUris, 0, "at0.0.9") != null) {
        output.WriteStringUnchecked("\nTRANSPLANTACIJA\n     ");
      }
    }

    /// <summary>
    /// Opens the outer box div and its box-content div and writes five labelled values separated by
    /// br elements. WriteHouseNumberAndContacts then adds to the same box-content. Both divs are
    /// closed before WriteNumberValidityAndScopeBoxes writes the boxes that follow, outside this
    /// one.
    /// </summary>
    private static void WriteInsuredPersonBox(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input) {
      XmlQueryOutput output = runtime.Output;
      output.WriteStartElementLocalName("div");
      // The namespace declarations are put on the outer div, so they are in scope for everything
      // this box holds.
      output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
      output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
      output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
      output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
      output.WriteStartAttributeUnchecked("class");
      output.WriteStringUnchecked("box left");
      output.WriteEndAttributeUnchecked();
      output.WriteStartAttributeUnchecked("style");
      output.WriteStringUnchecked("height:100%;");
      output.WriteEndAttributeUnchecked();
      output.StartElementContentUnchecked();
      output.WriteStartElementUnchecked("div");
      output.WriteStartAttributeUnchecked("class");
      output.WriteStringUnchecked("box-title");
      output.WriteEndAttributeUnchecked();
      output.StartElementContentUnchecked();
      output.WriteStringUnchecked("3 - ZAVAROVANA OSEBA");
      output.WriteEndElementUnchecked("div");
      output.WriteStartElementLocalName("div");
      output.WriteStartAttributeUnchecked("class");
      output.WriteStringUnchecked("box-content");
      output.WriteEndAttributeUnchecked();
      output.StartElementContentUnchecked();
      output.WriteStartElementUnchecked("b");
      output.StartElementContentUnchecked();
      output.WriteStringUnchecked("Št. zavar. osebe: ");
      output.WriteEndElementUnchecked("b");
      // A missing element gives an empty string, so the label is still written with nothing after
      // it.
      output.WriteStringUnchecked(FirstValue(runtime, input, new int[] { 0, 2, 42, 43, 5 }, new int[] { 1, 1, 1, 1, 1 }));
      output.WriteStartElementUnchecked("br");
      output.StartElementContentUnchecked();
      output.WriteEndElementUnchecked("br");
      output.WriteStartElementUnchecked("b");
      output.StartElementContentUnchecked();
      output.WriteStringUnchecked("Datum rojstva: ");
      output.WriteEndElementUnchecked("b");
      // The last path step uses namespace index 6, where every other step uses 1.
      string birthDate = FirstValue(runtime, input, new int[] { 0, 2, 44, 45, 5, 5 }, new int[] { 1, 1, 1, 1, 1, 6 });
      // The substring is 1-based and keeps characters 1 to 19, so 1980-05-17T00:00:00Z becomes
      // 1980-05-17T00:00:00. That is then formatted as day.month.year, giving 17.05.1980.
      output.WriteStringUnchecked(XsltFunctions.MSFormatDateTime(XsltFunctions.Substring(birthDate, 1d, 19d), "dd.MM.yyyy", "", true));
      output.WriteStartElementUnchecked("br");
      output.StartElementContentUnchecked();
      output.WriteEndElementUnchecked("br");
      output.WriteStartElementUnchecked("b");
      output.StartElementContentUnchecked();
      output.WriteStringUnchecked("Priimek:");
      output.WriteEndElementUnchecked("b");
      output.WriteStringUnchecked(FirstValue(runtime, input, new int[] { 0, 2, 44, 46, 47, 48, 49, 5 }, new int[] { 1, 1, 1, 1, 1, 1, 1, 1 }));
      output.WriteStartElementUnchecked("br");
      output.StartElementContentUnchecked();
      output.WriteEndElementUnchecked("br");
      output.WriteStartElementUnchecked("b");
      output.StartElementContentUnchecked();
      output.WriteStringUnchecked("Ime:");
      output.WriteEndElementUnchecked("b");
      // Surname and given name share every path step except the last-but-one index, which is 49
      // for the surname and 50 for the given name.
      output.WriteStringUnchecked(FirstValue(runtime, input, new int[] { 0, 2, 44, 46, 47, 48, 50, 5 }, new int[] { 1, 1, 1, 1, 1, 1, 1, 1 }));
      output.WriteStartElementUnchecked("br");
      output.StartElementContentUnchecked();
      output.WriteEndElementUnchecked("br");
      output.WriteStartElementUnchecked("b");
      output.StartElementContentUnchecked();
      output.WriteStringUnchecked("Naslov:");
      output.WriteEndElementUnchecked("b");
      // The address path starts with the same three steps (0, 8, 18) as the reason-of-referral
      // path, not with the 0, 2 prefix the person fields use.
      output.WriteStringUnchecked(FirstValue(runtime, input, new int[] { 0, 8, 18, 51, 52, 53, 54, 55, 5 }, new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 }));
      // This runs while box-content is still open, so what it writes lands inside this box.
      WriteHouseNumberAndContacts(runtime, input);
      // The first call closes box-content and the second closes the outer box div.
      output.WriteEndElement();
      output.WriteEndElement();
      WriteNumberValidityAndScopeBoxes(runtime, input);
    }

    /// <summary>
    /// Passing null as the expected value means the first leaf reached along the path is taken,
    /// whatever its value.
    /// </summary>
    private static string FirstValue(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input, int[] localNames, int[] namespaceUris) {
      System.Xml.XPath.XPathNavigator found = FindElement(runtime, input, localNames, namespaceUris, 0, null);
      return found != null ? found.Value : "";
    }

    /// <summary>
    /// Depth-first search. At each level it iterates the context's child elements named by index
    /// depth and recurses into each one until the last index. It returns the first leaf whose value
    /// equals expectedValue, or any leaf when that is null, and returns null if no branch reaches a
    /// match. Callers start with depth 0.
    /// </summary>
    private static System.Xml.XPath.XPathNavigator FindElement(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, int[] localNames, int[] namespaceUris, int depth, string expectedValue) {
      ElementContentIterator iterator = new ElementContentIterator();
      iterator.Create(context, runtime.GetAtomizedName(localNames[depth]), runtime.GetAtomizedName(namespaceUris[depth]));
      while (iterator.MoveNext()) {
        // Only the final path step is compared with expectedValue; the earlier steps only have to
        // exist.
        if (depth < localNames.Length - 1) {
          System.Xml.XPath.XPathNavigator found = FindElement(runtime, iterator.Current, localNames, namespaceUris, depth + 1, expectedValue);
          // A branch without a match is abandoned and the next same-named sibling is searched, so
          // a match under the second of two children is still found.
          if (found != null) {
            return found;
          }
        }
        else if (expectedValue == null || string.Equals(iterator.Current.Value, expectedValue)) {
          return iterator.Current;
        }
      }
      return null;
    }
  }
}
