/*
 * Writes dosing text for a dispensed medicine into the runtime's XmlQueryOutput by walking the
 * input tree below root along fixed element paths and comparing coded attribute values with fixed
 * strings. WriteDosingFrequency first checks that some frequency code other than Ostalo exists. It
 * then tries the known codes one at a time in a fixed priority and writes the text for the first
 * code found anywhere, taking a count from a separate attribute for the daily, weekly, monthly and
 * hourly forms. It then calls WriteMealTiming, which applies the same gate-then-cascade pattern to
 * a timing code found along a different path. The two methods share only the runtime output they
 * append to, so frequency text always comes before timing text.
 */
namespace TALRITIX.eHealth.IK.Transform {
    using System;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.Xml.XPath;
    using System.Xml.Xsl;
    using System.Xml.Xsl.Runtime;
    using System.CodeDom.Compiler;
    
    
    internal static partial class IzdajaZdravila {
        
        /// <summary>
        /// Emits the frequency phrase for the dose. Every pass walks the same four-step path:
        /// elements named by atom 15 under root, their atom-17 children whose attribute 18 equals
        /// COMP, those elements' atom-19 children, and finally the atom-33 children that carry the
        /// codes. A first pass acts as a gate. Each later pass rescans the whole tree from root for
        /// one specific code. Priority therefore follows the order of the passes, not document
        /// order: if one element says NaDan and a later one says Enkratno, enkratno is written.
        /// </summary>
        private static void WriteDosingFrequency(XmlQueryRuntime runtime, XPathNavigator root) {
            // These four iterator structs are reused in every pass, one per step of the path.
            // Calling Create re-initialises an iterator from a new parent, so no state from an
            // earlier pass carries over.
            ElementContentIterator Iterator_6 = default(ElementContentIterator);
            ElementContentIterator Iterator_8 = default(ElementContentIterator);
            // The attribute tests are made through i and i_0. MoveToAttribute moves these
            // navigators onto an attribute node, but the child iterators are always created from
            // Iterator_8.Current or Iterator_9.Current and never from these navigators. That is
            // why the moved position never affects the walk.
            XPathNavigator i = null;
            ElementContentIterator Iterator_7 = default(ElementContentIterator);
            ElementContentIterator Iterator_9 = default(ElementContentIterator);
            XPathNavigator i_0 = null;
            // found serves as both the gate result and the match flag of each cascade pass.
            // valueFound stops the separate lookup of the count attribute at its first hit.
            bool found;
            bool valueFound;
            string doseValue;
            // Every write below goes to this output. When the gate stays closed, or when no code
            // in the cascade matches, this method writes nothing, not even a call to
            // StartElementContentUnchecked.
            XmlQueryOutput output = runtime.Output;
            
            // The gate pass. Each loop condition tests !found, so all four loops stop as soon as
            // one qualifying element is seen. When there are no matching elements at any level,
            // found stays false.
            found = false;
            Iterator_6.Create(root, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (!found && Iterator_6.MoveNext()) {
                Iterator_8.Create(Iterator_6.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                while (!found && Iterator_8.MoveNext()) {
                    i = SyncToNavigator(i, Iterator_8.Current);
                    // Only atom-17 elements whose attribute 18 equals COMP exactly are descended
                    // into. The comparison is ordinal and case-sensitive, so a value such as comp
                    // is skipped, along with any element that lacks the attribute.
                    if (i.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(i.Value, "COMP")) {
                        Iterator_7.Create(Iterator_8.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                        while (!found && Iterator_7.MoveNext()) {
                            Iterator_9.Create(Iterator_7.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(1));
                            while (!found && Iterator_9.MoveNext()) {
                                i_0 = SyncToNavigator(i_0, Iterator_9.Current);
                                // The gate opens on the first element whose attribute 22 is
                                // present and is not Ostalo. An element without attribute 22
                                // yields false and the scan continues, so a tree holding only
                                // Ostalo codes, or no codes at all, leaves the gate closed.
                                found = i_0.MoveToAttribute(runtime.GetAtomizedName(22), runtime.GetAtomizedName(8)) && !string.Equals(i_0.Value, "Ostalo");
                            }
                        }
                    }
                }
            }
            
            // With the gate closed the whole cascade is skipped. Control then falls through to the
            // WriteMealTiming call.
            if (found) {
                // found must be reset here. It is still true from the gate, and leaving it true
                // would make the Enkratno loops exit at once and skip every later pass.
                found = false;
                Iterator_6.Create(root, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (!found && Iterator_6.MoveNext()) {
                    Iterator_8.Create(Iterator_6.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                    while (!found && Iterator_8.MoveNext()) {
                        i = SyncToNavigator(i, Iterator_8.Current);
                        if (i.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(i.Value, "COMP")) {
                            Iterator_7.Create(Iterator_8.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                            while (!found && Iterator_7.MoveNext()) {
                                Iterator_9.Create(Iterator_7.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(1));
                                while (!found && Iterator_9.MoveNext()) {
                                    i_0 = SyncToNavigator(i_0, Iterator_9.Current);
                                    // Enkratno has the highest priority. When any COMP element
                                    // anywhere carries it, enkratno is written and every later
                                    // code is ignored. This holds even when the gate was opened by
                                    // a different element.
                                    found = i_0.MoveToAttribute(runtime.GetAtomizedName(22), runtime.GetAtomizedName(8)) && string.Equals(i_0.Value, "Enkratno");
                                }
                            }
                        }
                    }
                }
                if (found) {
                    // Each branch that matches calls StartElementContentUnchecked once before
                    // writing its text. Only one branch can run per call, because every later
                    // branch is guarded by !found.
                    output.StartElementContentUnchecked();
                    // The newlines and indentation around the word are part of the literal and are
                    // written as given.
                    output.WriteStringUnchecked("\n                    enkratno\n                  ");
                }
                
                // Each remaining pass runs only when every earlier pass found nothing, which is
                // what makes the chain first-match-wins.
                if (!found) {
                    Iterator_6.Create(root, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                    while (!found && Iterator_6.MoveNext()) {
                        Iterator_8.Create(Iterator_6.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                        while (!found && Iterator_8.MoveNext()) {
                            i = SyncToNavigator(i, Iterator_8.Current);
                            if (i.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(i.Value, "COMP")) {
                                Iterator_7.Create(Iterator_8.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                                while (!found && Iterator_7.MoveNext()) {
                                    Iterator_9.Create(Iterator_7.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(1));
                                    while (!found && Iterator_9.MoveNext()) {
                                        i_0 = SyncToNavigator(i_0, Iterator_9.Current);
                                        // PoPotrebi is second in priority. It produces fixed text
                                        // with no count.
                                        found = i_0.MoveToAttribute(runtime.GetAtomizedName(22), runtime.GetAtomizedName(8)) && string.Equals(i_0.Value, "PoPotrebi");
                                    }
                                }
                            }
                        }
                    }
                    if (found) {
                        output.StartElementContentUnchecked();
                        output.WriteStringUnchecked("\n                    po potrebi\n                  ");
                    }
                }
                
                if (!found) {
                    Iterator_6.Create(root, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                    while (!found && Iterator_6.MoveNext()) {
                        Iterator_8.Create(Iterator_6.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                        while (!found && Iterator_8.MoveNext()) {
                            i = SyncToNavigator(i, Iterator_8.Current);
                            if (i.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(i.Value, "COMP")) {
                                Iterator_7.Create(Iterator_8.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                                while (!found && Iterator_7.MoveNext()) {
                                    Iterator_9.Create(Iterator_7.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(1));
                                    while (!found && Iterator_9.MoveNext()) {
                                        i_0 = SyncToNavigator(i_0, Iterator_9.Current);
                                        // NaDan is third in priority. It is the first form that
                                        // also needs a count from attribute 21.
                                        found = i_0.MoveToAttribute(runtime.GetAtomizedName(22), runtime.GetAtomizedName(8)) && string.Equals(i_0.Value, "NaDan");
                                    }
                                }
                            }
                        }
                    }
                    if (found) {
                        output.StartElementContentUnchecked();
                        // doseValue starts empty. When no element on the path carries attribute
                        // 21, the output is only the non-breaking space and suffix, with no number
                        // in front.
                        doseValue = "";
                        valueFound = false;
                        // The count is found by a fresh scan from root. That scan takes attribute
                        // 21 from the first element in document order that has it, whichever
                        // element held the NaDan code. For example, if the first atom-33 element
                        // has attribute 21 equal to 2 and the NaDan code sits on a later one, 2 is
                        // still used.
                        Iterator_6.Create(root, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                        while (!valueFound && Iterator_6.MoveNext()) {
                            Iterator_8.Create(Iterator_6.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                            while (!valueFound && Iterator_8.MoveNext()) {
                                i = SyncToNavigator(i, Iterator_8.Current);
                                if (i.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(i.Value, "COMP")) {
                                    Iterator_7.Create(Iterator_8.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                                    while (!valueFound && Iterator_7.MoveNext()) {
                                        Iterator_9.Create(Iterator_7.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(1));
                                        while (!valueFound && Iterator_9.MoveNext()) {
                                            i_0 = SyncToNavigator(i_0, Iterator_9.Current);
                                            // Only whether attribute 21 is present is checked
                                            // here, not its value. An empty attribute still counts
                                            // as found and stops the scan with an empty doseValue.
                                            if (i_0.MoveToAttribute(runtime.GetAtomizedName(21), runtime.GetAtomizedName(8))) {
                                                doseValue = i_0.Value;
                                                valueFound = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The count and suffix are written separately and joined by a non-breaking
                        // space. A value of 3 produces 3, a non-breaking space, then x na dan.
                        output.WriteStringUnchecked(doseValue);
                        output.WriteStringUnchecked("\u00A0x na dan\n                  ");
                    }
                }
                
                if (!found) {
                    Iterator_6.Create(root, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                    while (!found && Iterator_6.MoveNext()) {
                        Iterator_8.Create(Iterator_6.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                        while (!found && Iterator_8.MoveNext()) {
                            i = SyncToNavigator(i, Iterator_8.Current);
                            if (i.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(i.Value, "COMP")) {
                                Iterator_7.Create(Iterator_8.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                                while (!found && Iterator_7.MoveNext()) {
                                    Iterator_9.Create(Iterator_7.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(1));
                                    while (!found && Iterator_9.MoveNext()) {
                                        i_0 = SyncToNavigator(i_0, Iterator_9.Current);
                                        // NaTeden is fourth in priority. It uses the same
                                        // attribute-21 lookup as NaDan with a different suffix.
                                        found = i_0.MoveToAttribute(runtime.GetAtomizedName(22), runtime.GetAtomizedName(8)) && string.Equals(i_0.Value, "NaTeden");
                                    }
                                }
                            }
                        }
                    }
                    if (found) {
                        output.StartElementContentUnchecked();
                        // This is the same lookup as the NaDan branch: the first attribute 21 on
                        // the path in document order, or empty when there is none.
                        doseValue = "";
                        valueFound = false;
                        Iterator_6.Create(root, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                        while (!valueFound && Iterator_6.MoveNext()) {
                            Iterator_8.Create(Iterator_6.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                            while (!valueFound && Iterator_8.MoveNext()) {
                                i = SyncToNavigator(i, Iterator_8.Current);
                                if (i.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(i.Value, "COMP")) {
                                    Iterator_7.Create(Iterator_8.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                                    while (!valueFound && Iterator_7.MoveNext()) {
                                        Iterator_9.Create(Iterator_7.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(1));
                                        while (!valueFound && Iterator_9.MoveNext()) {
                                            i_0 = SyncToNavigator(i_0, Iterator_9.Current);
                                            if (i_0.MoveToAttribute(runtime.GetAtomizedName(21), runtime.GetAtomizedName(8))) {
                                                doseValue = i_0.Value;
                                                valueFound = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        output.WriteStringUnchecked(doseValue);
                        // For example, a value of 2 produces 2, a non-breaking space, then x na
                        // teden.
                        output.WriteStringUnchecked("\u00A0x na teden\n                  ");
                    }
                }
                
                if (!found) {
                    Iterator_6.Create(root, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                    while (!found && Iterator_6.MoveNext()) {
                        Iterator_8.Create(Iterator_6.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                        while (!found && Iterator_8.MoveNext()) {
                            i = SyncToNavigator(i, Iterator_8.Current);
                            if (i.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(i.Value, "COMP")) {
                                Iterator_7.Create(Iterator_8.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                                while (!found && Iterator_7.MoveNext()) {
                                    Iterator_9.Create(Iterator_7.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(1));
                                    while (!found && Iterator_9.MoveNext()) {
                                        i_0 = SyncToNavigator(i_0, Iterator_9.Current);
                                        // NaMesec is fifth in priority. It again takes its count
                                        // from the first attribute 21 on the path.
                                        found = i_0.MoveToAttribute(runtime.GetAtomizedName(22), runtime.GetAtomizedName(8)) && string.Equals(i_0.Value, "NaMesec");
                                    }
                                }
                            }
                        }
                    }
                    if (found) {
                        output.StartElementContentUnchecked();
                        // The reset is needed because doseValue and valueFound keep whatever an
                        // earlier branch assigned. Only one branch runs per call, but each one
                        // initialises them on its own.
                        doseValue = "";
                        valueFound = false;
                        Iterator_6.Create(root, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                        while (!valueFound && Iterator_6.MoveNext()) {
                            Iterator_8.Create(Iterator_6.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                            while (!valueFound && Iterator_8.MoveNext()) {
                                i = SyncToNavigator(i, Iterator_8.Current);
                                if (i.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(i.Value, "COMP")) {
                                    Iterator_7.Create(Iterator_8.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                                    while (!valueFound && Iterator_7.MoveNext()) {
                                        Iterator_9.Create(Iterator_7.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(1));
                                        while (!valueFound && Iterator_9.MoveNext()) {
                                            i_0 = SyncToNavigator(i_0, Iterator_9.Current);
                                            if (i_0.MoveToAttribute(runtime.GetAtomizedName(21), runtime.GetAtomizedName(8))) {
                                                doseValue = i_0.Value;
                                                valueFound = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        output.WriteStringUnchecked(doseValue);
                        // For example, a value of 1 produces 1, a non-breaking space, then x na
                        // mesec.
                        output.WriteStringUnchecked("\u00A0x na mesec\n                  ");
                    }
                }
                
                if (!found) {
                    Iterator_6.Create(root, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                    while (!found && Iterator_6.MoveNext()) {
                        Iterator_8.Create(Iterator_6.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                        while (!found && Iterator_8.MoveNext()) {
                            i = SyncToNavigator(i, Iterator_8.Current);
                            if (i.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(i.Value, "COMP")) {
                                Iterator_7.Create(Iterator_8.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                                while (!found && Iterator_7.MoveNext()) {
                                    Iterator_9.Create(Iterator_7.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(1));
                                    while (!found && Iterator_9.MoveNext()) {
                                        i_0 = SyncToNavigator(i_0, Iterator_9.Current);
                                        // NaUre is the last code tried. When the gate opened on
                                        // some other code that appears in none of these six
                                        // passes, nothing is written for frequency.
                                        found = i_0.MoveToAttribute(runtime.GetAtomizedName(22), runtime.GetAtomizedName(8)) && string.Equals(i_0.Value, "NaUre");
                                    }
                                }
                            }
                        }
                    }
                    if (found) {
                        output.StartElementContentUnchecked();
                        // This is the only form with text before the number. The prefix na is
                        // written before the count is looked up, so it appears even when doseValue
                        // stays empty.
                        output.WriteStringUnchecked("\n                    na ");
                        doseValue = "";
                        valueFound = false;
                        Iterator_6.Create(root, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                        while (!valueFound && Iterator_6.MoveNext()) {
                            Iterator_8.Create(Iterator_6.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(1));
                            while (!valueFound && Iterator_8.MoveNext()) {
                                i = SyncToNavigator(i, Iterator_8.Current);
                                if (i.MoveToAttribute(runtime.GetAtomizedName(18), runtime.GetAtomizedName(8)) && string.Equals(i.Value, "COMP")) {
                                    Iterator_7.Create(Iterator_8.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                                    while (!valueFound && Iterator_7.MoveNext()) {
                                        Iterator_9.Create(Iterator_7.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(1));
                                        while (!valueFound && Iterator_9.MoveNext()) {
                                            i_0 = SyncToNavigator(i_0, Iterator_9.Current);
                                            if (i_0.MoveToAttribute(runtime.GetAtomizedName(21), runtime.GetAtomizedName(8))) {
                                                doseValue = i_0.Value;
                                                valueFound = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        output.WriteStringUnchecked(doseValue);
                        // For example, a value of 8 produces na 8, a non-breaking space, then ur.
                        // With no attribute 21 the result is na followed by the non-breaking space
                        // and ur.
                        output.WriteStringUnchecked("\u00A0ur\n                  ");
                    }
                }
            }
            // WriteMealTiming runs whether or not the frequency gate opened. Meal or sleep timing can
            // therefore appear with no frequency text before it.
            WriteMealTiming(runtime, root);
        }
        
        /// <summary>
        /// Writes when the medicine is taken relative to meals or sleep. Only elements whose
        /// attribute 7 equals the fixed identifier string are considered. Like WriteDosingFrequency, it uses a gate
        /// followed by a first-match cascade in the order NaTesce, PredJedjo, MedJedjo, PoJedi,
        /// PredSpanjem.
        /// </summary>
        private static void WriteMealTiming(XmlQueryRuntime runtime, XPathNavigator root) {
            // Each pass has its own pair of iterators: the odd-numbered one walks the atom-15
            // elements under root, and the even-numbered one walks their atom-16 children.
            ElementContentIterator Iterator_1 = default(ElementContentIterator), Iterator_0 = default(ElementContentIterator);
            // Each pass uses two navigators synced to the same node. The first is moved onto
            // attribute 7 for the identifier test, so a second one is needed to reach attribute 9
            // from the element itself.
            XPathNavigator n = null, n_0 = null;
            ElementContentIterator Iterator_3 = default(ElementContentIterator), Iterator_2 = default(ElementContentIterator);
            XPathNavigator n_1 = null, n_2 = null;
            ElementContentIterator Iterator_5 = default(ElementContentIterator), Iterator_4 = default(ElementContentIterator);
            XPathNavigator n_3 = null, n_4 = null;
            ElementContentIterator Iterator_7 = default(ElementContentIterator), Iterator_6 = default(ElementContentIterator);
            XPathNavigator n_5 = null, n_6 = null;
            ElementContentIterator Iterator_9 = default(ElementContentIterator), Iterator_8 = default(ElementContentIterator);
            XPathNavigator n_7 = null, n_8 = null;
            ElementContentIterator Iterator_11 = default(ElementContentIterator), Iterator_10 = default(ElementContentIterator);
            XPathNavigator n_9 = null, n_10 = null;
            // found is shared by the gate and every cascade pass, exactly as in
            // WriteDosingFrequency.
            bool found = false;
            XmlQueryOutput output = runtime.Output;
            // The gate pass. It uses a shorter path than the frequency code: atom-16 children of
            // atom-15 elements, with no COMP filter and no deeper steps.
            Iterator_1.Create(root, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
            while (!found && Iterator_1.MoveNext()) {
                Iterator_0.Create(Iterator_1.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                while (!found && Iterator_0.MoveNext()) {
                    n = (SyncToNavigator(n, Iterator_0.Current));
                    // An atom-16 element is considered only when attribute 7 equals this
                    // identifier string exactly. Other atom-16 siblings are skipped even if they
                    // carry attribute 9.
                    if ((n.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(n.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.48"))) {
                        n_0 = (SyncToNavigator(n_0, Iterator_0.Current));
                        // The gate opens on the first qualifying element whose attribute 9 is
                        // present and is not NeodvisnoOdHrane. If every code is NeodvisnoOdHrane,
                        // or attribute 9 is missing, nothing at all is written.
                        found = n_0.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && !string.Equals(n_0.Value, "NeodvisnoOdHrane");
                    }
                }
            }
            
            if (found) {
                // The separator holding a non-breaking space is written as soon as the gate opens,
                // before any code is matched. If the gate opens on a code that none of the five
                // passes recognise, only this separator is output.
                output.WriteString("\n                \u00A0\n                ");
                // found must be reset after the gate; otherwise the NaTesce pass would exit
                // immediately and no timing text would follow the separator.
                found = false;
                Iterator_3.Create(root, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                while (!found && Iterator_3.MoveNext()) {
                    Iterator_2.Create(Iterator_3.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                    while (!found && Iterator_2.MoveNext()) {
                        n_1 = (SyncToNavigator(n_1, Iterator_2.Current));
                        if ((n_1.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(n_1.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.48"))) {
                            n_2 = (SyncToNavigator(n_2, Iterator_2.Current));
                            // NaTesce has the highest priority. It wins over any other timing code
                            // in the tree, whatever their document order.
                            found = n_2.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(n_2.Value, "NaTesce");
                        }
                    }
                }
                if (found) {
                    output.WriteString("\n                    na tešče\n                  ");
                }
                
                // Each later pass rescans from root only when all earlier passes failed. Each pass
                // looks for a single exact, case-sensitive value of attribute 9.
                if (!found) {
                    Iterator_5.Create(root, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                    while (!found && Iterator_5.MoveNext()) {
                        Iterator_4.Create(Iterator_5.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                        while (!found && Iterator_4.MoveNext()) {
                            n_3 = (SyncToNavigator(n_3, Iterator_4.Current));
                            if ((n_3.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(n_3.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.48"))) {
                                n_4 = (SyncToNavigator(n_4, Iterator_4.Current));
                                // PredJedjo is second in priority.
                                found = n_4.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(n_4.Value, "PredJedjo");
                            }
                        }
                    }
                    if (found) {
                        output.WriteString("\n                    pred jedjo\n                  ");
                    }
                }
                
                if (!found) {
                    Iterator_7.Create(root, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                    while (!found && Iterator_7.MoveNext()) {
                        Iterator_6.Create(Iterator_7.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                        while (!found && Iterator_6.MoveNext()) {
                            n_5 = (SyncToNavigator(n_5, Iterator_6.Current));
                            if ((n_5.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(n_5.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.48"))) {
                                n_6 = (SyncToNavigator(n_6, Iterator_6.Current));
                                // MedJedjo is third in priority.
                                found = n_6.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(n_6.Value, "MedJedjo");
                            }
                        }
                    }
                    if (found) {
                        output.WriteString("\n                    med jedjo\n                  ");
                    }
                }
                
                if (!found) {
                    Iterator_9.Create(root, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                    while (!found && Iterator_9.MoveNext()) {
                        Iterator_8.Create(Iterator_9.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                        while (!found && Iterator_8.MoveNext()) {
                            n_7 = (SyncToNavigator(n_7, Iterator_8.Current));
                            if ((n_7.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(n_7.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.48"))) {
                                n_8 = (SyncToNavigator(n_8, Iterator_8.Current));
                                // PoJedi is fourth in priority.
                                found = n_8.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(n_8.Value, "PoJedi");
                            }
                        }
                    }
                    if (found) {
                        output.WriteString("\n                    po jedi\n                  ");
                    }
                }
                
                if (!found) {
                    Iterator_11.Create(root, runtime.GetAtomizedName(15), runtime.GetAtomizedName(1));
                    while (!found && Iterator_11.MoveNext()) {
                        Iterator_10.Create(Iterator_11.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(1));
                        while (!found && Iterator_10.MoveNext()) {
                            n_9 = (SyncToNavigator(n_9, Iterator_10.Current));
                            if ((n_9.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(8)) && string.Equals(n_9.Value, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.48"))) {
                                n_10 = (SyncToNavigator(n_10, Iterator_10.Current));
                                // PredSpanjem is the last code tried. If it is absent as well, the
                                // output ends with the separator written after the gate.
                                found = n_10.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) && string.Equals(n_10.Value, "PredSpanjem");
                            }
                        }
                    }
                    if (found) {
                        // Like every branch in this method, this uses the checked WriteString
                        // overload, whereas the frequency method uses the unchecked writers after
                        // StartElementContentUnchecked.
                        output.WriteString("\n                    pred spanjem\n                  ");
                    }
                }
            }
        }
    }
}
