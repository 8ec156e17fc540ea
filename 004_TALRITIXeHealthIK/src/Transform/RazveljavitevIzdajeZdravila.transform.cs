/*
 * Writes one text node for an XSLT-style query: a referred-treatment reason label, or nothing at
 * all. WriteReferredTreatmentReason first checks that the context has a qualifying code under its
 * children. Only then does it ask FindReasonAttribute for five known reason codes in a fixed
 * order. FindReasonAttribute walks a deeper nested path of child elements, filtering on fixed
 * attribute values at each level. Element and attribute names come from the runtime's
 * atomized-name table by index, so the same indices must stay in step across both methods.
 */
namespace TALRITIX.eHealth.IK.Transform {
    using System.Xml.Xsl;
    using System.Xml.XPath;
    using System.Xml.Xsl.Runtime;
    
    
    static internal partial class RazveljavitevIzdajeZdravila {
        
        /// <summary>
        /// Emits nothing unless a gate code is present. When it is, it emits a fixed label for the
        /// first known reason found, or else the raw value of any reason code.
        /// </summary>
        private static void WriteReferredTreatmentReason(XmlQueryRuntime runtime, XPathNavigator context) {
            XmlQueryOutput output = runtime.Output;
            ElementContentIterator sections = new ElementContentIterator();
            ElementContentIterator codes = new ElementContentIterator();
            XPathNavigator systemNavigator = null;
            XPathNavigator codeNavigator = null;
            bool found = false;
            sections.Create(context, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            // The `!found` test stops the outer scan once the inner loop has matched, because the
            // inner `break` leaves only the inner loop.
            while (!found && sections.MoveNext()) {
                codes.Create(sections.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (codes.MoveNext()) {
                    systemNavigator = SyncToNavigator(systemNavigator, codes.Current);
                    // A child counts only if it has attribute 7 equal to the fixed code-system
                    // string. It must also have attribute 9, and that value must not be "D". A
                    // child missing attribute 9 is skipped rather than treated as a match.
                    if (systemNavigator.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8))) {
                        if (string.Equals(systemNavigator.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37")) {
                            codeNavigator = SyncToNavigator(codeNavigator, codes.Current);
                            if (codeNavigator.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8))) {
                                if (!string.Equals(codeNavigator.Value, "D")) {
                                    found = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // With no qualifying child the method returns before writing, so the output gets no
            // text node, not even an empty one.
            if (!found) {
                return;
            }
            string text;
            // Each check re-walks the tree, and the order here sets priority, not document order.
            // For example, if both "PoklicnaBolezen" and "PoskodbaPriDelu" are present, the
            // "PoklicnaBolezen" label is written.
            if (FindReasonAttribute(runtime, context, "BolezenPreventiva") != null) {
                text = "\n                    Bolezen - preventiva\n                  ";
            }
            else if (FindReasonAttribute(runtime, context, "PoskodbaIzvenDela") != null) {
                text = "\n                    Poškodba izven dela\n                  ";
            }
            else if (FindReasonAttribute(runtime, context, "PoklicnaBolezen") != null) {
                text = "\n                    Poklicna bolezen\n                  ";
            }
            else if (FindReasonAttribute(runtime, context, "PoskodbaPriDelu") != null) {
                text = "\n                    Poškodba pri delu\n                  ";
            }
            else if (FindReasonAttribute(runtime, context, "PoskodbaPoTretjiOsebiIzvenDela") != null) {
                text = "\n                    Poškodba po tretji osebi izven dela\n                  ";
            }
            else {
                // Fallback when none of the five known codes is present. A null code accepts the
                // first reason code of any value, so a document holding code "X" writes "X". With
                // no reason code at all, it writes an empty string.
                XPathNavigator reason = FindReasonAttribute(runtime, context, null);
                text = reason != null ? reason.Value : "";
            }
            // The labels keep their leading newline and indentation, and that whitespace is
            // written as part of the text.
            output.WriteString(text);
        }
        
        /// <summary>
        /// Searches context children (15), then their children (17) whose attribute 18 is "REFR".
        /// Below those it takes children (19), then their children (17) whose attribute 18 is
        /// "RSON". Next come children (26) whose attribute 32 is "ACT", and finally children (6)
        /// whose attribute 7 equals the reason code-system string. The first such code whose
        /// attribute 9 matches `reasonCode` is returned; null matches any.
        /// </summary>
        private static XPathNavigator FindReasonAttribute(XmlQueryRuntime runtime, XPathNavigator context, string reasonCode) {
            ElementContentIterator sections = new ElementContentIterator();
            ElementContentIterator entries = new ElementContentIterator();
            ElementContentIterator relationships = new ElementContentIterator();
            ElementContentIterator relatedEntries = new ElementContentIterator();
            ElementContentIterator acts = new ElementContentIterator();
            ElementContentIterator codes = new ElementContentIterator();
            XPathNavigator typeNavigator = null;
            XPathNavigator relatedTypeNavigator = null;
            XPathNavigator moodNavigator = null;
            XPathNavigator systemNavigator = null;
            XPathNavigator codeNavigator = null;
            sections.Create(context, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (sections.MoveNext()) {
                entries.Create(sections.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                while (entries.MoveNext()) {
                    typeNavigator = SyncToNavigator(typeNavigator, entries.Current);
                    // A missing attribute and a different value are handled alike: the entry and
                    // everything under it are skipped.
                    if (!typeNavigator.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) || !string.Equals(typeNavigator.Value, "REFR")) {
                        continue;
                    }
                    relationships.Create(entries.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                    while (relationships.MoveNext()) {
                        relatedEntries.Create(relationships.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                        while (relatedEntries.MoveNext()) {
                            relatedTypeNavigator = SyncToNavigator(relatedTypeNavigator, relatedEntries.Current);
                            if (!relatedTypeNavigator.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) || !string.Equals(relatedTypeNavigator.Value, "RSON")) {
                                continue;
                            }
                            acts.Create(relatedEntries.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                            while (acts.MoveNext()) {
                                moodNavigator = SyncToNavigator(moodNavigator, acts.Current);
                                if (!moodNavigator.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(8)) || !string.Equals(moodNavigator.Value, "ACT")) {
                                    continue;
                                }
                                codes.Create(acts.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                                while (codes.MoveNext()) {
                                    systemNavigator = SyncToNavigator(systemNavigator, codes.Current);
                                    if (systemNavigator.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8))) {
                                        if (string.Equals(systemNavigator.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.41")) {
                                            codeNavigator = SyncToNavigator(codeNavigator, codes.Current);
                                            if (codeNavigator.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8))) {
                                                if (reasonCode == null || string.Equals(codeNavigator.Value, reasonCode)) {
                                                    // The navigator is returned still positioned on
                                                    // attribute 9, so callers read the code through
                                                    // `Value`. The search returns at once, so the reused
                                                    // navigator is not moved again.
                                                    return codeNavigator;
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
            // Null means no path reached a matching code. The caller treats this as "not present"
            // and moves on to the next candidate code.
            return null;
        }
    }
}
