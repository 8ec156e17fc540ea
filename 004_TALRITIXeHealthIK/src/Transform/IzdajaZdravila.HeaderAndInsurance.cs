/*
 * Renders a dispensing document as HTML-like output through an XmlQueryOutput. ApplyTemplates is
 * the entry point: the document node leads to WriteHeader, which writes a date block and a heading
 * chosen by a ".38"/"D" test. It then calls WriteItemAndInsuranceTables, which writes the item
 * table and then a separate one-row insurance table. WriteItemTable calls back into ApplyTemplates
 * for each entry, so control re-enters ApplyTemplates. Every search walks the same fixed chain of
 * child elements (names 0, 43, 44, 43, 45, 46) from the current node to reach the entries.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.Schema;
using System.Xml.XPath;

namespace TALRITIX.eHealth.IK.Transform {
	internal static partial class IzdajaZdravila {
		
		/// <summary>
		/// Writes the header block: the collected attribute nodes go to WriteFormattedDate, then a line break,
		/// then a heading chosen by whether any entry has the code ending in .38 with the value
		/// "D", then WriteItemAndInsuranceTables writes the rest.
		/// </summary>
		private static void WriteHeader(XmlQueryRuntime runtime, XPathNavigator current) {
			XmlQueryOutput output = runtime.Output;
			XmlQueryNodeSequence nodes = default(XmlQueryNodeSequence);
			// Starts an empty sequence that gathers every matching attribute before any output is
			// written.
			nodes = XmlQueryNodeSequence.CreateOrReuse(nodes);
			ElementContentIterator rootIterator = default(ElementContentIterator);
			// Outer scan over children named 0 of the current node; for the document node these
			// are the top-level elements.
			rootIterator.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
			while (rootIterator.MoveNext()) {
				ElementContentIterator childIterator = default(ElementContentIterator);
				childIterator.Create(rootIterator.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
				while (childIterator.MoveNext()) {
					XPathNavigator attribute = null;
					attribute = SyncToNavigator(attribute, childIterator.Current);
					// Only elements named 42 that carry attribute 21 add a node. Elements without
					// it are skipped, so the sequence can hold fewer nodes than there are
					// elements.
					if (attribute.MoveToAttribute(runtime.GetAtomizedName(21), runtime.GetAtomizedName(8))) {
						// The navigator is cloned because the same position object would otherwise
						// be moved by later iterations.
						nodes.AddClone(attribute);
					}
				}
			}
			// WriteFormattedDate gets every match at once, in document order. It is called even when nothing
			// matched and the sequence is empty.
			WriteFormattedDate(runtime, nodes);
			// Opened and closed with no content, so this writes an empty br element between the
			// date block and the heading.
			output.WriteStartElementLocalName("br");
			output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
			output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
			output.WriteEndElement();
			// Set to true at the first qualifying entry. Every loop below tests it, so the whole
			// nested scan stops at that match.
			bool isPrepared = false;
			ElementContentIterator level1 = default(ElementContentIterator);
			level1.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
			while (!isPrepared && level1.MoveNext()) {
				ElementContentIterator level2 = default(ElementContentIterator);
				level2.Create(level1.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
				while (!isPrepared && level2.MoveNext()) {
					ElementContentIterator level3 = default(ElementContentIterator);
					level3.Create(level2.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(1));
					while (!isPrepared && level3.MoveNext()) {
						ElementContentIterator level4 = default(ElementContentIterator);
						level4.Create(level3.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
						while (!isPrepared && level4.MoveNext()) {
							ElementContentIterator level5 = default(ElementContentIterator);
							level5.Create(level4.Current, runtime.GetAtomizedName(45), runtime.GetAtomizedName(1));
							while (!isPrepared && level5.MoveNext()) {
								ElementContentIterator level6 = default(ElementContentIterator);
								level6.Create(level5.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
								while (!isPrepared && level6.MoveNext()) {
									ElementContentIterator level7 = default(ElementContentIterator);
									level7.Create(level6.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
									while (!isPrepared && level7.MoveNext()) {
										ElementContentIterator level8 = default(ElementContentIterator);
										level8.Create(level7.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
										while (!isPrepared && level8.MoveNext()) {
											XPathNavigator codeAttribute = null;
											codeAttribute = SyncToNavigator(codeAttribute, level8.Current);
											// An element counts only if it has both attribute 7
											// equal to the ".38" code and attribute 9; elements
											// missing either one are passed over.
											if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8))) {
												if (string.Equals(codeAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.38")) {
													XPathNavigator valueAttribute = null;
													valueAttribute = SyncToNavigator(valueAttribute, level8.Current);
													if (valueAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8))) {
														// The comparison is ordinal and case-sensitive, so a
														// value of "d" or " D" leaves the flag false.
														if (string.Equals(valueAttribute.Value, "D")) {
															isPrepared = true;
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
				}
			}
			// Exactly one h2 is written. With no entries at all, the flag stays false and the
			// "SEZNAM IZDANIH ZDRAVIL" heading is used.
			if (isPrepared) {
				output.WriteStartElementLocalName("h2");
				output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
				output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
				output.StartElementContentUnchecked();
				output.WriteStringUnchecked("PRIPRAVA ZDRAVILA");
				output.WriteEndElement();
			}
			else {
				output.WriteStartElementLocalName("h2");
				output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
				output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
				output.StartElementContentUnchecked();
				output.WriteStringUnchecked("SEZNAM IZDANIH ZDRAVIL");
				output.WriteEndElement();
			}
			// Runs after the heading, so the tables always follow it in the output.
			WriteItemAndInsuranceTables(runtime, current);
		}
		
		/// <summary>
		/// Writes what follows the heading: the item table from WriteItemTable, then the insurance row from
		/// WriteInsuranceRow. WriteInsuranceRow writes a bare tr, so it gets a table of its own here; WriteItemTable has already closed
		/// the item table by then.
		/// </summary>
		private static void WriteItemAndInsuranceTables(XmlQueryRuntime runtime, XPathNavigator current) {
			XmlQueryOutput output = runtime.Output;
			WriteItemTable(runtime, current);
			// The second table gets no style or width attributes, unlike the item table.
			output.WriteStartElementLocalName("table");
			output.WriteNamespaceDeclaration("hl7", "urn:hl7-org:v3");
			output.WriteNamespaceDeclaration("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
			WriteInsuranceRow(runtime, current);
			output.WriteEndElement();
		}
		
		private static void WriteItemTable(XmlQueryRuntime runtime, XPathNavigator current) {
			XmlQueryOutput output = runtime.Output;
			// The style, width and cellpadding attributes are written before any content; the rows
			// from ApplyTemplates must come after them.
			output.WriteStartElementLocalName("table");
			output.WriteNamespaceDeclaration("hl7", "urn:hl7-org:v3");
			output.WriteNamespaceDeclaration("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
			output.WriteStartAttributeUnchecked("style");
			output.WriteStringUnchecked("border-collapse: collapse; background-color:#ffffff;line-height:13px;");
			output.WriteEndAttributeUnchecked();
			output.WriteStartAttributeUnchecked("width");
			output.WriteStringUnchecked("830");
			output.WriteEndAttributeUnchecked();
			output.WriteStartAttributeUnchecked("cellpadding");
			output.WriteStringUnchecked("5");
			output.WriteEndAttributeUnchecked();
			// The running number is a double and starts at 0.0.
			double position = Convert.ToDouble(0);
			ElementContentIterator level1 = default(ElementContentIterator);
			level1.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
			while (level1.MoveNext()) {
				ElementContentIterator level2 = default(ElementContentIterator);
				level2.Create(level1.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
				while (level2.MoveNext()) {
					ElementContentIterator level3 = default(ElementContentIterator);
					level3.Create(level2.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(1));
					while (level3.MoveNext()) {
						ElementContentIterator level4 = default(ElementContentIterator);
						level4.Create(level3.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
						while (level4.MoveNext()) {
							ElementContentIterator level5 = default(ElementContentIterator);
							level5.Create(level4.Current, runtime.GetAtomizedName(45), runtime.GetAtomizedName(1));
							while (level5.MoveNext()) {
								ElementContentIterator level6 = default(ElementContentIterator);
								level6.Create(level5.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
								while (level6.MoveNext()) {
									// The increment comes before the call, so the first entry gets
									// 1. Numbering runs on across all enclosing groups: two
									// entries under one group and one under the next are numbered
									// 1, 2 and 3.
									position = position + 1;
									ApplyTemplates(runtime, level6.Current, position);
								}
							}
						}
					}
				}
			}
			// Closes the item table even when no entry was found, leaving an empty table with only
			// its attributes.
			output.WriteEndElement();
		}
		
		/// <summary>
		/// Writes one table row with both insurance entries in a single cell: the basic value, an
		/// optional separator, the second value, a line break, then the voluntary part from WriteVoluntaryInsurance.
		/// </summary>
		private static void WriteInsuranceRow(XmlQueryRuntime runtime, XPathNavigator current) {
			XmlQueryOutput output = runtime.Output;
			// The iterators are declared once and reset by Create at the start of each scan below,
			// so the four scans share them without interfering.
			ElementContentIterator level1 = default(ElementContentIterator);
			ElementContentIterator level2 = default(ElementContentIterator);
			ElementContentIterator level3 = default(ElementContentIterator);
			ElementContentIterator level4 = default(ElementContentIterator);
			ElementContentIterator level5 = default(ElementContentIterator);
			ElementContentIterator level6 = default(ElementContentIterator);
			ElementContentIterator level7 = default(ElementContentIterator);
			ElementContentIterator level8 = default(ElementContentIterator);
			ElementContentIterator level9 = default(ElementContentIterator);
			ElementContentIterator level10 = default(ElementContentIterator);
			XPathNavigator codeAttribute = null;
			XPathNavigator valueAttribute = null;
			// Reused as the stop flag for both value-reading scans; it is reset to false before
			// each one.
			bool found;
			output.WriteStartElementLocalName("tr");
			output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
			output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
			output.WriteStartAttributeUnchecked("style");
			output.WriteStringUnchecked("font-size: 12px");
			output.WriteEndAttributeUnchecked();
			output.WriteStartElementLocalName("td");
			output.StartElementContentUnchecked();
			// The literal text ends in a non-breaking space, so the label and the value stay on
			// one line.
			output.WriteStringUnchecked("\n              Osn. zavarovanje:\u00A0");

			// Defaults to the empty string, so when no entry is found the label is followed by
			// nothing.
			string basicInsurance = "";
			found = false;
			level1.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
			while (!found && level1.MoveNext()) {
				level2.Create(level1.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
				while (!found && level2.MoveNext()) {
					level3.Create(level2.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(1));
					while (!found && level3.MoveNext()) {
						level4.Create(level3.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
						while (!found && level4.MoveNext()) {
							level5.Create(level4.Current, runtime.GetAtomizedName(45), runtime.GetAtomizedName(1));
							while (!found && level5.MoveNext()) {
								level6.Create(level5.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
								while (!found && level6.MoveNext()) {
									level7.Create(level6.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
									while (!found && level7.MoveNext()) {
										level8.Create(level7.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
										while (!found && level8.MoveNext()) {
											codeAttribute = SyncToNavigator(codeAttribute, level8.Current);
											if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8))) {
												// Looks for elements named 6 under child 26 of an
												// entry that carry the ".30" code.
												if (string.Equals(codeAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.30")) {
													valueAttribute = SyncToNavigator(valueAttribute, level8.Current);
													if (valueAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8))) {
														// The scan stops at the first ".30" element that has
														// attribute 9 at all, even if that attribute is
														// empty.
														basicInsurance = valueAttribute.Value;
														found = true;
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
			}
			// Written unconditionally, whether or not anything was found.
			output.WriteStringUnchecked(basicInsurance);

			// This scan checks for a non-empty value. It does not stop at an empty attribute 9 but
			// goes on to later ".30" elements. So if the first has value="" and the second "X",
			// the text written above is empty while this flag is true.
			bool hasBasicInsurance = false;
			level1.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
			while (!hasBasicInsurance && level1.MoveNext()) {
				level2.Create(level1.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
				while (!hasBasicInsurance && level2.MoveNext()) {
					level3.Create(level2.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(1));
					while (!hasBasicInsurance && level3.MoveNext()) {
						level4.Create(level3.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
						while (!hasBasicInsurance && level4.MoveNext()) {
							level5.Create(level4.Current, runtime.GetAtomizedName(45), runtime.GetAtomizedName(1));
							while (!hasBasicInsurance && level5.MoveNext()) {
								level6.Create(level5.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
								while (!hasBasicInsurance && level6.MoveNext()) {
									level7.Create(level6.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
									while (!hasBasicInsurance && level7.MoveNext()) {
										level8.Create(level7.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
										while (!hasBasicInsurance && level8.MoveNext()) {
											codeAttribute = SyncToNavigator(codeAttribute, level8.Current);
											if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8))) {
												if (string.Equals(codeAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.30")) {
													valueAttribute = SyncToNavigator(valueAttribute, level8.Current);
													if (valueAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8))) {
														if (! string.Equals(valueAttribute.Value, "")) {
															hasBasicInsurance = true;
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
				}
			}

			// The separator depends on both values: a non-empty ".30" value here and a non-empty
			// ".29" value below. If either is missing, no comma is written.
			if (hasBasicInsurance) {
				bool hasSecondValue = false;
				level1.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
				while (!hasSecondValue && level1.MoveNext()) {
					level2.Create(level1.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
					while (!hasSecondValue && level2.MoveNext()) {
						level3.Create(level2.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(1));
						while (!hasSecondValue && level3.MoveNext()) {
							level4.Create(level3.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
							while (!hasSecondValue && level4.MoveNext()) {
								level5.Create(level4.Current, runtime.GetAtomizedName(45), runtime.GetAtomizedName(1));
								while (!hasSecondValue && level5.MoveNext()) {
									level6.Create(level5.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
									while (!hasSecondValue && level6.MoveNext()) {
										level7.Create(level6.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
										while (!hasSecondValue && level7.MoveNext()) {
											// The second value lives one level deeper, in elements
											// named 17 under child 26 of an entry.
											level8.Create(level7.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
											while (!hasSecondValue && level8.MoveNext()) {
												// Checks whether some child 26 of this element 17
												// has a child 16. Only existence matters, so the
												// loop stops at the first such child.
												bool hasItem = false;
												level9.Create(level8.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
												while (!hasItem && level9.MoveNext()) {
													level10.Create(level9.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
													hasItem = level10.MoveNext();
												}
												// An element 17 that fails the test is skipped
												// whole, and the scan moves on to the next sibling
												// element 17.
												if (!hasItem) {
													continue;
												}
												// Walks the 26 children again from the start. The
												// ".29" value can come from a different 26 child
												// than the one that passed the test above.
												level9.Create(level8.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
												while (!hasSecondValue && level9.MoveNext()) {
													level10.Create(level9.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
													while (!hasSecondValue && level10.MoveNext()) {
														codeAttribute = SyncToNavigator(codeAttribute, level10.Current);
														if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8))) {
															if (string.Equals(codeAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.29")) {
																valueAttribute = SyncToNavigator(valueAttribute, level10.Current);
																if (valueAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8))) {
																	if (! string.Equals(valueAttribute.Value, "")) {
																		hasSecondValue = true;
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
							}
						}
					}
				}
				// Example: a basic value of "A" and a second value of "B" give "A" followed by the
				// comma text and then "B".
				if (hasSecondValue) {
					output.WriteStringUnchecked("\n                  ,\u00A0\n                ");
				}
			}

			// Read whether or not a basic value exists. Without one, no separator is written and
			// this value follows the label directly.
			string secondValue = "";
			found = false;
			level1.Create(current, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
			while (!found && level1.MoveNext()) {
				level2.Create(level1.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
				while (!found && level2.MoveNext()) {
					level3.Create(level2.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(1));
					while (!found && level3.MoveNext()) {
						level4.Create(level3.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
						while (!found && level4.MoveNext()) {
							level5.Create(level4.Current, runtime.GetAtomizedName(45), runtime.GetAtomizedName(1));
							while (!found && level5.MoveNext()) {
								level6.Create(level5.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
								while (!found && level6.MoveNext()) {
									level7.Create(level6.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
									while (!found && level7.MoveNext()) {
										level8.Create(level7.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
										while (!found && level8.MoveNext()) {
											bool hasItem = false;
											level9.Create(level8.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
											while (!hasItem && level9.MoveNext()) {
												level10.Create(level9.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
												hasItem = level10.MoveNext();
											}
											if (!hasItem) {
												continue;
											}
											level9.Create(level8.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
											while (!found && level9.MoveNext()) {
												level10.Create(level9.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
												while (!found && level10.MoveNext()) {
													codeAttribute = SyncToNavigator(codeAttribute, level10.Current);
													if (codeAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8))) {
														if (string.Equals(codeAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.29")) {
															valueAttribute = SyncToNavigator(valueAttribute, level10.Current);
															if (valueAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8))) {
																// As with the basic value, the first ".29" element
																// with attribute 9 ends the scan, even when its
																// value is empty.
																secondValue = valueAttribute.Value;
																found = true;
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
					}
				}
			}
			output.WriteStringUnchecked(secondValue);
			// Written with the unchecked calls and no content, giving an empty br inside the cell.
			output.WriteStartElementUnchecked("br");
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("br");
			// The voluntary label goes in the same td, after the line break.
			output.WriteStringUnchecked("\n              Prostovoljno zav.:\u00A0");
			WriteVoluntaryInsurance(runtime, current);
			// The first call closes the td and the second closes the tr opened at the start. The
			// caller then closes the surrounding table.
			output.WriteEndElement();
			output.WriteEndElement();
		}
		
		/// <summary>
		/// Stands for the voluntary insurance value in the cell that WriteInsuranceRow leaves open after the
		/// "Prostovoljno zav.:" label. Nothing in these files says which element holds that value,
		/// so it writes nothing and the label stands alone. WriteInsuranceRow closes the td and the tr after it.
		/// </summary>
		private static void WriteVoluntaryInsurance(XmlQueryRuntime runtime, XPathNavigator current) {
		}
		
		/// <summary>
		/// Applies the templates to one node. Root passes the document node and WriteItemTable passes each
		/// entry with its running number. The document node gets the document template: the
		/// header of WriteHeader, which goes on through WriteItemAndInsuranceTables to the item table and the insurance row. An
		/// entry element (name 46 in namespace 1) gets its rows from WriteEntryFirstRow, numbered by position.
		/// Any other node falls to the built-in rules: an element passes on its children, each
		/// with its own position, and text is copied. Neither caller passes such a node.
		/// </summary>
		private static void ApplyTemplates(XmlQueryRuntime runtime, XPathNavigator current, double position) {
			XmlQueryOutput output = runtime.Output;
			XPathNodeType nodeType = current.NodeType;
			// The document node goes straight to WriteHeader and the position argument is ignored.
			if (nodeType == XPathNodeType.Root) {
				WriteHeader(runtime, current);
				return;
			}
			// Tests the element's local name and namespace by atomized-name indices 46 and 1, the
			// same pair that WriteItemTable walks to.
			if (nodeType == XPathNodeType.Element && runtime.IsQNameEqual(current, 46, 1)) {
				WriteEntryFirstRow(runtime, current, position);
				return;
			}
			// Children are numbered from 1 in their own sequence, independent of the position
			// passed in. Attributes are not children here, so they produce no output.
			if (nodeType == XPathNodeType.Element) {
				ContentIterator children = default(ContentIterator);
				// Starts at 0 so the first child gets position 1.
				double childPosition = 0;
				children.Create(current);
				while (children.MoveNext()) {
					childPosition = childPosition + 1;
					ApplyTemplates(runtime, children.Current, childPosition);
				}
			}
			else if (nodeType == XPathNodeType.Text
				|| nodeType == XPathNodeType.SignificantWhitespace
				|| nodeType == XPathNodeType.Whitespace) {
				// Text and whitespace nodes are copied as their string value. Other node types,
				// such as comments and processing instructions, match no branch and write nothing.
				output.WriteString(current.Value);
			}
		}
	}
}
