/*
 * Renders the insured-person box of an HTML page from an XML input and decides whether one
 * validity value is printed. WriteInsuredPersonContent opens a div and writes the insurance
 * number, birth date and names. It then calls WriteGenderAndAddress, which writes sex, street and
 * house number and calls WritePostCodeTownAndContacts for the remaining lines, so the div stays
 * open across all three and is closed last. The searches written out here walk the input with
 * nested ElementContentIterator loops, one per path step, whose element names come from the
 * runtime's atomized-name table by index. All output goes to the shared runtime.Output.
 */
namespace TALRITIX.eHealth.IK.Transform {
    using System.Xml.XPath;
    using System.Xml.Xsl.Runtime;
    
    
    internal static partial class RazveljavitevNapotniceV3 {
        
        // Methods
        private static void WriteValidityPeriod(XmlQueryRuntime runtime, XPathNavigator context) {
            ElementContentIterator level0 = new ElementContentIterator();
            ElementContentIterator level1 = new ElementContentIterator();
            ElementContentIterator level2 = new ElementContentIterator();
            ElementContentIterator level3 = new ElementContentIterator();
            ElementContentIterator level4 = new ElementContentIterator();
            ElementContentIterator level5 = new ElementContentIterator();
            ElementContentIterator level6 = new ElementContentIterator();
            ElementContentIterator level7 = new ElementContentIterator();
            XmlQueryOutput output = runtime.Output;
            // Every step of every search in this method matches this same namespace, name index 1.
            string ns = runtime.GetAtomizedName(1);

            // Stays "" when the path is missing, so the stripped value is "" and the later "99"
            // test fails.
            string code = "";
            bool found = false;
            // Each level is re-created from the current node of the level above, giving a
            // depth-first walk in document order. The !found guard in every loop condition stops
            // all levels as soon as the first value is taken.
            level0.Create(context, runtime.GetAtomizedName(0), ns);
            while (!found && level0.MoveNext()) {
                level1.Create(level0.Current, runtime.GetAtomizedName(8), ns);
                while (!found && level1.MoveNext()) {
                    level2.Create(level1.Current, runtime.GetAtomizedName(22), ns);
                    while (!found && level2.MoveNext()) {
                        level3.Create(level2.Current, runtime.GetAtomizedName(44), ns);
                        while (!found && level3.MoveNext()) {
                            level4.Create(level3.Current, runtime.GetAtomizedName(45), ns);
                            while (!found && level4.MoveNext()) {
                                level5.Create(level4.Current, runtime.GetAtomizedName(5), ns);
                                while (!found && level5.MoveNext()) {
                                    level6.Create(level5.Current, runtime.GetAtomizedName(5), ns);
                                    // Only the first matching child of each level5 node is read; a
                                    // level5 node without one is skipped and its next sibling is
                                    // tried.
                                    if (level6.MoveNext()) {
                                        code = level6.Current.Value;
                                        found = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Translate deletes each P and M character rather than a prefix, so "P6M" becomes "6",
            // and "P99M", "P99" and "99" all become "99".
            if (string.Equals(XsltFunctions.Translate(code, "PM", ""), "99")) {
                // Reset because found is still true from the first search whenever a value was
                // taken.
                found = false;
                level0.Create(context, runtime.GetAtomizedName(0), ns);
                while (!found && level0.MoveNext()) {
                    level1.Create(level0.Current, runtime.GetAtomizedName(8), ns);
                    while (!found && level1.MoveNext()) {
                        level2.Create(level1.Current, runtime.GetAtomizedName(22), ns);
                        while (!found && level2.MoveNext()) {
                            level3.Create(level2.Current, runtime.GetAtomizedName(44), ns);
                            while (!found && level3.MoveNext()) {
                                // This path leaves the first one at step 46 instead of 45 and ends
                                // two steps lower at 15/16. Its test compares values instead of
                                // taking the first one found.
                                level4.Create(level3.Current, runtime.GetAtomizedName(46), ns);
                                while (!found && level4.MoveNext()) {
                                    level5.Create(level4.Current, runtime.GetAtomizedName(5), ns);
                                    while (!found && level5.MoveNext()) {
                                        level6.Create(level5.Current, runtime.GetAtomizedName(15), ns);
                                        while (!found && level6.MoveNext()) {
                                            level7.Create(level6.Current, runtime.GetAtomizedName(16), ns);
                                            while (!found && level7.MoveNext()) {
                                                found = string.Equals(level7.Current.Value, "at0.0.0.66");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (found) {
                    return;
                }
            }

            found = false;
            level0.Create(context, runtime.GetAtomizedName(0), ns);
            while (!found && level0.MoveNext()) {
                level1.Create(level0.Current, runtime.GetAtomizedName(8), ns);
                while (!found && level1.MoveNext()) {
                    level2.Create(level1.Current, runtime.GetAtomizedName(22), ns);
                    while (!found && level2.MoveNext()) {
                        level3.Create(level2.Current, runtime.GetAtomizedName(44), ns);
                        while (!found && level3.MoveNext()) {
                            level4.Create(level3.Current, runtime.GetAtomizedName(46), ns);
                            while (!found && level4.MoveNext()) {
                                level5.Create(level4.Current, runtime.GetAtomizedName(5), ns);
                                while (!found && level5.MoveNext()) {
                                    level6.Create(level5.Current, runtime.GetAtomizedName(15), ns);
                                    while (!found && level6.MoveNext()) {
                                        level7.Create(level6.Current, runtime.GetAtomizedName(16), ns);
                                        while (!found && level7.MoveNext()) {
                                            found = string.Equals(level7.Current.Value, "at0.0.0.65");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (found) {
                return;
            }

            found = false;
            level0.Create(context, runtime.GetAtomizedName(0), ns);
            while (!found && level0.MoveNext()) {
                level1.Create(level0.Current, runtime.GetAtomizedName(8), ns);
                while (!found && level1.MoveNext()) {
                    level2.Create(level1.Current, runtime.GetAtomizedName(22), ns);
                    while (!found && level2.MoveNext()) {
                        level3.Create(level2.Current, runtime.GetAtomizedName(44), ns);
                        while (!found && level3.MoveNext()) {
                            level4.Create(level3.Current, runtime.GetAtomizedName(46), ns);
                            while (!found && level4.MoveNext()) {
                                level5.Create(level4.Current, runtime.GetAtomizedName(5), ns);
                                while (!found && level5.MoveNext()) {
                                    level6.Create(level5.Current, runtime.GetAtomizedName(15), ns);
                                    while (!found && level6.MoveNext()) {
                                        level7.Create(level6.Current, runtime.GetAtomizedName(16), ns);
                                        while (!found && level7.MoveNext()) {
                                            found = string.Equals(level7.Current.Value, "at0.0.0.66");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (!found) {
                return;
            }

            output.WriteStringUnchecked(XsltFunctions.Translate(code, "PM", ""));
        }

        private static void WriteInsuredPersonContent(XmlQueryRuntime runtime, XPathNavigator context) {
            // Opens the "box-content" div and writes labelled lines for insurance number, birth
            // date, surname and first name. WriteGenderAndAddress then fills in sex and address before this method
            // closes the div. Each value is the first match of its path. An empty string is
            // written when the path is missing, so the label still appears.
            ElementContentIterator level0 = new ElementContentIterator();
            ElementContentIterator level1 = new ElementContentIterator();
            ElementContentIterator level2 = new ElementContentIterator();
            ElementContentIterator level3 = new ElementContentIterator();
            ElementContentIterator level4 = new ElementContentIterator();
            ElementContentIterator level5 = new ElementContentIterator();
            ElementContentIterator level6 = new ElementContentIterator();
            ElementContentIterator level7 = new ElementContentIterator();
            XmlQueryOutput output = runtime.Output;
            string ns = runtime.GetAtomizedName(1);
            // Namespace declarations and the class attribute have to be written before
            // StartElementContentUnchecked, which ends the start tag. Moving them after it would
            // put them in the wrong place.
            output.WriteStartElementLocalName("div");
            // The four prefixes are declared on the div itself. The elements WriteGenderAndAddress writes with their
            // own declarations of the same prefixes sit inside it.
            output.WriteNamespaceDeclaration("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclaration("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclaration("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclaration("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteStartAttributeUnchecked("class");
            output.WriteStringUnchecked("box-content");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Št. zavar. osebe:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");

            // Path 0/2/47/48/5. If nothing matches, the label is still followed by an empty value.
            string insuranceNumber = "";
            bool found = false;
            level0.Create(context, runtime.GetAtomizedName(0), ns);
            while (!found && level0.MoveNext()) {
                level1.Create(level0.Current, runtime.GetAtomizedName(2), ns);
                while (!found && level1.MoveNext()) {
                    level2.Create(level1.Current, runtime.GetAtomizedName(47), ns);
                    while (!found && level2.MoveNext()) {
                        level3.Create(level2.Current, runtime.GetAtomizedName(48), ns);
                        while (!found && level3.MoveNext()) {
                            level4.Create(level3.Current, runtime.GetAtomizedName(5), ns);
                            // Only the first name-5 child of each level3 node is tried; the loops
                            // move on to the next level3 node if there is none.
                            if (level4.MoveNext()) {
                                insuranceNumber = level4.Current.Value;
                                found = true;
                            }
                        }
                    }
                }
            }
            output.WriteStringUnchecked(insuranceNumber);
            // br is opened and closed with no content between, producing an empty line-break
            // element.
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Datum rojstva:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");

            // Path 0/2/35/49/5/5. This shares the 0/2/35 prefix with the surname, first-name and
            // sex searches.
            string birthDate = "";
            found = false;
            level0.Create(context, runtime.GetAtomizedName(0), ns);
            while (!found && level0.MoveNext()) {
                level1.Create(level0.Current, runtime.GetAtomizedName(2), ns);
                while (!found && level1.MoveNext()) {
                    level2.Create(level1.Current, runtime.GetAtomizedName(35), ns);
                    while (!found && level2.MoveNext()) {
                        level3.Create(level2.Current, runtime.GetAtomizedName(49), ns);
                        while (!found && level3.MoveNext()) {
                            level4.Create(level3.Current, runtime.GetAtomizedName(5), ns);
                            while (!found && level4.MoveNext()) {
                                // The last step matches namespace index 6, while every other step
                                // here matches the namespace held in ns (index 1).
                                level5.Create(level4.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                                if (level5.MoveNext()) {
                                    birthDate = level5.Current.Value;
                                    found = true;
                                }
                            }
                        }
                    }
                }
            }
            // XPath substring is 1-based, so this keeps characters 1 to 19. For example,
            // "1980-05-17T00:00:00+02:00" is cut to "1980-05-17T00:00:00" and formatted as
            // "17.05.1980". Anything beyond the seconds, such as an offset, is dropped before
            // formatting.
            output.WriteStringUnchecked(XsltFunctions.MSFormatDateTime(XsltFunctions.Substring(birthDate, 1d, 19d), "dd.MM.yyyy", "", true));
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Priimek:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");

            // Path 0/2/35/50/51/52/53/5. The first-name search below differs only at step 53,
            // where it uses 54.
            string surname = "";
            found = false;
            level0.Create(context, runtime.GetAtomizedName(0), ns);
            while (!found && level0.MoveNext()) {
                level1.Create(level0.Current, runtime.GetAtomizedName(2), ns);
                while (!found && level1.MoveNext()) {
                    level2.Create(level1.Current, runtime.GetAtomizedName(35), ns);
                    while (!found && level2.MoveNext()) {
                        level3.Create(level2.Current, runtime.GetAtomizedName(50), ns);
                        while (!found && level3.MoveNext()) {
                            level4.Create(level3.Current, runtime.GetAtomizedName(51), ns);
                            while (!found && level4.MoveNext()) {
                                level5.Create(level4.Current, runtime.GetAtomizedName(52), ns);
                                while (!found && level5.MoveNext()) {
                                    level6.Create(level5.Current, runtime.GetAtomizedName(53), ns);
                                    while (!found && level6.MoveNext()) {
                                        level7.Create(level6.Current, runtime.GetAtomizedName(5), ns);
                                        if (level7.MoveNext()) {
                                            surname = level7.Current.Value;
                                            found = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            output.WriteStringUnchecked(surname);
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Ime:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");

            // Same walk as the surname, but step 54 instead of 53; the first match wins.
            string firstName = "";
            found = false;
            level0.Create(context, runtime.GetAtomizedName(0), ns);
            while (!found && level0.MoveNext()) {
                level1.Create(level0.Current, runtime.GetAtomizedName(2), ns);
                while (!found && level1.MoveNext()) {
                    level2.Create(level1.Current, runtime.GetAtomizedName(35), ns);
                    while (!found && level2.MoveNext()) {
                        level3.Create(level2.Current, runtime.GetAtomizedName(50), ns);
                        while (!found && level3.MoveNext()) {
                            level4.Create(level3.Current, runtime.GetAtomizedName(51), ns);
                            while (!found && level4.MoveNext()) {
                                level5.Create(level4.Current, runtime.GetAtomizedName(52), ns);
                                while (!found && level5.MoveNext()) {
                                    level6.Create(level5.Current, runtime.GetAtomizedName(54), ns);
                                    while (!found && level6.MoveNext()) {
                                        level7.Create(level6.Current, runtime.GetAtomizedName(5), ns);
                                        if (level7.MoveNext()) {
                                            firstName = level7.Current.Value;
                                            found = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            output.WriteStringUnchecked(firstName);
            output.WriteStartElementUnchecked("br");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("br");
            // Only the "Spol:" label is written here. The value after it is the first thing
            // WriteGenderAndAddress writes.
            output.WriteStartElementUnchecked("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Spol:");
            output.WriteEndElementUnchecked("b");
            output.WriteStringUnchecked(" ");
            // WriteGenderAndAddress writes its content into the still-open div, so the div must be closed only after
            // it returns.
            WriteGenderAndAddress(runtime, context);
            // Closes the div opened at the start of this method, after WriteGenderAndAddress and WritePostCodeTownAndContacts have written
            // into it.
            output.WriteEndElement();
        }

        private static void WriteGenderAndAddress(XmlQueryRuntime runtime, XPathNavigator context) {
            // Writes the sex line, the address line and the "Pošta:" label, then hands the rest to
            // WritePostCodeTownAndContacts. All of it lands inside the div opened by WriteInsuredPersonContent, which closes it after this method
            // returns. Nine iterators are needed because the address path is one level deeper than
            // any other search here.
            ElementContentIterator level0 = new ElementContentIterator();
            ElementContentIterator level1 = new ElementContentIterator();
            ElementContentIterator level2 = new ElementContentIterator();
            ElementContentIterator level3 = new ElementContentIterator();
            ElementContentIterator level4 = new ElementContentIterator();
            ElementContentIterator level5 = new ElementContentIterator();
            ElementContentIterator level6 = new ElementContentIterator();
            ElementContentIterator level7 = new ElementContentIterator();
            ElementContentIterator level8 = new ElementContentIterator();
            XmlQueryOutput output = runtime.Output;
            string ns = runtime.GetAtomizedName(1);

            // Assigned on both branches below, so no default is needed.
            string sex;
            bool found = false;
            // Looks for any value equal to "at0020" on the path 0/2/35/55/5/15/16. The first equal
            // value ends the walk.
            level0.Create(context, runtime.GetAtomizedName(0), ns);
            while (!found && level0.MoveNext()) {
                level1.Create(level0.Current, runtime.GetAtomizedName(2), ns);
                while (!found && level1.MoveNext()) {
                    level2.Create(level1.Current, runtime.GetAtomizedName(35), ns);
                    while (!found && level2.MoveNext()) {
                        level3.Create(level2.Current, runtime.GetAtomizedName(55), ns);
                        while (!found && level3.MoveNext()) {
                            level4.Create(level3.Current, runtime.GetAtomizedName(5), ns);
                            while (!found && level4.MoveNext()) {
                                level5.Create(level4.Current, runtime.GetAtomizedName(15), ns);
                                while (!found && level5.MoveNext()) {
                                    level6.Create(level5.Current, runtime.GetAtomizedName(16), ns);
                                    while (!found && level6.MoveNext()) {
                                        found = string.Equals(level6.Current.Value, "at0020");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // "at0020" is checked first, so if both codes are present the male label "Moški" is
            // chosen.
            if (found) {
                sex = "Moški";
            }
            else {
                // found is still false on this branch, so the reused iterators walk the same path
                // again, this time looking for "at0021".
                level0.Create(context, runtime.GetAtomizedName(0), ns);
                while (!found && level0.MoveNext()) {
                    level1.Create(level0.Current, runtime.GetAtomizedName(2), ns);
                    while (!found && level1.MoveNext()) {
                        level2.Create(level1.Current, runtime.GetAtomizedName(35), ns);
                        while (!found && level2.MoveNext()) {
                            level3.Create(level2.Current, runtime.GetAtomizedName(55), ns);
                            while (!found && level3.MoveNext()) {
                                level4.Create(level3.Current, runtime.GetAtomizedName(5), ns);
                                while (!found && level4.MoveNext()) {
                                    level5.Create(level4.Current, runtime.GetAtomizedName(15), ns);
                                    while (!found && level5.MoveNext()) {
                                        level6.Create(level5.Current, runtime.GetAtomizedName(16), ns);
                                        while (!found && level6.MoveNext()) {
                                            found = string.Equals(level6.Current.Value, "at0021");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // There are three outcomes: "at0021" gives "Ženski", and neither code gives
                // "Nedoločeno", so the Spol line is never empty.
                sex = found ? "Ženski" : "Nedoločeno";
            }
            output.WriteStringUnchecked(sex);
            // Unlike the br and b elements in WriteInsuredPersonContent, these are started by local name and repeat the
            // four prefix declarations.
            output.WriteStartElementLocalName("br");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteEndElement();
            output.WriteStartElementLocalName("b");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Naslov:");
            output.WriteEndElement();
            output.WriteStringUnchecked(" ");

            // Path 0/8/22/56/57/58/59/60/5. This shares its first eight steps with the
            // house-number search, and its first six with the post-code and town paths in
            // WritePostCodeTownAndContacts.
            string street = "";
            found = false;
            level0.Create(context, runtime.GetAtomizedName(0), ns);
            while (!found && level0.MoveNext()) {
                level1.Create(level0.Current, runtime.GetAtomizedName(8), ns);
                while (!found && level1.MoveNext()) {
                    level2.Create(level1.Current, runtime.GetAtomizedName(22), ns);
                    while (!found && level2.MoveNext()) {
                        level3.Create(level2.Current, runtime.GetAtomizedName(56), ns);
                        while (!found && level3.MoveNext()) {
                            level4.Create(level3.Current, runtime.GetAtomizedName(57), ns);
                            while (!found && level4.MoveNext()) {
                                level5.Create(level4.Current, runtime.GetAtomizedName(58), ns);
                                while (!found && level5.MoveNext()) {
                                    level6.Create(level5.Current, runtime.GetAtomizedName(59), ns);
                                    while (!found && level6.MoveNext()) {
                                        level7.Create(level6.Current, runtime.GetAtomizedName(60), ns);
                                        while (!found && level7.MoveNext()) {
                                            // Level8 exists only for this deeper address path;
                                            // only the first name-5 child of each level7 node is
                                            // read.
                                            level8.Create(level7.Current, runtime.GetAtomizedName(5), ns);
                                            if (level8.MoveNext()) {
                                                street = level8.Current.Value;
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
            output.WriteStringUnchecked(street);

            // Same walk as the street, except step 61 replaces 60.
            string houseNumber = "";
            found = false;
            level0.Create(context, runtime.GetAtomizedName(0), ns);
            while (!found && level0.MoveNext()) {
                level1.Create(level0.Current, runtime.GetAtomizedName(8), ns);
                while (!found && level1.MoveNext()) {
                    level2.Create(level1.Current, runtime.GetAtomizedName(22), ns);
                    while (!found && level2.MoveNext()) {
                        level3.Create(level2.Current, runtime.GetAtomizedName(56), ns);
                        while (!found && level3.MoveNext()) {
                            level4.Create(level3.Current, runtime.GetAtomizedName(57), ns);
                            while (!found && level4.MoveNext()) {
                                level5.Create(level4.Current, runtime.GetAtomizedName(58), ns);
                                while (!found && level5.MoveNext()) {
                                    level6.Create(level5.Current, runtime.GetAtomizedName(59), ns);
                                    while (!found && level6.MoveNext()) {
                                        level7.Create(level6.Current, runtime.GetAtomizedName(61), ns);
                                        while (!found && level7.MoveNext()) {
                                            level8.Create(level7.Current, runtime.GetAtomizedName(5), ns);
                                            if (level8.MoveNext()) {
                                                houseNumber = level8.Current.Value;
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
            // Written directly after the street with nothing between them. Any space between
            // street and number has to be part of one of the two values.
            output.WriteStringUnchecked(houseNumber);
            output.WriteStartElementLocalName("br");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.WriteEndElement();
            output.WriteStartElementLocalName("b");
            output.WriteNamespaceDeclarationUnchecked("oe", "http://schemas.openehr.org/v1");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.oceanehr.com/templates");
            output.WriteNamespaceDeclarationUnchecked("ms", "urn:schemas-microsoft-com:xslt");
            output.WriteNamespaceDeclarationUnchecked("dt", "urn:schemas-microsoft-com:datatypes");
            output.StartElementContentUnchecked();
            // The post code that follows this label is written by WritePostCodeTownAndContacts,
            // not here.
            output.WriteStringUnchecked("Pošta:");
            output.WriteEndElement();
            output.WriteStringUnchecked(" ");
            // WritePostCodeTownAndContacts continues writing inside the div from WriteInsuredPersonContent, after the "Pošta:" label and its
            // space.
            WritePostCodeTownAndContacts(runtime, context);
        }

        private static void WritePostCodeTownAndContacts(XmlQueryRuntime runtime, XPathNavigator context) {
            // Called by WriteGenderAndAddress after the "Pošta:" label and its space, inside the box-content div
            // that WriteInsuredPersonContent closes once WriteGenderAndAddress returns: the post code, then town, phone and e-mail under
            // their labels, as the correction's stylesheet writes them at the same place
            // (PopravekNapotniceV3.WritePostCodeTownAndContacts). Nothing is left open.
            XmlQueryOutput output = runtime.Output;
            // The arguments come in pairs, with every second number 1, the namespace index used by
            // the searches above. The first six pairs repeat the street path's prefix
            // 0/8/22/56/57/58, then continue with 62/63/5 for the post code.
            output.WriteStringUnchecked(FirstValue(runtime, context, 0, 1, 8, 1, 22, 1, 56, 1, 57, 1, 58, 1, 62, 1, 63, 1, 5, 1));
            WriteLineAndLabel(output, "Kraj:");
            // Differs from the post-code arguments only in 64 replacing 63, so town and post code
            // come from the same 0/…/58/62 branch.
            output.WriteStringUnchecked(FirstValue(runtime, context, 0, 1, 8, 1, 22, 1, 56, 1, 57, 1, 58, 1, 62, 1, 64, 1, 5, 1));
            WriteLineAndLabel(output, "Telefonska št.:");
            // Phone leaves the address branch after 56 and goes through 65/66/67/68/5.
            output.WriteStringUnchecked(FirstValue(runtime, context, 0, 1, 8, 1, 22, 1, 56, 1, 65, 1, 66, 1, 67, 1, 68, 1, 5, 1));
            WriteLineAndLabel(output, "E-pošta:");
            // E-mail shares the 0/8/22/56/65 prefix with the phone arguments, then ends with 69/5.
            output.WriteStringUnchecked(FirstValue(runtime, context, 0, 1, 8, 1, 22, 1, 56, 1, 65, 1, 69, 1, 5, 1));
            // A closing line break after the e-mail value, so every value line in the box,
            // including the last, ends with br before WriteInsuredPersonContent closes the div.
            output.WriteStartElementLocalName("br");
            output.WriteEndElement();
        }

        // A line break, then a bold label and a space, as WriteGenderAndAddress writes "Naslov:" and "Pošta:".
        private static void WriteLineAndLabel(XmlQueryOutput output, string label) {
            // Unlike the br and b elements in WriteGenderAndAddress, these repeat no namespace
            // declarations. Both are closed with WriteEndElement, so the caller is left with no
            // element open.
            output.WriteStartElementLocalName("br");
            output.WriteEndElement();
            output.WriteStartElementLocalName("b");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked(label);
            output.WriteEndElement();
            output.WriteStringUnchecked(" ");
        }

        private static void ProcessDocumentRoot(XmlQueryRuntime runtime, XPathNavigator context) {
            // The document template. Root passes the input's root node, and the page starts with
            // WriteHtmlPage, which writes <html> and chains on to every box of the form.
            WriteHtmlPage(runtime, context);
        }
    }
}
