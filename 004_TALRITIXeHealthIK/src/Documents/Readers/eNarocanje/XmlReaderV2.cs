/*
 * Reads referral documents by specialising XmlReaderBase. Status, both referral types, the
 * realizator and the admittance, requested-appointment and appointment dates are not read from the
 * XML: each returns a fixed default or null. The cancellation code and description are read from
 * the nodes at the lookup's ReasonForCancellationCode and ReasonForCancellation paths. Both
 * constructors are protected, so only a derived type can create an instance.
 */
using TALRITIX.eHealth.IK.Documents.eNarocanje;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Documents.Readers.eNarocanje
{

    internal class XmlReaderV2 : XmlReaderBase
    {

        protected XmlReaderV2(string xml, string referralMetadata, IDocumentLookup lookup) : base(xml, referralMetadata, lookup)
        {
        }

        protected XmlReaderV2(string xml, IDocumentLookup lookup) : base(xml, lookup)
        {
        }

        /// <summary>
        /// Returns a fixed value; the node at Lookup.ReferralStatusCode is never evaluated by this
        /// override.
        /// </summary>
        protected override S26StatusNapotnice GetStatus()
        {
            return S26StatusNapotnice.Neznan;
        }

        protected override S32VrstaNapotitve GetRequestorReferralType()
        {
            return S32VrstaNapotitve.NiDoloceno;
        }

        protected override S32VrstaNapotitve GetRealizatorReferralType()
        {
            return S32VrstaNapotitve.NiDoloceno;
        }

        protected override Izvajalec GetRealizator()
        {
            return null;
        }

        protected override NullableDateTime GetAdmittanceDate()
        {
            return null;
        }

        protected override NullableDateTime GetAppointmentRequestedDate()
        {
            return null;
        }

        protected override NullableDateTime GetAppointmentDate()
        {
            return null;
        }

        internal override S36RazlogRazveljavitveNapotnice GetReasonForCancellationCode()
        {
            // The text of the node is turned into the enum by GetXmlValue, so what an absent or
            // unknown code becomes is decided there, not here.
            return GetNodeValue(Lookup.ReasonForCancellationCode).GetXmlValue<S36RazlogRazveljavitveNapotnice>();
        }

        internal override string GetReasonForCancellation()
        {
            return GetNodeValue(Lookup.ReasonForCancellation);
        }

    }

}
