/*
 * Specialises XmlReaderBase so that the doctor's e-mail and the patient newborn flag are read from
 * the XML. All four precedence options return Opcija.Nedoloceno without evaluating their lookup
 * paths.
 */
using TALRITIX.eHealth.IK.Documents.eNarocanje;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using System.Xml;

namespace TALRITIX.eHealth.IK.Documents.Readers.eNarocanje
{

    internal class XmlReaderV3 : XmlReaderBase
    {

        protected XmlReaderV3(string xml, string referralMetadata, IDocumentLookup lookup) : base(xml, referralMetadata, lookup)
        {
        }

        protected XmlReaderV3(string xml, IDocumentLookup lookup) : base(xml, lookup)
        {
        }

        protected override string GetDoctorEmail(XmlNode node)
        {
            // Lookup.DoctorEmail is a relative path, so it is resolved under the given doctor
            // node; the same call serves whichever doctor root the caller selected.
            return GetValue(GetNode(node, Lookup.DoctorEmail));
        }

        protected override bool GetPatientNewborn()
        {
            var value = GetNodeValue(Lookup.PatientNewborn);
            // The node text is converted by StringToBool from the base reader, which decides how
            // missing or unexpected text is treated.
            return StringToBool(value);
        }

        protected override Opcija GetPrecedenceNursing()
        {
            return Opcija.Nedoloceno;
        }

        protected override Opcija GetPrecedenceInability()
        {
            return Opcija.Nedoloceno;
        }

        protected override Opcija GetPrecedencePrevention()
        {
            return Opcija.Nedoloceno;
        }

        protected override Opcija GetPrecedencePregnancy()
        {
            return Opcija.Nedoloceno;
        }

    }

}
