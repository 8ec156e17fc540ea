/*
 * Renders the patient part of the referral's HTML output by reading values out of the input
 * document and writing them to the XmlQueryRuntime's output stream. Every lookup goes through
 * FindElementAtPath, a depth-first walk over child elements named by pairs of indexes into the
 * runtime's atomized-name table. SelectValueAtPath turns the first match into a string, or "" when
 * there is none. CodeExistsAtPath asks whether some element at the path holds an exact code.
 * WriteInsuredPersonContent opens a div, and WriteGenderAndAddress and
 * WritePostCodeTownAndContacts write inside it in sequence before it is closed.
 */
using System;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

namespace TALRITIX.eHealth.IK.Transform
{
	internal static partial class NapotnicaV3
	{
		
		private static void WriteValidityPeriod(XmlQueryRuntime xmlQueryRuntime, XPathNavigator navigatorRoot)
		{
			
			XmlQueryOutput xmlQueryOutput = xmlQueryRuntime.Output;
			// Each step i pairs the local name at index valuePath[i] with the namespace at index
			// valueNamespaces[i], so the two arrays must be the same length.
			int[] valuePath = new[] { 0, 8, 22, 44, 45, 5, 5 };
			int[] valueNamespaces = new[] { 1, 1, 1, 1, 1, 1, 1 };
			// Shares its first four steps with valuePath and branches at 46 instead of 45.
			int[] codePath = new[] { 0, 8, 22, 44, 46, 5, 15, 16 };
			int[] codeNamespaces = new[] { 1, 1, 1, 1, 1, 1, 1, 1 };
			string value = SelectValueAtPath(xmlQueryRuntime, navigatorRoot, valuePath, valueNamespaces);
			// Translate deletes every 'P' and 'M' character, so "P99M" becomes "99" and passes
			// this test, while "P6M" becomes "6" and does not.
			if (string.Equals(XsltFunctions.Translate(value, "PM", ""), "99")
				&& CodeExistsAtPath(xmlQueryRuntime, navigatorRoot, codePath, codeNamespaces, "at0.0.0.66"))
			{
				return;
			}
			if (CodeExistsAtPath(xmlQueryRuntime, navigatorRoot, codePath, codeNamespaces, "at0.0.0.65"))
			{
				return;
			}
			if (CodeExistsAtPath(xmlQueryRuntime, navigatorRoot, codePath, codeNamespaces, "at0.0.0.66"))
			{
				xmlQueryOutput.WriteStringUnchecked(XsltFunctions.Translate(value, "PM", ""));
			}
		}
		
		/// <summary>
		/// The labels and values here are plain text runs between bold labels and br elements. A
		/// missing input value yields "" after its label, not an omitted line.
		/// </summary>
		private static void WriteInsuredPersonContent(XmlQueryRuntime xmlQueryRuntime, XPathNavigator navigatorRoot)
		{
			
			XmlQueryOutput xmlQueryOutput = xmlQueryRuntime.Output;
			// The namespace declarations and the class attribute must be written before
			// StartElementContentUnchecked. After that call the element accepts only content.
			xmlQueryOutput.WriteStartElementLocalName("div");
			xmlQueryOutput.WriteNamespaceDeclaration("oe", "http://schemas.openehr.org/v1");
			xmlQueryOutput.WriteNamespaceDeclaration("r", "http://schemas.oceanehr.com/templates");
			xmlQueryOutput.WriteNamespaceDeclaration("ms", "urn:schemas-microsoft-com:xslt");
			xmlQueryOutput.WriteNamespaceDeclaration("dt", "urn:schemas-microsoft-com:datatypes");
			xmlQueryOutput.WriteStartAttributeUnchecked("class");
			xmlQueryOutput.WriteStringUnchecked("box-content");
			xmlQueryOutput.WriteEndAttributeUnchecked();
			xmlQueryOutput.StartElementContentUnchecked();
			xmlQueryOutput.WriteStartElementUnchecked("b");
			xmlQueryOutput.StartElementContentUnchecked();
			xmlQueryOutput.WriteStringUnchecked("Št. zavar. osebe:");
			xmlQueryOutput.WriteEndElementUnchecked("b");
			xmlQueryOutput.WriteStringUnchecked(" ");
			// The path starts at name 0, the same step every other path here begins with, from the
			// document root.
			string value = SelectValueAtPath(xmlQueryRuntime, navigatorRoot, new[] { 0, 2, 47, 48, 5 }, new[] { 1, 1, 1, 1, 1 });
			xmlQueryOutput.WriteStringUnchecked(value);
			xmlQueryOutput.WriteStartElementUnchecked("br");
			xmlQueryOutput.StartElementContentUnchecked();
			xmlQueryOutput.WriteEndElementUnchecked("br");
			xmlQueryOutput.WriteStartElementUnchecked("b");
			xmlQueryOutput.StartElementContentUnchecked();
			xmlQueryOutput.WriteStringUnchecked("Datum rojstva:");
			xmlQueryOutput.WriteEndElementUnchecked("b");
			xmlQueryOutput.WriteStringUnchecked(" ");
			// The last step uses namespace index 6, unlike the others, so only an element in that
			// namespace matches there.
			string birthDate = SelectValueAtPath(xmlQueryRuntime, navigatorRoot, new[] { 0, 2, 35, 49, 5, 5 }, new[] { 1, 1, 1, 1, 1, 6 });
			// XPath substring is 1-based, so this keeps the first 19 characters.
			// "1980-05-17T00:00:00+02:00" becomes "1980-05-17T00:00:00", which is then written as
			// "17.05.1980".
			xmlQueryOutput.WriteStringUnchecked(XsltFunctions.MSFormatDateTime(XsltFunctions.Substring(birthDate, 1d, 19d), "dd.MM.yyyy", "", true));
			xmlQueryOutput.WriteStartElementUnchecked("br");
			xmlQueryOutput.StartElementContentUnchecked();
			xmlQueryOutput.WriteEndElementUnchecked("br");
			xmlQueryOutput.WriteStartElementUnchecked("b");
			xmlQueryOutput.StartElementContentUnchecked();
			xmlQueryOutput.WriteStringUnchecked("Priimek:");
			xmlQueryOutput.WriteEndElementUnchecked("b");
			xmlQueryOutput.WriteStringUnchecked(" ");
			// Surname and given name share the path through 52 and differ only at 53 versus 54.
			string value2 = SelectValueAtPath(xmlQueryRuntime, navigatorRoot, new[] { 0, 2, 35, 50, 51, 52, 53, 5 }, new[] { 1, 1, 1, 1, 1, 1, 1, 1 });
			xmlQueryOutput.WriteStringUnchecked(value2);
			xmlQueryOutput.WriteStartElementUnchecked("br");
			xmlQueryOutput.StartElementContentUnchecked();
			xmlQueryOutput.WriteEndElementUnchecked("br");
			xmlQueryOutput.WriteStartElementUnchecked("b");
			xmlQueryOutput.StartElementContentUnchecked();
			xmlQueryOutput.WriteStringUnchecked("Ime:");
			xmlQueryOutput.WriteEndElementUnchecked("b");
			xmlQueryOutput.WriteStringUnchecked(" ");
			string value3 = SelectValueAtPath(xmlQueryRuntime, navigatorRoot, new[] { 0, 2, 35, 50, 51, 52, 54, 5 }, new[] { 1, 1, 1, 1, 1, 1, 1, 1 });
			xmlQueryOutput.WriteStringUnchecked(value3);
			xmlQueryOutput.WriteStartElementUnchecked("br");
			xmlQueryOutput.StartElementContentUnchecked();
			xmlQueryOutput.WriteEndElementUnchecked("br");
			xmlQueryOutput.WriteStartElementUnchecked("b");
			xmlQueryOutput.StartElementContentUnchecked();
			xmlQueryOutput.WriteStringUnchecked("Spol:");
			xmlQueryOutput.WriteEndElementUnchecked("b");
			xmlQueryOutput.WriteStringUnchecked(" ");
			// The div opened above is closed only after WriteGenderAndAddress returns. Everything WriteGenderAndAddress writes ends up
			// inside it, so WriteGenderAndAddress must leave no element of its own open.
			WriteGenderAndAddress(xmlQueryRuntime, navigatorRoot);
			// Closes the box-content div opened at the start of this method.
			xmlQueryOutput.WriteEndElement();
		}
		
		/// <summary>
		/// Writes the gender text, then the address lines. It ends by handing over to
		/// WritePostCodeTownAndContacts right after the "Pošta:" label.
		/// </summary>
		private static void WriteGenderAndAddress(XmlQueryRuntime xmlQueryRuntime, XPathNavigator navigatorRoot)
		{
			
			XmlQueryOutput xmlQueryOutput = xmlQueryRuntime.Output;
			int[] genderPath = new[] { 0, 2, 35, 55, 5, 15, 16 };
			int[] genderNamespaces = new[] { 1, 1, 1, 1, 1, 1, 1 };
			string value;
			// The at0020 check runs first, so a document holding both codes shows "Moški".
			if (CodeExistsAtPath(xmlQueryRuntime, navigatorRoot, genderPath, genderNamespaces, "at0020"))
			{
				value = "Moški";
			}
			else if (CodeExistsAtPath(xmlQueryRuntime, navigatorRoot, genderPath, genderNamespaces, "at0021"))
			{
				value = "Ženski";
			}
			else
			{
				// Covers both a missing gender element and any code other than at0020 or at0021.
				value = "Nedoločeno";
			}
			xmlQueryOutput.WriteStringUnchecked(value);
			// Each br and b here is opened by local name with the same four namespace declarations
			// written on it.
			xmlQueryOutput.WriteStartElementLocalName("br");
			xmlQueryOutput.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
			xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
			xmlQueryOutput.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
			xmlQueryOutput.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
			xmlQueryOutput.WriteEndElement();
			xmlQueryOutput.WriteStartElementLocalName("b");
			xmlQueryOutput.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
			xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
			xmlQueryOutput.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
			xmlQueryOutput.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
			xmlQueryOutput.StartElementContentUnchecked();
			xmlQueryOutput.WriteStringUnchecked("Naslov:");
			xmlQueryOutput.WriteEndElement();
			xmlQueryOutput.WriteStringUnchecked(" ");
			// The two address parts, under sibling names 60 and 61, are written one after the
			// other with nothing between them. Each is "" when absent.
			string value2 = SelectValueAtPath(xmlQueryRuntime, navigatorRoot, new[] { 0, 8, 22, 56, 57, 58, 59, 60, 5 }, new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 });
			xmlQueryOutput.WriteStringUnchecked(value2);
			string value3 = SelectValueAtPath(xmlQueryRuntime, navigatorRoot, new[] { 0, 8, 22, 56, 57, 58, 59, 61, 5 }, new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 });
			xmlQueryOutput.WriteStringUnchecked(value3);
			xmlQueryOutput.WriteStartElementLocalName("br");
			xmlQueryOutput.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
			xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
			xmlQueryOutput.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
			xmlQueryOutput.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
			xmlQueryOutput.WriteEndElement();
			xmlQueryOutput.WriteStartElementLocalName("b");
			xmlQueryOutput.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
			xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
			xmlQueryOutput.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
			xmlQueryOutput.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
			xmlQueryOutput.StartElementContentUnchecked();
			xmlQueryOutput.WriteStringUnchecked("Pošta:");
			xmlQueryOutput.WriteEndElement();
			xmlQueryOutput.WriteStringUnchecked(" ");
			// The output is positioned after "Pošta: ", so the next text written becomes the post
			// code.
			WritePostCodeTownAndContacts(xmlQueryRuntime, navigatorRoot);
		}
		
		// Called by WriteGenderAndAddress right after the "Pošta:" label, inside the box-content div that WriteInsuredPersonContent closes
		// once WriteGenderAndAddress returns: the post code, then town, phone and e-mail under their labels, as the
		// correction's stylesheet writes them at the same place (PopravekNapotniceV3.WritePostCodeTownAndContacts). Leaves no
		// element open.
		private static void WritePostCodeTownAndContacts(XmlQueryRuntime xmlQueryRuntime, XPathNavigator navigatorRoot)
		{
			XmlQueryOutput xmlQueryOutput = xmlQueryRuntime.Output;
			// Post code and town share the path through 62, differing at 63 versus 64.
			xmlQueryOutput.WriteStringUnchecked(SelectValueAtPath(xmlQueryRuntime, navigatorRoot, new[] { 0, 8, 22, 56, 57, 58, 62, 63, 5 }, new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 }));
			WriteLineAndLabel(xmlQueryOutput, "Kraj:");
			xmlQueryOutput.WriteStringUnchecked(SelectValueAtPath(xmlQueryRuntime, navigatorRoot, new[] { 0, 8, 22, 56, 57, 58, 62, 64, 5 }, new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 }));
			WriteLineAndLabel(xmlQueryOutput, "Telefonska št.:");
			// Phone and e-mail both sit under 65. Phone goes three steps deeper through 66, 67 and
			// 68, while e-mail is at 69.
			xmlQueryOutput.WriteStringUnchecked(SelectValueAtPath(xmlQueryRuntime, navigatorRoot, new[] { 0, 8, 22, 56, 65, 66, 67, 68, 5 }, new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 }));
			WriteLineAndLabel(xmlQueryOutput, "E-pošta:");
			xmlQueryOutput.WriteStringUnchecked(SelectValueAtPath(xmlQueryRuntime, navigatorRoot, new[] { 0, 8, 22, 56, 65, 69, 5 }, new[] { 1, 1, 1, 1, 1, 1, 1 }));
			xmlQueryOutput.WriteStartElementLocalName("br");
			xmlQueryOutput.WriteEndElement();
		}
		
		// A line break, then a bold label and a space, as WriteGenderAndAddress writes "Naslov:" and "Pošta:".
		private static void WriteLineAndLabel(XmlQueryOutput xmlQueryOutput, string label)
		{
			xmlQueryOutput.WriteStartElementLocalName("br");
			xmlQueryOutput.WriteEndElement();
			xmlQueryOutput.WriteStartElementLocalName("b");
			xmlQueryOutput.StartElementContentUnchecked();
			xmlQueryOutput.WriteStringUnchecked(label);
			xmlQueryOutput.WriteEndElement();
			xmlQueryOutput.WriteStringUnchecked(" ");
		}
		
		// The document template, called by Root with the input document's root node. It writes
		// nothing itself and starts the chain at WriteHtmlPage, which writes the html element and everything
		// inside it. WriteHtmlPage starts every one of its paths at this node (name 0 first), so the node is
		// passed on unchanged.
		private static void ProcessDocumentRoot(XmlQueryRuntime xmlQueryRuntime, XPathNavigator navigatorRoot)
		{
			WriteHtmlPage(xmlQueryRuntime, navigatorRoot);
		}
		
		/// <summary>
		/// Each recursion level consumes one path step. Depth reaches localNames.Length - 1, so an
		/// empty path throws an IndexOutOfRangeException at the first lookup.
		/// </summary>
		private static XPathNavigator FindElementAtPath(XmlQueryRuntime xmlQueryRuntime, XPathNavigator context, int[] localNames, int[] namespaceNames, int depth, string requiredValue)
		{
			ElementContentIterator elementContentIterator = new ElementContentIterator();
			// Iterates only direct child elements of context that match both atomized names at
			// this depth.
			elementContentIterator.Create(context, xmlQueryRuntime.GetAtomizedName(localNames[depth]), xmlQueryRuntime.GetAtomizedName(namespaceNames[depth]));
			while (elementContentIterator.MoveNext())
			{
				// For a non-final step, a failed search under one child falls through to the next
				// matching sibling. The walk backtracks instead of committing to the first child.
				if (depth < localNames.Length - 1)
				{
					XPathNavigator match = FindElementAtPath(xmlQueryRuntime, elementContentIterator.Current, localNames, namespaceNames, depth + 1, requiredValue);
					if (match != null)
					{
						return match;
					}
				}
				else if (requiredValue == null || string.Equals(elementContentIterator.Current.Value, requiredValue))
				{
					// The value compared is the element's full string value, with ordinal equality
					// and no trimming, so " at0020" would not match "at0020".
					return elementContentIterator.Current;
				}
			}
			// Reached when no child matches or no branch below this level reached a leaf that
			// satisfies requiredValue.
			return null;
		}
		
		private static string SelectValueAtPath(XmlQueryRuntime xmlQueryRuntime, XPathNavigator navigatorRoot, int[] localNames, int[] namespaceNames)
		{
			XPathNavigator match = FindElementAtPath(xmlQueryRuntime, navigatorRoot, localNames, namespaceNames, 0, null);
			// An empty string and a missing element both produce "" here, so callers cannot tell
			// them apart.
			return match != null ? match.Value : "";
		}
		
		private static bool CodeExistsAtPath(XmlQueryRuntime xmlQueryRuntime, XPathNavigator navigatorRoot, int[] localNames, int[] namespaceNames, string code)
		{
			// Matches if any element at the path holds the code, not just the first one found.
			return FindElementAtPath(xmlQueryRuntime, navigatorRoot, localNames, namespaceNames, 0, code) != null;
		}
	}
}
