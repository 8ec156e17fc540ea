/*
 * Renders a dosage frequency as fixed text, followed by an optional meal-timing phrase, into
 * runtime.Output for the element its caller has started. WriteFrequency asks FindCompReference,
 * once per candidate code, whether any reference under a "COMP" code carries that code, and
 * CompReferenceAmount supplies the number shown for counted frequencies. WriteMealTiming then runs
 * the same kind of search through HasMealTiming over timing elements identified by a fixed system
 * value. Both searches walk the same first level of children of input. The walk starts again from
 * input for every check, so the order of the checks sets the priority when several codes are
 * present.
 */
namespace TALRITIX.eHealth.IK.Transform {
    using System.Xml.Xsl.Runtime;
    using System.Xml.XPath;
    using System;
    
    
    internal static partial class RazveljavitevIzdajeZdravila {
        
        /// <summary>
        /// Calls StartElementContentUnchecked before each text branch, so the caller must have an
        /// element open whose content has not begun. If no branch matches, nothing is written here,
        /// and WriteMealTiming still runs.
        /// </summary>
        private static void WriteFrequency(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            // This gate passes on any value other than "Ostalo", including values none of the
            // branches below know, in which case nothing is written.
            if (FindCompReference(runtime, input, 22, value => !string.Equals(value, "Ostalo")) != null) {
                // Each test scans all references again, so when several are present the earlier
                // branch wins: "Enkratno" is written even if "NaDan" also occurs.
                if (FindCompReference(runtime, input, 22, value => string.Equals(value, "Enkratno")) != null) {
                    output.StartElementContentUnchecked();
                    output.WriteStringUnchecked("\n                    enkratno\n                  ");
                } else if (FindCompReference(runtime, input, 22, value => string.Equals(value, "PoPotrebi")) != null) {
                    output.StartElementContentUnchecked();
                    output.WriteStringUnchecked("\n                    po potrebi\n                  ");
                } else if (FindCompReference(runtime, input, 22, value => string.Equals(value, "NaDan")) != null) {
                    output.StartElementContentUnchecked();
                    // For an amount of "3", this branch produces "3", a non-breaking space, then
                    // "x na dan".
                    output.WriteStringUnchecked(CompReferenceAmount(runtime, input));
                    output.WriteStringUnchecked("\u00a0x na dan\n                  ");
                } else if (FindCompReference(runtime, input, 22, value => string.Equals(value, "NaTeden")) != null) {
                    output.StartElementContentUnchecked();
                    output.WriteStringUnchecked(CompReferenceAmount(runtime, input));
                    output.WriteStringUnchecked("\u00a0x na teden\n                  ");
                } else if (FindCompReference(runtime, input, 22, value => string.Equals(value, "NaMesec")) != null) {
                    output.StartElementContentUnchecked();
                    output.WriteStringUnchecked(CompReferenceAmount(runtime, input));
                    output.WriteStringUnchecked("\u00a0x na mesec\n                  ");
                } else if (FindCompReference(runtime, input, 22, value => string.Equals(value, "NaUre")) != null) {
                    output.StartElementContentUnchecked();
                    // The number comes between "na" and "ur" here, so for "8" the text reads "na
                    // 8", a non-breaking space, then "ur".
                    output.WriteStringUnchecked("\n                    na ");
                    output.WriteStringUnchecked(CompReferenceAmount(runtime, input));
                    output.WriteStringUnchecked("\u00a0ur\n                  ");
                }
            }
            WriteMealTiming(runtime, input);
        }
        
        private static string CompReferenceAmount(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input) {
            // Takes the first reference under any "COMP" code that has the amount attribute,
            // whatever its value. It does not have to be the reference whose frequency code
            // matched.
            XPathNavigator amount = FindCompReference(runtime, input, 21, value => true);
            // A missing amount yields an empty string, so the text still begins with the
            // non-breaking space and "x".
            return amount != null ? amount.Value : "";
        }
        
        /// <summary>
        /// Walks four levels of child elements, each matched by the local name and namespace
        /// atomized at the given indices. It returns the first reference attribute, in document
        /// order, whose value accept approves, or null if there is none.
        /// </summary>
        private static XPathNavigator FindCompReference(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input, int attributeName, Func<string, bool> accept) {
            ElementContentIterator administrations = default(ElementContentIterator);
            ElementContentIterator codes = default(ElementContentIterator);
            ElementContentIterator originalTexts = default(ElementContentIterator);
            ElementContentIterator references = default(ElementContentIterator);
            XPathNavigator codeAttribute = default(XPathNavigator);
            XPathNavigator referenceAttribute = default(XPathNavigator);
            // Create re-initialises each struct iterator for its new parent on every pass of the
            // enclosing loop, so a single iterator serves all parents.
            administrations.Create(input, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (administrations.MoveNext()) {
                codes.Create(administrations.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                while (codes.MoveNext()) {
                    codeAttribute = SyncToNavigator(codeAttribute, codes.Current);
                    // Skips any code element that lacks the attribute or whose value is not
                    // exactly "COMP"; the comparison is ordinal and case-sensitive.
                    if (!codeAttribute.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) || !string.Equals(codeAttribute.Value, "COMP")) {
                        continue;
                    }
                    originalTexts.Create(codes.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                    while (originalTexts.MoveNext()) {
                        references.Create(originalTexts.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(1));
                        while (references.MoveNext()) {
                            referenceAttribute = SyncToNavigator(referenceAttribute, references.Current);
                            // The navigator returned is positioned on the attribute itself, so
                            // callers read the attribute's value directly.
                            if (referenceAttribute.MoveToAttribute(runtime.GetAtomizedName(attributeName), runtime.GetAtomizedName(8)) && accept(referenceAttribute.Value)) {
                                return referenceAttribute;
                            }
                        }
                    }
                }
            }
            // Reached when input has no matching path or accept rejects every candidate value.
            return null;
        }
        
        private static void WriteMealTiming(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            // Only a timing value other than "NeodvisnoOdHrane" produces output. If none exists,
            // even the separator below is omitted.
            if (!HasMealTiming(runtime, input, value => !string.Equals(value, "NeodvisnoOdHrane"))) {
                return;
            }
            // The separator is written with the checked WriteString, unlike the frequency text, so
            // it works whether or not a frequency branch opened the content.
            output.WriteString("\n                \u00a0\n                ");
            // Same first-match priority as the frequency branches. An unrecognised value leaves
            // only the separator written.
            if (HasMealTiming(runtime, input, value => string.Equals(value, "NaTesce"))) {
                output.WriteString("\n                    na tešče\n                  ");
            } else if (HasMealTiming(runtime, input, value => string.Equals(value, "PredJedjo"))) {
                output.WriteString("\n                    pred jedjo\n                  ");
            } else if (HasMealTiming(runtime, input, value => string.Equals(value, "MedJedjo"))) {
                output.WriteString("\n                    med jedjo\n                  ");
            } else if (HasMealTiming(runtime, input, value => string.Equals(value, "PoJedi"))) {
                output.WriteString("\n                    po jedi\n                  ");
            } else if (HasMealTiming(runtime, input, value => string.Equals(value, "PredSpanjem"))) {
                output.WriteString("\n                    pred spanjem\n                  ");
            }
        }
        
        /// <summary>
        /// Same walk pattern as FindCompReference, but over one level of timing elements. It
        /// returns true as soon as one qualifying element's timing attribute passes accept.
        /// </summary>
        private static bool HasMealTiming(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input, Func<string, bool> accept) {
            ElementContentIterator administrations = default(ElementContentIterator);
            ElementContentIterator timingElements = default(ElementContentIterator);
            XPathNavigator systemAttribute = default(XPathNavigator);
            XPathNavigator timingAttribute = default(XPathNavigator);
            administrations.Create(input, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (administrations.MoveNext()) {
                timingElements.Create(administrations.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (timingElements.MoveNext()) {
                    systemAttribute = SyncToNavigator(systemAttribute, timingElements.Current);
                    if (systemAttribute.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8))) {
                        // Timing elements whose system attribute is missing or does not equal this
                        // exact string are ignored, even if their timing attribute matches.
                        if (string.Equals(systemAttribute.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.48")) {
                            timingAttribute = SyncToNavigator(timingAttribute, timingElements.Current);
                            // A qualifying element without the timing attribute is skipped, and
                            // the search goes on to the next element.
                            if (timingAttribute.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && accept(timingAttribute.Value)) {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Writes the only cell of an entry's third row into the tr that WriteUrgencyAndDetailRows has just started:
        /// the urgent-treatment cell spanning three columns, which RootTemplate writes (nothing
        /// else calls it, whatever its name suggests).
        /// </summary>
        private static void WriteUrgentTreatmentCell(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input) {
            RootTemplate(runtime, input);
        }
        
        /// <summary>
        /// Writes the renewal cell spanning two columns, after the substitution cell of WriteEntrySecondRow's
        /// second row. Red3Z writes that cell.
        /// </summary>
        private static void WriteRenewalCell(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input) {
            Red3Z(runtime, input);
        }
        
        /// <summary>
        /// Writes the unit and quantity cell (rowspan 3) after the wide cell of WriteEntryFirstRow's first row.
        /// RedZ14 writes that cell and then WriteNextCell.
        /// </summary>
        private static void WriteUnitAndQuantityCell(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input) {
            RedZ14(runtime, input);
        }
    }
}
