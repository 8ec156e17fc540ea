/*
 * Writes a label for a referenced treatment reason into the query output, but only when the
 * current node carries a qualifying identifier. WriteReferencedTreatmentReason first looks through
 * child sections for an identifier with one specific OID whose second attribute is present and not
 * "D". If no such identifier exists, nothing is written. Otherwise it asks FindReasonType for
 * known type codes in a fixed order and writes the Slovenian label of the first match. If none of
 * them match, it falls back to the raw type of any reason code, or to an empty string.
 * FindReasonType descends through nested children filtered by "REFR", "RSON" and "ACT" attribute
 * values.
 */
namespace TALRITIX.eHealth.IK.Transform {
    using System;
    using System.Xml.Schema;
    using System.Xml.XPath;
    using System.Xml.Xsl;
    using System.Xml.Xsl.Runtime;
    using System.Diagnostics.CodeAnalysis;
    
    
    internal static partial class IzdajaZdravila {
        
        /// <summary>
        /// The order of the type checks below sets priority: if both BolezenPreventiva and
        /// PoklicnaBolezen codes exist, only the preventive label is written because it is tested
        /// first.
        /// </summary>
        private static void WriteReferencedTreatmentReason(XmlQueryRuntime runtime, XPathNavigator current) {
            XmlQueryOutput output = runtime.Output;
            ElementContentIterator sections = default(ElementContentIterator);
            // A single navigator is repositioned onto each candidate node by SyncToNavigator.
            // After a MoveToAttribute it sits on an attribute, so it must be resynced before
            // another attribute of the same element is read.
            XPathNavigator navigator = null;
            bool found = false;
            
            sections.Create(current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            // The found flag is what stops this outer loop, since the break below leaves only the
            // inner identifier loop.
            while (!found && sections.MoveNext()) {
                ElementContentIterator ids = default(ElementContentIterator);
                ids.Create(sections.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (ids.MoveNext()) {
                    navigator = SyncToNavigator(navigator, ids.Current);
                    if (navigator.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8))) {
                        if (string.Equals(navigator.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.37")) {
                            // Resync is required here because the previous MoveToAttribute left
                            // the navigator on the OID attribute rather than on the identifier
                            // element.
                            navigator = SyncToNavigator(navigator, ids.Current);
                            // An identifier whose second attribute is missing also fails the
                            // check, so it does not satisfy the gate either.
                            if (navigator.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && !string.Equals(navigator.Value, "D")) {
                                found = true;
                                break;
                            }
                        }
                    }
                }
            }
            if (!found) {
                // With no qualifying identifier the method returns before writing anything, not
                // even an empty string.
                return;
            }
            
            string text;
            if (FindReasonType(runtime, current, "BolezenPreventiva") != null) {
                // The label is written with its surrounding newline and indentation whitespace
                // exactly as it stands.
                text = "\n                    Bolezen - preventiva\n                  ";
            }
            else if (FindReasonType(runtime, current, "PoskodbaIzvenDela") != null) {
                text = "\n                    Poškodba izven dela\n                  ";
            }
            else if (FindReasonType(runtime, current, "PoklicnaBolezen") != null) {
                text = "\n                    Poklicna bolezen\n                  ";
            }
            else if (FindReasonType(runtime, current, "PoskodbaPriDelu") != null) {
                text = "\n                    Poškodba pri delu\n                  ";
            }
            else if (FindReasonType(runtime, current, "PoskodbaPoTretjiOsebiIzvenDela") != null) {
                text = "\n                    Poškodba po tretji osebi izven dela\n                  ";
            }
            else {
                // Passing null makes FindReasonType accept a reason code of any type, so this
                // returns the first one found in document order.
                XPathNavigator type = FindReasonType(runtime, current, null);
                // When no reason code exists at all, an empty string is written.
                text = type != null ? type.Value : "";
            }
            output.WriteString(text);
        }
        
        // Returns the navigator positioned on the type attribute of the first matching reason code,
        // or null if there is none. A null type matches any reason code that carries the attribute.
        private static XPathNavigator FindReasonType(XmlQueryRuntime runtime, XPathNavigator current, string type) {
            ElementContentIterator sections = default(ElementContentIterator);
            XPathNavigator navigator = null;
            
            sections.Create(current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (sections.MoveNext()) {
                ElementContentIterator relations = default(ElementContentIterator);
                relations.Create(sections.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                while (relations.MoveNext()) {
                    navigator = SyncToNavigator(navigator, relations.Current);
                    // Relationships whose attribute is missing or has a value other than "REFR"
                    // are skipped, along with everything nested inside them.
                    if (!(navigator.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(navigator.Value, "REFR"))) {
                        continue;
                    }
                    ElementContentIterator targets = default(ElementContentIterator);
                    targets.Create(relations.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                    while (targets.MoveNext()) {
                        ElementContentIterator reasons = default(ElementContentIterator);
                        reasons.Create(targets.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                        while (reasons.MoveNext()) {
                            navigator = SyncToNavigator(navigator, reasons.Current);
                            // Within each matching target, only nested relationships marked "RSON"
                            // are examined further.
                            if (!(navigator.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(navigator.Value, "RSON"))) {
                                continue;
                            }
                            ElementContentIterator acts = default(ElementContentIterator);
                            acts.Create(reasons.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                            while (acts.MoveNext()) {
                                navigator = SyncToNavigator(navigator, acts.Current);
                                // Only children whose class attribute equals "ACT" can hold the
                                // codes that are checked below.
                                if (!(navigator.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(8)) && string.Equals(navigator.Value, "ACT"))) {
                                    continue;
                                }
                                ElementContentIterator codes = default(ElementContentIterator);
                                codes.Create(acts.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                                while (codes.MoveNext()) {
                                    navigator = SyncToNavigator(navigator, codes.Current);
                                    if (navigator.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8))) {
                                        if (string.Equals(navigator.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.41")) {
                                            // The navigator is resynced so the second attribute is
                                            // read from the code element and not from its OID
                                            // attribute.
                                            navigator = SyncToNavigator(navigator, codes.Current);
                                            if (navigator.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && (type == null || string.Equals(navigator.Value, type))) {
                                                // This returns on the first match, so later codes
                                                // are never visited. The caller reads Value from the
                                                // same shared navigator.
                                                return navigator;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Null here is reached when no code at any depth matched, including when the current
            // node has no sections.
            return null;
        }
    }
}
