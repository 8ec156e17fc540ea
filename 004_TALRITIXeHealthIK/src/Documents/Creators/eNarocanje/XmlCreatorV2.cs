/*
 * Builds version-two referral XML on top of XmlCreatorBase, taking the referral root from the
 * document templates and returning null from most conversion hooks. A filled cancellation-reason
 * fragment is produced only when cancelling.
 */
using TALRITIX.eHealth.IK.Documents.eNarocanje;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;
using System;
using System.Xml.XPath;
using Resources = TALRITIX.eHealth.IK.Properties.Resources;
using TALRITIX.eHealth.IK.Helpers;

namespace TALRITIX.eHealth.IK.Documents.Creators.eNarocanje
{
    class XmlCreatorV2 : XmlCreatorBase
    {
        #region CreatorV2()

        /// <summary>
        /// Being protected, this constructor can only be reached from derived classes; it hands the
        /// lookup and templates straight to the base.
        /// </summary>
        protected XmlCreatorV2(IDocumentLookup lookup, IDocumentTemplates documentTemplates) : base(lookup, documentTemplates) {}
        #endregion

        public override string GetReferralRoot() => DocumentTemplates.ReferralRoot;

        /// <summary>
        /// This and the next five overrides give null regardless of their arguments.
        /// </summary>
        protected override string GetReferralStatus(Napotnica napotnica) => null;

        protected override string ConvertRequestorReferralType(Napotovalec napotovalec, bool existNapotovalec) => null;

        protected override string ConvertRealizatorReferralType(Izvajalec izvajalec, bool existIzvajalec) => null;

        protected override string ConvertRealizatorOrganisation(Napotnica napotnica) => null;

        protected override string GetAdmissionDate(Napotnica napotnica) => null;

        protected override string ConvertAppointment(Napotnica napotnica) => null;

        protected override string ConvertReasonForCancellationData(Napotnica napotnica, bool stornacija)
        {
            // Both conditions must hold: cancelling, plus a nonzero code or a non-empty
            // description. The description is XML-escaped before substitution, so "<" becomes
            // "&lt;".
            if (stornacija)
                if ((napotnica.RazlogRazveljavitveSifra != 0) || (!string.IsNullOrEmpty(napotnica.RazlogRazveljavitve)))
                    return Resources.ReasonForCancellationTemplate
                        .Replace("@ReasonForCancellationDescription", System.Security.SecurityElement.Escape(napotnica.RazlogRazveljavitve))
                        .Replace("@ReasonForCancellationCode", napotnica.RazlogRazveljavitveSifra.GetXmlValue());
            // Example: stornacija true, code 0 and description "" ends here with null.
            return null;
        }
    }
}
