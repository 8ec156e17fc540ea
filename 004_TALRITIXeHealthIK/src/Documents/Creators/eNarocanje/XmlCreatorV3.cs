/*
 * Extends XmlCreatorV2 by filling two hooks that XmlCreatorBase leaves empty. These are the
 * referring doctor's escaped e-mail and the patient's newborn flag, each wrapped in its Resources
 * template.
 */
using System;
using System.Security;

using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Properties;
using TALRITIX.eHealth.IK.Documents.eNarocanje;

namespace TALRITIX.eHealth.IK.Documents.Creators.eNarocanje
{
    internal class XmlCreatorV3 : XmlCreatorV2
    {
        protected XmlCreatorV3(IDocumentLookup lookup, IDocumentTemplates documentTemplates)
            : base(lookup, documentTemplates)
        {
        }

        /// <summary>
        /// Unlike the base, this always emits the e-mail element, even when Email is empty.
        /// </summary>
        protected override string GetDoctorEmail(Zdravnik zdravnik)
        {
            return Resources.DoctorEmailTemplate.Replace("@DoctorEmail", SecurityElement.Escape(zdravnik.Email));
        }

        protected override string GetNewborn(Pacient pacient)
        {
            return Resources.PatientNewbornTemplate.Replace("@Newborn", pacient.Novorojencek.ToXmlBool());
        }
    }
}
