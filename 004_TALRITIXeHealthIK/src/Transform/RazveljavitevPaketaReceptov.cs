using System;
using System.CodeDom.Compiler;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;

namespace TALRITIX.eHealth.IK.Transform {
    [GeneratedCodeAttribute("System.Xml.Xsl.XslCompiledTransform", "4.0.0.0")]
    internal static partial class RazveljavitevPaketaReceptov {

        private static XPathNavigator SyncToNavigator(XPathNavigator navigator, XPathNavigator other) {
            if (((navigator != null) 
                        && navigator.MoveTo(other))) {
                return navigator;
            }
            return other.Clone();
        }

        private static void WritePayerAndCopaymentRow(XmlQueryRuntime runtime, XPathNavigator input) {
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("\n              Plačnik:\n            ");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("padding-right:60px");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            XmlQueryOutput VariableOutput = output;
            string payer;
            if (FindRelationshipValue(runtime, input, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.46", "Oseba") != null) {
                payer = "\n                  Oseba\n                ";
            }
            else if (FindRelationshipValue(runtime, input, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.46", "UPB") != null) {
                payer = "\n                  UPB\n                ";
            }
            else if (FindRelationshipValue(runtime, input, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.46", "MO") != null) {
                payer = "\n                  MO\n                ";
            }
            else if (FindRelationshipValue(runtime, input, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.46", "Drugo") != null) {
                payer = "\n                  Drugo\n                ";
            }
            else {
                payer = FindRelationshipValue(runtime, input, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.46", null) ?? "";
            }
            VariableOutput.WriteStringUnchecked(payer);
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("Način doplačila:");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            VariableOutput = output;
            string coPayment;
            if (FindRelationshipValue(runtime, input, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28", "BrezDoplacila") != null) {
                coPayment = "\n                  Brez doplačila\n                ";
            }
            else if (FindRelationshipValue(runtime, input, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28", "ZavarovanaOseba") != null) {
                coPayment = "\n                  Zavarovana oseba\n                ";
            }
            else if (FindRelationshipValue(runtime, input, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28", "Zavarovalnica") != null) {
                coPayment = "\n                  Zavarovalnica\n                ";
            }
            else if (FindRelationshipValue(runtime, input, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28", "Proracun") != null) {
                coPayment = "\n                  Proračun\n                ";
            }
            else {
                coPayment = FindRelationshipValue(runtime, input, "1.3.6.1.4.1.19376.1.5.3.4.705.0001.28", null) ?? "";
            }
            VariableOutput.WriteStringUnchecked(coPayment);
            output.WriteEndElementUnchecked("td");
            output.WriteEndElement();
            WriteRepeatAndFormRows(runtime, input);
        }

        // Returns the value of the first relationship whose code matches and whose value
        // matches (or exists, when value is null); null when there is none.
        private static string FindRelationshipValue(XmlQueryRuntime runtime, XPathNavigator input, string code, string value) {
            ElementContentIterator componentIter = default(ElementContentIterator);
            ElementContentIterator relationshipIter = default(ElementContentIterator);
            XPathNavigator codeNavigator = null;
            XPathNavigator valueNavigator = null;
            componentIter.Create(input, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (componentIter.MoveNext()) {
                relationshipIter.Create(componentIter.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                while (relationshipIter.MoveNext()) {
                    codeNavigator = SyncToNavigator(codeNavigator, relationshipIter.Current);
                    if (codeNavigator.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(6)) && string.Equals(codeNavigator.Value, code)) {
                        valueNavigator = SyncToNavigator(valueNavigator, relationshipIter.Current);
                        if (valueNavigator.MoveToAttribute(runtime.GetAtomizedName(7), runtime.GetAtomizedName(6)) && (value == null || string.Equals(valueNavigator.Value, value))) {
                            return valueNavigator.Value;
                        }
                    }
                }
            }
            return null;
        }

        private static void WriteRepeatAndFormRows(XmlQueryRuntime runtime, XPathNavigator input) {
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElementLocalName("tr");
            output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
            output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("\n              Ponovitve:\n            ");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementLocalName("td");
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked("padding-right:60px");
            output.WriteEndAttributeUnchecked();
            XmlQueryRuntime VariableRuntime = runtime;
            XmlQueryNodeSequence VariableValue = new XmlQueryNodeSequence();
            ElementContentIterator componentIter = default(ElementContentIterator);
            ElementContentIterator participantIter = default(ElementContentIterator);
            ElementContentIterator roleIter = default(ElementContentIterator);
            ElementContentIterator entityIter = default(ElementContentIterator);
            XPathNavigator typeCodeNavigator = null;
            XPathNavigator classCodeNavigator = null;
            XPathNavigator entityNavigator = null;
            componentIter.Create(input, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (componentIter.MoveNext()) {
                participantIter.Create(componentIter.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                while (participantIter.MoveNext()) {
                    typeCodeNavigator = SyncToNavigator(typeCodeNavigator, participantIter.Current);
                    if (typeCodeNavigator.MoveToAttribute(runtime.GetAtomizedName(20), runtime.GetAtomizedName(6)) && string.Equals(typeCodeNavigator.Value, "COMP")) {
                        roleIter.Create(participantIter.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(1));
                        while (roleIter.MoveNext()) {
                            classCodeNavigator = SyncToNavigator(classCodeNavigator, roleIter.Current);
                            if (classCodeNavigator.MoveToAttribute(runtime.GetAtomizedName(22), runtime.GetAtomizedName(6)) && string.Equals(classCodeNavigator.Value, "SPLY")) {
                                entityIter.Create(roleIter.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(1));
                                while (entityIter.MoveNext()) {
                                    entityNavigator = SyncToNavigator(entityNavigator, entityIter.Current);
                                    if (entityNavigator.MoveToAttribute(runtime.GetAtomizedName(24), runtime.GetAtomizedName(6))) {
                                        VariableValue.AddClone(entityNavigator);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            WriteRepeatCount(VariableRuntime, VariableValue);
            output.WriteEndElement();
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("\n              Farmacevtska oblika:\n            ");
            output.WriteEndElementUnchecked("td");
            output.WriteStartElementUnchecked("td");
            output.StartElementContentUnchecked();
            XmlQueryOutput VariableOutput = output;
            VariableOutput.WriteStringUnchecked(FindFormCode(runtime, input));
            output.WriteEndElementUnchecked("td");
            output.WriteEndElement();
            if (FindInstructionProduct(runtime, input, true) != null) {
                output.WriteStartElementLocalName("tr");
                output.WriteNamespaceDeclarationUnchecked("hl7", "urn:hl7-org:v3");
                output.WriteNamespaceDeclarationUnchecked("XsltHelperExtensionObj", "urn:XsltHelperExtensionObj");
                output.StartElementContentUnchecked();
                output.WriteStartElementUnchecked("td");
                output.StartElementContentUnchecked();
                output.WriteStringUnchecked("\n                Navodilo farmacevtu:\n              ");
                output.WriteEndElementUnchecked("td");
                output.WriteStartElementUnchecked("td");
                output.WriteStartAttributeUnchecked("colspan");
                output.WriteStringUnchecked("3");
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                VariableOutput = output;
                XPathNavigator instructionProduct = FindInstructionProduct(runtime, input, false);
                VariableOutput.WriteStringUnchecked(instructionProduct != null ? instructionProduct.Value : "");
                output.WriteEndElementUnchecked("td");
                output.WriteEndElement();
            }
            WriteTherapyRows(runtime, input);
        }

        private static string FindFormCode(XmlQueryRuntime runtime, XPathNavigator input) {
            ElementContentIterator componentIter = default(ElementContentIterator);
            ElementContentIterator entityIter = default(ElementContentIterator);
            ElementContentIterator contentIter = default(ElementContentIterator);
            ElementContentIterator containerIter = default(ElementContentIterator);
            ElementContentIterator formCodeIter = default(ElementContentIterator);
            XPathNavigator formCodeNavigator = null;
            componentIter.Create(input, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (componentIter.MoveNext()) {
                entityIter.Create(componentIter.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(1));
                while (entityIter.MoveNext()) {
                    contentIter.Create(entityIter.Current, runtime.GetAtomizedName(35), runtime.GetAtomizedName(1));
                    while (contentIter.MoveNext()) {
                        containerIter.Create(contentIter.Current, runtime.GetAtomizedName(36), runtime.GetAtomizedName(1));
                        while (containerIter.MoveNext()) {
                            formCodeIter.Create(containerIter.Current, runtime.GetAtomizedName(37), runtime.GetAtomizedName(1));
                            while (formCodeIter.MoveNext()) {
                                formCodeNavigator = SyncToNavigator(formCodeNavigator, formCodeIter.Current);
                                if (formCodeNavigator.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(6))) {
                                    return formCodeNavigator.Value;
                                }
                            }
                        }
                    }
                }
            }
            return "";
        }

        // Returns the first product whose parent holds a "FINSTRUCT" entry; with requireText only products with text count.
        private static XPathNavigator FindInstructionProduct(XmlQueryRuntime runtime, XPathNavigator input, bool requireText) {
            ElementContentIterator componentIter = default(ElementContentIterator);
            ElementContentIterator administrationIter = default(ElementContentIterator);
            ElementContentIterator consumableIter = default(ElementContentIterator);
            ElementContentIterator productIter = default(ElementContentIterator);
            ElementContentIterator managementIter = default(ElementContentIterator);
            XPathNavigator classCodeNavigator = null;
            XPathNavigator parentNavigator = null;
            XPathNavigator managementNavigator = null;
            componentIter.Create(input, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (componentIter.MoveNext()) {
                administrationIter.Create(componentIter.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                while (administrationIter.MoveNext()) {
                    classCodeNavigator = SyncToNavigator(classCodeNavigator, administrationIter.Current);
                    if (classCodeNavigator.MoveToAttribute(runtime.GetAtomizedName(20), runtime.GetAtomizedName(6)) && string.Equals(classCodeNavigator.Value, "SUBJ")) {
                        consumableIter.Create(administrationIter.Current, runtime.GetAtomizedName(30), runtime.GetAtomizedName(1));
                        while (consumableIter.MoveNext()) {
                            productIter.Create(consumableIter.Current, runtime.GetAtomizedName(31), runtime.GetAtomizedName(1));
                            while (productIter.MoveNext()) {
                                parentNavigator = SyncToNavigator(parentNavigator, productIter.Current);
                                if (parentNavigator.MoveToParent()) {
                                    bool hasInstruction = false;
                                    managementIter.Create(parentNavigator, runtime.GetAtomizedName(32), runtime.GetAtomizedName(1));
                                    while (managementIter.MoveNext()) {
                                        managementNavigator = SyncToNavigator(managementNavigator, managementIter.Current);
                                        if (managementNavigator.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(6)) && string.Equals(managementNavigator.Value, "FINSTRUCT")) {
                                            hasInstruction = true;
                                            break;
                                        }
                                    }
                                    if (hasInstruction && (!requireText || !string.Equals(productIter.Current.Value, ""))) {
                                        return productIter.Current;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }
    }
}
