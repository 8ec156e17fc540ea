/*
 * Builds the XML text of a medical order (delovni nalog) by filling a text template rather than by
 * serializing objects. GetXml starts from the root template in DocumentTemplates and swaps each
 * %...% token, one after another, for either a smaller template filled from the order or an empty
 * string. Values from the order pass through SecurityElement.Escape before they go into the text.
 * The finished string is parsed by CheckAndFormatXml, which returns it in compact form or logs and
 * throws when it is not well-formed. The templates object is given to the constructor and read on
 * every call, and the virtual members let derived creators change single parts of the output.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;

using log4net;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Documents.eNarocanje;
using TALRITIX.eHealth.IK.Model.Attributes;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;

namespace TALRITIX.eHealth.IK.Documents.Creators.eNarocanje
{
    /// <summary>
    /// Abstract base for medical order XML creators. GetXml, GetMedicalOrderValidityDuration and
    /// GetGenericXmlAttr are virtual, so a derived creator can replace the whole document or only
    /// the validity duration or the attribute markup. The remaining helpers are fixed.
    /// </summary>
    abstract class XmlCreatorDelovniNalogBase
    {
        /// <summary>
        /// One logger shared by all instances, named after the declaring type, which
        /// MethodBase.GetCurrentMethod resolves inside the static initializer. Only
        /// CheckAndFormatXml writes to it, just before it rethrows a parse failure.
        /// </summary>
        private static readonly ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set once by the constructor and not reassigned in this class; it is protected, so
        /// derived creators can reach it directly.
        /// </summary>
        protected IDocumentLookupDelovniNalog Lookup;
        /// <summary>
        /// Supplies every template string used here: the root MedicalOrderRoot and the smaller
        /// fragments such as NameValueValueTemplate, NameIdentifierDvTemplate,
        /// NameValueDefiningCodeTemplate, ExternalRefNameTemplate and GenericAtrributeNode. Each
        /// fragment carries its own %TAG%, %NAME_VALUE% and value tokens, which GetXml fills before
        /// it puts the fragment into the root.
        /// </summary>
        protected IDocumentTemplatesDelovniNalog DocumentTemplates;

        /// <summary>
        /// Stores both dependencies without checking them, so a null templates object only shows up
        /// as a NullReferenceException on the first GetXml call.
        /// </summary>
        protected XmlCreatorDelovniNalogBase(IDocumentLookupDelovniNalog lookup, IDocumentTemplatesDelovniNalog documentTemplates)
        {
            Lookup = lookup;
            DocumentTemplates = documentTemplates;
        }

        /// <summary>
        /// Fills every token of the root template from the order and returns the validated XML. A
        /// section whose source data is missing becomes an empty string, so its element is left
        /// out; a few sections put in a null-flavor element instead. The stornacija flag only
        /// affects the two cancellation-reason tokens. String.Replace is ordinal and replaces every
        /// occurrence, so a token that appears twice in the root is filled in both places, and a
        /// token the root does not contain is simply skipped.
        /// </summary>
        public virtual string GetXml(DelovniNalog delovniNalog, bool stornacija = false)
        {
            // Read from the templates object on every call; each Replace below returns a new
            // string, so the stored template is never changed and the method can be called again
            // for another order.
            string xmlString = DocumentTemplates.MedicalOrderRoot;

            // The composer name prefers the doctor's name from GetNaziv and falls back to the
            // doctor's IdBPI. If both are blank, or the referrer or doctor is null, the token
            // becomes empty. Example: a blank name with IdBPI "A1" gives "A1". Unlike most values
            // below, this one goes in without SecurityElement.Escape.
            xmlString = xmlString.Replace("%COMPOSER_NAME_VAUE%",
                                            !string.IsNullOrWhiteSpace(delovniNalog.Napotovalec?.Zdravnik?.GetNaziv())
                                                ? delovniNalog.Napotovalec.Zdravnik.GetNaziv()
                                                : !string.IsNullOrWhiteSpace(delovniNalog.Napotovalec?.Zdravnik?.IdBPI)
                                                   ? delovniNalog.Napotovalec.Zdravnik.IdBPI :
                                                   string.Empty);

            // The document date fills the context start time as plain text, using the fixed
            // pattern from ConvertToXmlDateTime with no time zone and no fraction of a second. The
            // same value is used again for the current activity timing further down.
            xmlString = xmlString.Replace("%CONTEXT_START_TIME_VALUE%", ConvertToXmlDateTime(delovniNalog.DatumDokumenta));

            // Emits a Practice_setting_code element only when the institution's first activity
            // code is not blank. The null-conditional chain makes a missing referrer or
            // institution count as blank rather than throw.
            xmlString = xmlString.Replace("%CONTEXT_XDS_METADATA_PRACTICE_SETTING_CODE%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.Napotovalec?.Institucija?.SifraDejavnosti1)
                                                                    ? DocumentTemplates.NameValueValueTemplate
                                                                        .Replace("%TAG%", "Practice_setting_code")
                                                                        .Replace("%NAME_VALUE%", "Practice setting code")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.Napotovalec.Institucija.SifraDejavnosti1))
                                                                    : string.Empty);
            // The encounter id token is always removed, whatever the order contains.
            xmlString = xmlString.Replace("%CONTEXT_XDS_METADATA_ENCOUNTER_ID%", string.Empty);
            // The order Id fills the referral unique id here, and it fills the request unique
            // identifier again below. A blank Id drops both elements.
            xmlString = xmlString.Replace("%CONTEXT_XDS_METADATA_REFERRAL_UNIQUE_ID%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.Id)
                                                                    ? DocumentTemplates.NameValueValueTemplate
                                                                        .Replace("%TAG%", "Referral_Unique_Id")
                                                                        .Replace("%NAME_VALUE%", "Referral Unique Id")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.Id)) : string.Empty);

            // Patient identifier precedence: a non-blank ZZZSId wins, with issuer and assigner
            // ZZZS and type urn:zzzs:zzzsid. Otherwise a non-blank EMSO is used with issuer eCRP,
            // assigner MNZ and type urn:crp:emso. Only one identifier is ever written.
            if (!string.IsNullOrWhiteSpace(delovniNalog.Pacient?.ZZZSId))
            {
                xmlString = xmlString.Replace("%CONTEXT_PERSON_IDENTIFIER%", DocumentTemplates.NameIdentifierDvTemplate
                                            .Replace("%TAG%", "Identifier")
                                            .Replace("%NAME_VALUE%", "Identifier")
                                            .Replace("%IDENTIFIER_VALUE_ISSUER%", "ZZZS")
                                            .Replace("%IDENTIFIER_VALUE_ASSIGNER%", "ZZZS")
                                            .Replace("%IDENTIFIER_VALUE_ID%", System.Security.SecurityElement.Escape(delovniNalog.Pacient.ZZZSId))
                                            .Replace("%IDENTIFIER_VALUE_TYPE%", "urn:zzzs:zzzsid"));
            }
            else if (!string.IsNullOrWhiteSpace(delovniNalog.Pacient?.EMSO))
            {
                xmlString = xmlString.Replace("%CONTEXT_PERSON_IDENTIFIER%", DocumentTemplates.NameIdentifierDvTemplate
                                            .Replace("%TAG%", "Identifier")
                                            .Replace("%NAME_VALUE%", "Identifier")
                                            .Replace("%IDENTIFIER_VALUE_ISSUER%", "eCRP")
                                            .Replace("%IDENTIFIER_VALUE_ASSIGNER%", "MNZ")
                                            .Replace("%IDENTIFIER_VALUE_ID%", System.Security.SecurityElement.Escape(delovniNalog.Pacient.EMSO))
                                            .Replace("%IDENTIFIER_VALUE_TYPE%", "urn:crp:emso"));
            }
            else
            {
                // With neither identifier present, the token is replaced by the escape of an empty
                // string, which is an empty string, so no identifier element is written.
                xmlString = xmlString.Replace("%CONTEXT_PERSON_IDENTIFIER%", System.Security.SecurityElement.Escape(string.Empty));
            }

            // Written whenever a patient exists, with no check on the value itself. Here the
            // displayed value comes from the insurance type's XmlValueNumeric attribute and the
            // code string from its XmlValue attribute, under the terminology "local". Most other
            // coded fields below instead show the description and use XmlValueNumeric as the code.
            xmlString = xmlString.Replace("%CONTEXT_PERSON_ADDITIONAL_PATIENT_DETAILS_PATIENT_INSURANCE_TYPE%",
                                                                    delovniNalog.Pacient != null
                                                                    ? DocumentTemplates.NameValueDefiningCodeTemplate
                                                                        .Replace("%TAG%", "PatientInsuranceType")
                                                                        .Replace("%NAME_VALUE%", "PatientInsuranceType")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.Pacient.TipZavarovaneOsebe.GetGenericEnumAttrValue<XmlValueNumeric>()))
                                                                        .Replace("%VALUE_DEFINING_CODE_TERMINOLOGY_ID%", "local")
                                                                        .Replace("%VALUE_DEFINING_CODE_CODE_STRING%", System.Security.SecurityElement.Escape(delovniNalog.Pacient.TipZavarovaneOsebe.GetGenericEnumAttrValue<XmlValue>()))
                                                                    : string.Empty);
            // The newborn flag is always written for an existing patient, including when it is
            // false. ToXmlBool produces the text and it is inserted without escaping.
            xmlString = xmlString.Replace("%CONTEXT_PERSON_ADDITIONAL_PATIENT_DETAILS_NEWBORN%",
                                                                    delovniNalog.Pacient != null
                                                                    ? DocumentTemplates.NameValueValueTemplate
                                                                        .Replace("%TAG%", "Newborn")
                                                                        .Replace("%NAME_VALUE%", "Newborn")
                                                                        .Replace("%VALUE_VALUE%", delovniNalog.Pacient.Novorojencek.ToXmlBool())
                                                                     : string.Empty);
            // The patient comment is taken from the office note field PisarnaOpombe and is left
            // out when that note is blank.
            xmlString = xmlString.Replace("%CONTEXT_PERSON_COMMENT%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.Pacient?.PisarnaOpombe)
                                                                    ? DocumentTemplates.NameValueValueTemplate
                                                                        .Replace("%TAG%", "Comment")
                                                                        .Replace("%NAME_VALUE%", "Comment")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.Pacient.PisarnaOpombe))
                                                                    : string.Empty);

            // The contact person follows the same identifier precedence and issuer values as the
            // patient above: ZZZSId first, then EMSO, otherwise nothing.
            if (!string.IsNullOrWhiteSpace(delovniNalog.Kontakt?.ZZZSId))
            {
                xmlString = xmlString.Replace("%CONTEXT_CONTACT_PERSON_IDENTIFIER%", DocumentTemplates.NameIdentifierDvTemplate
                                            .Replace("%TAG%", "Identifier")
                                            .Replace("%NAME_VALUE%", "Identifier")
                                            .Replace("%IDENTIFIER_VALUE_ISSUER%", "ZZZS")
                                            .Replace("%IDENTIFIER_VALUE_ASSIGNER%", "ZZZS")
                                            .Replace("%IDENTIFIER_VALUE_ID%", System.Security.SecurityElement.Escape(delovniNalog.Kontakt.ZZZSId))
                                            .Replace("%IDENTIFIER_VALUE_TYPE%", "urn:zzzs:zzzsid"));
            }
            else if (!string.IsNullOrWhiteSpace(delovniNalog.Kontakt?.EMSO))
            {
                xmlString = xmlString.Replace("%CONTEXT_CONTACT_PERSON_IDENTIFIER%", DocumentTemplates.NameIdentifierDvTemplate
                                            .Replace("%TAG%", "Identifier")
                                            .Replace("%NAME_VALUE%", "Identifier")
                                            .Replace("%IDENTIFIER_VALUE_ISSUER%", "eCRP")
                                            .Replace("%IDENTIFIER_VALUE_ASSIGNER%", "MNZ")
                                            .Replace("%IDENTIFIER_VALUE_ID%", System.Security.SecurityElement.Escape(delovniNalog.Kontakt.EMSO))
                                            .Replace("%IDENTIFIER_VALUE_TYPE%", "urn:crp:emso"));
            }
            else
            {
                xmlString = xmlString.Replace("%CONTEXT_CONTACT_PERSON_IDENTIFIER%", System.Security.SecurityElement.Escape(string.Empty));
            }

            // The contact role is written whenever a contact exists. The role description is the
            // displayed text and its XmlValueNumeric attribute is the code under the personrole
            // terminology.
            xmlString = xmlString.Replace("%CONTEXT_CONTACT_PERSON_ROLE%",
                                                                    delovniNalog.Kontakt != null
                                                                    ? DocumentTemplates.NameValueDefiningCodeTemplate
                                                                        .Replace("%TAG%", "Role")
                                                                        .Replace("%NAME_VALUE%", "Role")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.Kontakt.Vloga.GetDescription()))
                                                                        .Replace("%VALUE_DEFINING_CODE_TERMINOLOGY_ID%", "urn:talritix:servicerequest:personrole")
                                                                        .Replace("%VALUE_DEFINING_CODE_CODE_STRING%", System.Security.SecurityElement.Escape(delovniNalog.Kontakt.Vloga.GetGenericEnumAttrValue<XmlValueNumeric>()))
                                                                    : string.Empty);

            // The internal identifier uses TALRITIX as issuer and eNaročanje as assigner, and it
            // is written only when InternaIdentifikacija is not blank.
            xmlString = xmlString.Replace("%REQUEST_INTERNAL_IDENTIFIER%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.InternaIdentifikacija)
                                                                    ? DocumentTemplates.NameValueIdentifierDvTemplate
                                                                        .Replace("%TAG%", "RequestInternalIdentifier")
                                                                        .Replace("%NAME_VALUE%", "RequestInternalIdentifier")
                                                                        .Replace("%VALUE_ISSUER%", "TALRITIX")
                                                                        .Replace("%VALUE_ASSIGNER%", "eNaročanje")
                                                                        .Replace("%VALUE_ID%", System.Security.SecurityElement.Escape(delovniNalog.InternaIdentifikacija))
                                                                        .Replace("%VALUE_TYPE%", "urn:talritix:requestinternalidentifier")
                                                                    : string.Empty);
            // Same identifier shape as the internal one, but filled from the order Id, so it
            // appears exactly when the referral unique id above does.
            xmlString = xmlString.Replace("%REQUEST_UNIQUE_IDENTIFIER%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.Id)
                                                                    ? DocumentTemplates.NameValueIdentifierDvTemplate
                                                                        .Replace("%TAG%", "RequestUniqueIdentifier")
                                                                        .Replace("%NAME_VALUE%", "RequestUniqueIdentifier")
                                                                        .Replace("%VALUE_ISSUER%", "TALRITIX")
                                                                        .Replace("%VALUE_ASSIGNER%", "eNaročanje")
                                                                        .Replace("%VALUE_ID%", System.Security.SecurityElement.Escape(delovniNalog.Id))
                                                                        .Replace("%VALUE_TYPE%", "urn:talritix:requestuniqueidentifier")
                                                                    : string.Empty);
            // Links to the referral (Napotnica) this order follows. Its Id is written with the
            // same type URN as the current request's unique identifier, and the element is omitted
            // when there is no referral or its Id is blank.
            xmlString = xmlString.Replace("%PREV_REQUEST_UNIQUE_IDENTIFIER%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.Napotnica?.Id)
                                                                    ? DocumentTemplates.NameValueIdentifierDvTemplate
                                                                        .Replace("%TAG%", "PrevRequestUniqueIdentifier")
                                                                        .Replace("%NAME_VALUE%", "PrevRequestUniqueIdentifier")
                                                                        .Replace("%VALUE_ISSUER%", "TALRITIX")
                                                                        .Replace("%VALUE_ASSIGNER%", "eNaročanje")
                                                                        .Replace("%VALUE_ID%", System.Security.SecurityElement.Escape(delovniNalog.Napotnica.Id))
                                                                        .Replace("%VALUE_TYPE%", "urn:talritix:requestuniqueidentifier")
                                                                    : string.Empty);
            // The previous request's doctor is written as a practitioner id with issuer RIZDDZ and
            // assigner TALRITIX, which is the reverse of the TALRITIX/eNaročanje pair used for
            // request identifiers. Every link of the chain from the referral down to IdBPI must be
            // present.
            xmlString = xmlString.Replace("%PREV_REQUEST_DOC_IDENTIFIER%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.Napotnica?.Napotovalec?.Zdravnik?.IdBPI)
                                                                    ? DocumentTemplates.NameValueIdentifierDvTemplate
                                                                        .Replace("%TAG%", "PrevRequestDocIdentifier")
                                                                        .Replace("%NAME_VALUE%", "PrevRequestDocIdentifier")
                                                                        .Replace("%VALUE_ISSUER%", "RIZDDZ")
                                                                        .Replace("%VALUE_ASSIGNER%", "TALRITIX")
                                                                        .Replace("%VALUE_ID%", System.Security.SecurityElement.Escape(delovniNalog.Napotnica.Napotovalec.Zdravnik.IdBPI))
                                                                        .Replace("%VALUE_TYPE%", "urn:talritix:rizddz:practitionerID")
                                                                    : string.Empty);
            // The paper referral number is written here on its own. Its presence also switches on
            // the whole PAPER_REQUEST group of requestor tokens further down.
            xmlString = xmlString.Replace("%PAPER_REFERRAL_IDENTIFIER%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.PapirnataIdentifikacija)
                                                                    ? DocumentTemplates.NameValueIdentifierDvTemplate
                                                                        .Replace("%TAG%", "PaperReferralIdentifier")
                                                                        .Replace("%NAME_VALUE%", "PaperReferralIdentifier")
                                                                        .Replace("%VALUE_ISSUER%", "TALRITIX")
                                                                        .Replace("%VALUE_ASSIGNER%", "eNaročanje")
                                                                        .Replace("%VALUE_ID%", System.Security.SecurityElement.Escape(delovniNalog.PapirnataIdentifikacija))
                                                                        .Replace("%VALUE_TYPE%", "urn:talritix:rizddz:paperreferralidentifier")
                                                                    : string.Empty);
            // Written with no condition, so the media type element is always present. It takes its
            // description and XmlValueNumeric attribute from Medij.
            xmlString = xmlString.Replace("%REFERRAL_MEDIA_TYPE_ID%",
                                                                    DocumentTemplates.NameValueDefiningCodeTemplate
                                                                        .Replace("%TAG%", "ReferralMediaTypeId")
                                                                        .Replace("%NAME_VALUE%", "ReferralMediaTypeId")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.Medij.GetDescription()))
                                                                        .Replace("%VALUE_DEFINING_CODE_TERMINOLOGY_ID%", "urn:talritix:servicerequest:mediatypeid")
                                                                        .Replace("%VALUE_DEFINING_CODE_CODE_STRING%", System.Security.SecurityElement.Escape(delovniNalog.Medij.GetGenericEnumAttrValue<XmlValueNumeric>()))
                                                                    );
            // The creation time is only emitted when DatumNastanka is not null. Its Vrednost is
            // formatted with the same date-time pattern as the document date.
            xmlString = xmlString.Replace("%REFERRAL_CREATION_DATE_TIME%",
                                                                    delovniNalog.DatumNastanka != null
                                                                    ? DocumentTemplates.NameValueValueTemplate
                                                                        .Replace("%TAG%", "ReferralCreationDateTime")
                                                                        .Replace("%NAME_VALUE%", "ReferralCreationDateTime")
                                                                        .Replace("%VALUE_VALUE%", ConvertToXmlDateTime(delovniNalog.DatumNastanka.Vrednost))
                                                                    : string.Empty);
            // Like the media type, the validity type is always written, with no check against an
            // unset value.
            xmlString = xmlString.Replace("%REFERRAL_VALIDITY%",
                                                                    DocumentTemplates.NameValueDefiningCodeTemplate
                                                                        .Replace("%TAG%", "ReferralValidity")
                                                                        .Replace("%NAME_VALUE%", "ReferralValidity")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.TipVeljavnosti.GetDescription()))
                                                                        .Replace("%VALUE_DEFINING_CODE_TERMINOLOGY_ID%", "urn:talritix:servicerequest:referralvalidity")
                                                                        .Replace("%VALUE_DEFINING_CODE_CODE_STRING%", System.Security.SecurityElement.Escape(delovniNalog.TipVeljavnosti.GetGenericEnumAttrValue<XmlValueNumeric>()))
                                                                    );
            // GetMedicalOrderValidityDuration is called twice, once for the test and once for the
            // value. An override therefore has to return the same result for the same order on
            // both calls. Example: Veljavnost "3" gives "P3M".
            xmlString = xmlString.Replace("%REFERRAL_VALIDITY_DURATION%",
                                                                    !string.IsNullOrWhiteSpace(GetMedicalOrderValidityDuration(delovniNalog))
                                                                    ? DocumentTemplates.NameValueValueTemplate
                                                                        .Replace("%TAG%", "ReferralValidityDuration")
                                                                        .Replace("%NAME_VALUE%", "ReferralValidityDuration")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(GetMedicalOrderValidityDuration(delovniNalog)))
                                                                     : string.Empty);
            // The cancellation code is written only when the stornacija flag is set and the reason
            // code is not NiDoloceno. On a normal call the token is always removed, whatever the
            // order holds.
            xmlString = xmlString.Replace("%REASON_FOR_CANCELLATION_CODE%",
                                                                    stornacija && delovniNalog.RazlogRazveljavitveSifra != Model.Enum.S36RazlogRazveljavitveNapotnice.NiDoloceno
                                                                    ? DocumentTemplates.NameValueDefiningCodeTemplate
                                                                        .Replace("%TAG%", "ReasonForCancellationCode")
                                                                        .Replace("%NAME_VALUE%", "ReasonForCancellationCode")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.RazlogRazveljavitveSifra.GetDescription()))
                                                                        .Replace("%VALUE_DEFINING_CODE_TERMINOLOGY_ID%", "urn:talritix:servicerequest:referralvalidity")
                                                                        .Replace("%VALUE_DEFINING_CODE_CODE_STRING%", System.Security.SecurityElement.Escape(delovniNalog.RazlogRazveljavitveSifra.GetGenericEnumAttrValue<XmlValueNumeric>()))
                                                                     : string.Empty);
            // The cancellation description also needs the stornacija flag together with a
            // non-blank RazlogRazveljavitve, so the code and the text can appear independently of
            // each other.
            xmlString = xmlString.Replace("%REASON_FOR_CANCELLATION_DESCRIPTION%",
                                                                    stornacija && !string.IsNullOrWhiteSpace(delovniNalog.RazlogRazveljavitve)
                                                                    ? DocumentTemplates.NameValueValueTemplate
                                                                        .Replace("%TAG%", "ReasonForCancellationDescription")
                                                                        .Replace("%NAME_VALUE%", "ReasonForCancellationDescription")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.RazlogRazveljavitve))
                                                                     : string.Empty);
            // The facility reference is built from the generic external-reference fragment. The
            // xsi:type attribute goes on the inner reference through %EXTERNAL_REF_ATTRS% and the
            // outer tag gets none. If the institution's Naziv is null, SecurityElement.Escape
            // returns null and Replace with a null value simply removes the %NAME% token.
            xmlString = xmlString.Replace("%HEALTH_CARE_FACILITY%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.Napotovalec?.Institucija?.IdBPI)
                                                                    ? DocumentTemplates.ExternalRefNameTemplate
                                                                        .Replace("%TAG%", "health_care_facility")
                                                                        .Replace("%TAG_ATTRS%", string.Empty)
                                                                        .Replace("%EXTERNAL_REF_ATTRS%", GetGenericXmlAttr("xsi:type", "oe:PARTY_REF"))
                                                                        .Replace("%EXTERNAL_REF_ID_ATTR_TYPE%", "oe:GENERIC_ID")
                                                                        .Replace("%EXTERNAL_REF_ID_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.Napotovalec.Institucija.IdBPI))
                                                                        .Replace("%EXTERNAL_REF_ID_SCHEME%", "RIZDDZ")
                                                                        .Replace("%EXTERNAL_REF_NAMESPACE%", "urn:talritix:rizddz:orgID")
                                                                        .Replace("%EXTERNAL_REF_TYPE%", "PARTY")
                                                                        .Replace("%NAME%", System.Security.SecurityElement.Escape(delovniNalog.Napotovalec.Institucija.Naziv))
                                                                    : string.Empty);
            // The performer uses the same fragment the other way round. The xsi:type
            // oe:PARTY_IDENTIFIED attribute sits on the outer oe:performer tag, the reference
            // attributes stay empty, and the reference type is ANY instead of PARTY. It needs the
            // doctor's IdBPI, and the name is taken from GetNaziv.
            xmlString = xmlString.Replace("%PARTICIPATIONS_PERFORMER%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.Napotovalec?.Zdravnik?.IdBPI)
                                                                    ? DocumentTemplates.ExternalRefNameTemplate
                                                                        .Replace("%TAG%", "oe:performer")
                                                                        .Replace("%TAG_ATTRS%", GetGenericXmlAttr("xsi:type", "oe:PARTY_IDENTIFIED"))
                                                                        .Replace("%EXTERNAL_REF_ATTRS%", string.Empty)
                                                                        .Replace("%EXTERNAL_REF_ID_ATTR_TYPE%", "oe:GENERIC_ID")
                                                                        .Replace("%EXTERNAL_REF_ID_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.Napotovalec.Zdravnik.IdBPI))
                                                                        .Replace("%EXTERNAL_REF_ID_SCHEME%", "RIZDDZ")
                                                                        .Replace("%EXTERNAL_REF_NAMESPACE%", "urn:talritix:rizddz:practitionerID")
                                                                        .Replace("%EXTERNAL_REF_TYPE%", "ANY")
                                                                        .Replace("%NAME%", System.Security.SecurityElement.Escape(delovniNalog.Napotovalec.Zdravnik.GetNaziv()))
                                                                    : string.Empty);
            // The participation mode is fixed text and code under the openehr terminology and does
            // not depend on the order, so it is always written.
            xmlString = xmlString.Replace("%PARTICIPATIONS_MODE%",
                                                                    DocumentTemplates.ValueDefiningCodeOeTemplate
                                                                        .Replace("%TAG%", "oe:mode")
                                                                        .Replace("%VALUE_VALUE%", "not specified")
                                                                        .Replace("%VALUE_DEFINING_CODE_TERMINOLOGY_ID%", "openehr")
                                                                        .Replace("%VALUE_DEFINING_CODE_CODE_STRING%", "193"));
            // The requestor doctor identifier repeats the RIZDDZ/TALRITIX practitioner identifier
            // used for the previous request. Here it is taken from the current referrer.
            xmlString = xmlString.Replace("%SERVICE_REQUEST_PROTOCOL_REQUESTOR_DOC_IDENTIFIER%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.Napotovalec?.Zdravnik?.IdBPI)
                                                                    ? DocumentTemplates.NameIdentifierDvTemplate
                                                                        .Replace("%TAG%", "Identifier")
                                                                        .Replace("%NAME_VALUE%", "Identifier")
                                                                        .Replace("%IDENTIFIER_VALUE_ISSUER%", "RIZDDZ")
                                                                        .Replace("%IDENTIFIER_VALUE_ASSIGNER%", "TALRITIX")
                                                                        .Replace("%IDENTIFIER_VALUE_ID%", System.Security.SecurityElement.Escape(delovniNalog.Napotovalec.Zdravnik.IdBPI))
                                                                        .Replace("%IDENTIFIER_VALUE_TYPE%", "urn:talritix:rizddz:practitionerID")
                                                                    : string.Empty);
            // The requestor type is written whenever a referrer exists, using the role description
            // and its XmlValueNumeric attribute under the referral doctype terminology.
            xmlString = xmlString.Replace("%SERVICE_REQUEST_PROTOCOL_REQUESTOR_DOC_TYPE%",
                                                                    delovniNalog.Napotovalec != null
                                                                    ? DocumentTemplates.NameValueDefiningCodeTemplate
                                                                        .Replace("%TAG%", "RequestorDocType")
                                                                        .Replace("%NAME_VALUE%", "RequestorDocType")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.Napotovalec.Vloga.GetDescription()))
                                                                        .Replace("%VALUE_DEFINING_CODE_TERMINOLOGY_ID%", "urn:talritix:referral:doctype")
                                                                        .Replace("%VALUE_DEFINING_CODE_CODE_STRING%", System.Security.SecurityElement.Escape(delovniNalog.Napotovalec.Vloga.GetGenericEnumAttrValue<XmlValueNumeric>()))
                                                                    : string.Empty);
            // The requestor organisation identifier is the institution's IdBPI as an RIZDDZ org
            // id, and it is left out when that IdBPI is blank.
            xmlString = xmlString.Replace("%SERVICE_REQUEST_PROTOCOL_REQUESTOR_DOC_ORGANISATION_IDENTIFIER%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.Napotovalec?.Institucija?.IdBPI)
                                                                    ? DocumentTemplates.NameIdentifierDvTemplate
                                                                        .Replace("%TAG%", "Identifier")
                                                                        .Replace("%NAME_VALUE%", "Identifier")
                                                                        .Replace("%IDENTIFIER_VALUE_ISSUER%", "RIZDDZ")
                                                                        .Replace("%IDENTIFIER_VALUE_ASSIGNER%", "TALRITIX")
                                                                        .Replace("%IDENTIFIER_VALUE_ID%", System.Security.SecurityElement.Escape(delovniNalog.Napotovalec.Institucija.IdBPI))
                                                                        .Replace("%IDENTIFIER_VALUE_TYPE%", "urn:talritix:rizddz:orgID")
                                                                    : string.Empty);
            // Unlike most sections, a missing activity code does not remove Level1. It falls back
            // to the null-flavor fragment with its value, terminology and code tokens all emptied,
            // so a Level1 element is always written.
            xmlString = xmlString.Replace("%SERVICE_REQUEST_PROTOCOL_REQUESTOR_DOC_ORGANISATION_PRACTICE_SETTING_LEVEL1%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.Napotovalec?.Institucija?.SifraDejavnosti1)
                                                                    ? DocumentTemplates.NameValueValueTemplate
                                                                        .Replace("%TAG%", "Level1")
                                                                        .Replace("%NAME_VALUE%", "Level1")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.Napotovalec.Institucija.SifraDejavnosti1))
                                                                    : DocumentTemplates.NameValueNullFlavorTemplate
                                                                        .Replace("%TAG%", "Level1")
                                                                        .Replace("%NAME_VALUE%", "Level1")
                                                                        .Replace("%NULL_FLAVOR_VALUE%", "")
                                                                        .Replace("%NULL_FLAVOR_DEFINING_CODE_TERMINOLOGY_ID_VALUE%", "")
                                                                        .Replace("%NULL_FLAVOR_DEFINING_CODE_CODE_STRING%", ""));
            // Level2 follows the same rule from SifraDejavnosti2: a real value when it is present,
            // otherwise an emptied null-flavor element, never nothing.
            xmlString = xmlString.Replace("%SERVICE_REQUEST_PROTOCOL_REQUESTOR_DOC_ORGANISATION_PRACTICE_SETTING_LEVEL2%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.Napotovalec?.Institucija?.SifraDejavnosti2)
                                                                    ? DocumentTemplates.NameValueValueTemplate
                                                                        .Replace("%TAG%", "Level2")
                                                                        .Replace("%NAME_VALUE%", "Level2")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.Napotovalec.Institucija.SifraDejavnosti2))
                                                                    : DocumentTemplates.NameValueNullFlavorTemplate
                                                                        .Replace("%TAG%", "Level2")
                                                                        .Replace("%NAME_VALUE%", "Level2")
                                                                        .Replace("%NULL_FLAVOR_VALUE%", "")
                                                                        .Replace("%NULL_FLAVOR_DEFINING_CODE_TERMINOLOGY_ID_VALUE%", "")
                                                                        .Replace("%NULL_FLAVOR_DEFINING_CODE_CODE_STRING%", ""));

            // The PAPER_REQUEST group takes the same doctor and institution data as the requestor
            // group above. Each of its tokens additionally requires PapirnataIdentifikacija, so
            // without a paper referral number these identifier tokens all become empty.
            xmlString = xmlString.Replace("%SERVICE_REQUEST_PROTOCOL_REQUESTOR_DOC_PAPER_REQUEST_IDENTIFIER%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.PapirnataIdentifikacija) && !string.IsNullOrWhiteSpace(delovniNalog.Napotovalec?.Zdravnik?.IdBPI)
                                                                    ? DocumentTemplates.NameIdentifierDvTemplate
                                                                        .Replace("%TAG%", "Identifier")
                                                                        .Replace("%NAME_VALUE%", "Identifier")
                                                                        .Replace("%IDENTIFIER_VALUE_ISSUER%", "RIZDDZ")
                                                                        .Replace("%IDENTIFIER_VALUE_ASSIGNER%", "TALRITIX")
                                                                        .Replace("%IDENTIFIER_VALUE_ID%", System.Security.SecurityElement.Escape(delovniNalog.Napotovalec.Zdravnik.IdBPI))
                                                                        .Replace("%IDENTIFIER_VALUE_TYPE%", "urn:talritix:rizddz:practitionerID")
                                                                    : string.Empty);
            // Same role data as the requestor type above, but with the terminology id
            // "local_terms" instead of the referral doctype URN.
            xmlString = xmlString.Replace("%SERVICE_REQUEST_PROTOCOL_REQUESTOR_DOC_PAPER_REQUEST_TYPE%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.PapirnataIdentifikacija) && delovniNalog.Napotovalec != null
                                                                    ? DocumentTemplates.NameValueDefiningCodeTemplate
                                                                        .Replace("%TAG%", "RequestorDocType")
                                                                        .Replace("%NAME_VALUE%", "RequestorDocType")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.Napotovalec.Vloga.GetDescription()))
                                                                        .Replace("%VALUE_DEFINING_CODE_TERMINOLOGY_ID%", "local_terms")
                                                                        .Replace("%VALUE_DEFINING_CODE_CODE_STRING%", System.Security.SecurityElement.Escape(delovniNalog.Napotovalec.Vloga.GetGenericEnumAttrValue<XmlValueNumeric>())) 
                                                                    : string.Empty);
            // The paper request organisation identifier requires both a paper referral number and
            // the institution's IdBPI.
            xmlString = xmlString.Replace("%SERVICE_REQUEST_PROTOCOL_REQUESTOR_DOC_PAPER_REQUEST_ORGANISATION_IDENTIFIER%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.PapirnataIdentifikacija) && !string.IsNullOrWhiteSpace(delovniNalog.Napotovalec?.Institucija?.IdBPI)
                                                                    ? DocumentTemplates.NameIdentifierDvTemplate
                                                                        .Replace("%TAG%", "Identifier")
                                                                        .Replace("%NAME_VALUE%", "Identifier")
                                                                        .Replace("%IDENTIFIER_VALUE_ISSUER%", "RIZDDZ")
                                                                        .Replace("%IDENTIFIER_VALUE_ASSIGNER%", "TALRITIX")
                                                                        .Replace("%IDENTIFIER_VALUE_ID%", System.Security.SecurityElement.Escape(delovniNalog.Napotovalec.Institucija.IdBPI))
                                                                        .Replace("%IDENTIFIER_VALUE_TYPE%", "urn:talritix:rizddz:orgID")
                                                                    : string.Empty);
            // Because of the null-flavor fallback, this Level1 element is written even when there
            // is no paper referral number. That case simply takes the else branch and produces the
            // emptied null-flavor fragment.
            xmlString = xmlString.Replace("%SERVICE_REQUEST_PROTOCOL_REQUESTOR_DOC_PAPER_REQUEST_ORGANISATION_PRACTICE_SETTING_LEVEL1%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.PapirnataIdentifikacija) && !string.IsNullOrWhiteSpace(delovniNalog.Napotovalec?.Institucija?.SifraDejavnosti1)
                                                                    ? DocumentTemplates.NameValueValueTemplate
                                                                        .Replace("%TAG%", "Level1")
                                                                        .Replace("%NAME_VALUE%", "Level1")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.Napotovalec.Institucija.SifraDejavnosti1))
                                                                    : DocumentTemplates.NameValueNullFlavorTemplate
                                                                        .Replace("%TAG%", "Level1")
                                                                        .Replace("%NAME_VALUE%", "Level1")
                                                                        .Replace("%NULL_FLAVOR_VALUE%", "")
                                                                        .Replace("%NULL_FLAVOR_DEFINING_CODE_TERMINOLOGY_ID_VALUE%", "")
                                                                        .Replace("%NULL_FLAVOR_DEFINING_CODE_CODE_STRING%", ""));
            // Level2 of the paper request follows the same pattern, so both paper Level elements
            // are present in every output.
            xmlString = xmlString.Replace("%SERVICE_REQUEST_PROTOCOL_REQUESTOR_DOC_PAPER_REQUEST_ORGANISATION_PRACTICE_SETTING_LEVEL2%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.PapirnataIdentifikacija) && !string.IsNullOrWhiteSpace(delovniNalog.Napotovalec?.Institucija?.SifraDejavnosti2)
                                                                    ? DocumentTemplates.NameValueValueTemplate
                                                                        .Replace("%TAG%", "Level2")
                                                                        .Replace("%NAME_VALUE%", "Level2")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.Napotovalec.Institucija.SifraDejavnosti2))
                                                                    : DocumentTemplates.NameValueNullFlavorTemplate
                                                                        .Replace("%TAG%", "Level2")
                                                                        .Replace("%NAME_VALUE%", "Level2")
                                                                        .Replace("%NULL_FLAVOR_VALUE%", "")
                                                                        .Replace("%NULL_FLAVOR_DEFINING_CODE_TERMINOLOGY_ID_VALUE%", "")
                                                                        .Replace("%NULL_FLAVOR_DEFINING_CODE_CODE_STRING%", ""));
            // Both branches give an empty string, so this token is removed whether or not a paper
            // referral number exists.
            xmlString = xmlString.Replace("%SERVICE_REQUEST_PROTOCOL_REQUESTOR_DOC_PAPER_REQUEST_ORGANISATION_COMMENT%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.PapirnataIdentifikacija)
                                                                    ? string.Empty
                                                                    : string.Empty);
            // Written only with a paper referral number and at least one non-blank doctor phone or
            // email. ConcatWithDelimiter trims the two and joins them with "; ". Example: phone "
            // 123 " and a blank email give "123".
            xmlString = xmlString.Replace("%SERVICE_REQUEST_PROTOCOL_REQUESTOR_DOC_PAPER_REQUEST_COMMENT%",
                                                                    !string.IsNullOrWhiteSpace(delovniNalog.PapirnataIdentifikacija) &&
                                                                    (!string.IsNullOrWhiteSpace(delovniNalog.Napotovalec?.Zdravnik?.Telefon) || !string.IsNullOrWhiteSpace(delovniNalog.Napotovalec?.Zdravnik?.Email))
                                                                    ? DocumentTemplates.NameValueValueTemplate
                                                                        .Replace("%TAG%", "Comment")
                                                                        .Replace("%NAME_VALUE%", "Comment")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(ConcatWithDelimiter(delovniNalog.Napotovalec.Zdravnik.Telefon, delovniNalog.Napotovalec.Zdravnik.Email)))
                                                                    : string.Empty);

            // The request status token is always removed.
            xmlString = xmlString.Replace("%SERVICE_REQUEST_PROTOCOL_REQUEST_STATUS%", string.Empty);

            // Reuses the document date, so the activity timing always equals the context start
            // time.
            xmlString = xmlString.Replace("%SERVICE_REQUEST_CURRENT_ACTIVITY_TIMING_VALUE%", ConvertToXmlDateTime(delovniNalog.DatumDokumenta));
            // The service name is written for every order type except Napotitev; for Napotitev the
            // element is dropped.
            xmlString = xmlString.Replace("%SERVICE_REQUEST_CURRENT_ACTIVITY_SERVICE_NAME%",
                                                                    delovniNalog.DelovniNalogTip != Model.Enum.S51NapotniDokumentTip.Napotitev
                                                                    ? DocumentTemplates.NameValueDefiningCodeTemplate
                                                                        .Replace("%TAG%", "ServiceName")
                                                                        .Replace("%NAME_VALUE%", "ServiceName")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.DelovniNalogTip.GetDescription()))
                                                                        .Replace("%VALUE_DEFINING_CODE_TERMINOLOGY_ID%", "urn:talritix:servicerequest:type")
                                                                        .Replace("%VALUE_DEFINING_CODE_CODE_STRING%", System.Security.SecurityElement.Escape(delovniNalog.DelovniNalogTip.GetGenericEnumAttrValue<XmlValueNumeric>()))
                                                                    : string.Empty);

            // Medical procedure precedence: a set physiotherapy treatment type wins, coded with
            // its XmlValue attribute. Failing that, a Vzs catalog entry with a non-blank Sifra is
            // used with its Opis as text. Otherwise the token becomes empty, so at most one
            // procedure is written.
            if (delovniNalog.VrstaFizioterapevtskeObravnave != Model.Enum.S52VrstaFizioterapevtskeObravnave.NiDoloceno)
            {
                xmlString = xmlString.Replace("%SERVICE_REQUEST_CURRENT_ACTIVITY_MEDICAL_PROCEDURE%",
                                                                        DocumentTemplates.NameValueDefiningCodeTemplate
                                                                            .Replace("%TAG%", "MedicalProcedure")
                                                                            .Replace("%NAME_VALUE%", "MedicalProcedure")
                                                                            .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.VrstaFizioterapevtskeObravnave.GetDescription()))
                                                                            .Replace("%VALUE_DEFINING_CODE_TERMINOLOGY_ID%", "external_terminology")
                                                                            .Replace("%VALUE_DEFINING_CODE_CODE_STRING%", System.Security.SecurityElement.Escape(delovniNalog.VrstaFizioterapevtskeObravnave.GetGenericEnumAttrValue<XmlValue>())));
            }
            else if (delovniNalog.Vzs != null && !string.IsNullOrWhiteSpace(delovniNalog.Vzs.Sifra))
            {
                xmlString = xmlString.Replace("%SERVICE_REQUEST_CURRENT_ACTIVITY_MEDICAL_PROCEDURE%",
                                                                        DocumentTemplates.NameValueDefiningCodeTemplate
                                                                            .Replace("%TAG%", "MedicalProcedure")
                                                                            .Replace("%NAME_VALUE%", "MedicalProcedure")
                                                                            .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.Vzs.Opis))
                                                                            .Replace("%VALUE_DEFINING_CODE_TERMINOLOGY_ID%", "external_terminology")
                                                                            .Replace("%VALUE_DEFINING_CODE_CODE_STRING%", System.Security.SecurityElement.Escape(delovniNalog.Vzs.Sifra)));
            }
            else
            {
                xmlString = xmlString.Replace("%SERVICE_REQUEST_CURRENT_ACTIVITY_MEDICAL_PROCEDURE%", System.Security.SecurityElement.Escape(string.Empty));
            }
            // This field uses the coded-text fragment instead of the defining-code one, and it is
            // left out when the reason is Null.
            xmlString = xmlString.Replace("%SERVICE_REQUEST_CURRENT_ACTIVITY_REFERRAL_REASON%",
                                                                    delovniNalog.RazlogObravnave != Model.Enum.S14RazlogObravnave.Null
                                                                    ? DocumentTemplates.NameValueCodedTextTemplate
                                                                        .Replace("%TAG%", "ReferralReason")
                                                                        .Replace("%NAME_VALUE%", "ReferralReason")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.RazlogObravnave.GetDescription()))
                                                                        .Replace("%VALUE_DEFINING_CODE_TERMINOLOGY_ID%", "urn:talritix:servicerequest:reason")
                                                                        .Replace("%VALUE_DEFINING_CODE_CODE_STRING%", System.Security.SecurityElement.Escape(delovniNalog.RazlogObravnave.GetGenericEnumAttrValue<XmlValueNumeric>()))
                                                                    : string.Empty);
            // The free-text explanation on VzrokZaNapotitev becomes ReasonForServiceRequest; a
            // missing cause or blank text removes it.
            xmlString = xmlString.Replace("%SERVICE_REQUEST_CURRENT_ACTIVITY_REASON_FOR_SERVICE_REQUEST%",
                                                                    (!string.IsNullOrWhiteSpace(delovniNalog.VzrokZaNapotitev?.DodatnaPojasnila))
                                                                    ? DocumentTemplates.NameValueValueTemplate
                                                                        .Replace("%TAG%", "ReasonForServiceRequest")
                                                                        .Replace("%NAME_VALUE%", "ReasonForServiceRequest")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.VzrokZaNapotitev.DodatnaPojasnila))
                                                                    : string.Empty);
            // Concatenates one ReferralDiagnosisId fragment per diagnosis, in array order. Entries
            // with a blank Sifra are skipped, and a null or empty array leaves the string empty.
            // Example: three diagnoses where the second has no code give two elements, for the
            // first and third.
            string diagnoses = string.Empty;
            if (delovniNalog.VzrokZaNapotitev != null && delovniNalog.VzrokZaNapotitev.Diagnoze != null && delovniNalog.VzrokZaNapotitev.Diagnoze.Length > 0)
            {
                foreach (EHealthCatalogValue diagnosis in delovniNalog.VzrokZaNapotitev.Diagnoze)
                {
                    if (!string.IsNullOrWhiteSpace(diagnosis.Sifra))
                    {
                        diagnoses += DocumentTemplates.NameValueDefiningCodeTemplate
                                        .Replace("%TAG%", "ReferralDiagnosisId")
                                        .Replace("%NAME_VALUE%", "ReferralDiagnosisId")
                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(diagnosis.Opis))
                                        .Replace("%VALUE_DEFINING_CODE_TERMINOLOGY_ID%", "external_terminology")
                                        .Replace("%VALUE_DEFINING_CODE_CODE_STRING%", System.Security.SecurityElement.Escape(diagnosis.Sifra));
                    }
                }
            }
            // The whole run of diagnosis fragments replaces the single token in one go, and an
            // empty run removes it.
            xmlString = xmlString.Replace("%SERVICE_REQUEST_CURRENT_ACTIVITY_REFERRAL_DIAGNOSIS_ID%", diagnoses);
            // The urgency is written only when Nujnost is not NiDoloceno, with its description and
            // XmlValueNumeric attribute under the urgency terminology.
            xmlString = xmlString.Replace("%SERVICE_REQUEST_CURRENT_ACTIVITY_REFERRAL_URGENCY_TYPE%",
                                                                    delovniNalog.Nujnost != Model.Enum.S22StopnjaNujnosti.NiDoloceno
                                                                    ? DocumentTemplates.NameValueDefiningCodeTemplate
                                                                        .Replace("%TAG%", "ReferralUrgencyType")
                                                                        .Replace("%NAME_VALUE%", "ReferralUrgencyType")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.Nujnost.GetDescription()))
                                                                        .Replace("%VALUE_DEFINING_CODE_TERMINOLOGY_ID%", "urn:talritix:servicerequest:urgency")
                                                                        .Replace("%VALUE_DEFINING_CODE_CODE_STRING%", System.Security.SecurityElement.Escape(delovniNalog.Nujnost.GetGenericEnumAttrValue<XmlValueNumeric>()))
                                                                    : string.Empty);
            // The physiotherapy goal text becomes ProposedStrategy and is left out when blank.
            xmlString = xmlString.Replace("%SERVICE_REQUEST_CURRENT_ACTIVITY_DNFT_DETAILS_PROPOSED_STRATEGY%",
                                                                    (!string.IsNullOrWhiteSpace(delovniNalog.CiljFizioterapevtskeObravnave))
                                                                    ? DocumentTemplates.NameValueValueTemplate
                                                                        .Replace("%TAG%", "ProposedStrategy")
                                                                        .Replace("%NAME_VALUE%", "ProposedStrategy")
                                                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(delovniNalog.CiljFizioterapevtskeObravnave))
                                                                    : string.Empty);

            // Built the same way as the diagnoses loop, but with the coded-text fragment.
            // Procedures with a blank Sifra are skipped, and a null container or an empty array
            // gives no OrderedProcedures elements at all.
            string orderedProcedures = string.Empty;
            if (delovniNalog.VsebinaFizioterapevtskeObravnave != null && delovniNalog.VsebinaFizioterapevtskeObravnave.FizioterapevtskiPostopki != null && delovniNalog.VsebinaFizioterapevtskeObravnave.FizioterapevtskiPostopki.Length > 0)
            {
                foreach (EHealthCatalogValue procedure in delovniNalog.VsebinaFizioterapevtskeObravnave.FizioterapevtskiPostopki)
                {
                    if (!string.IsNullOrWhiteSpace(procedure.Sifra))
                    {
                        orderedProcedures += DocumentTemplates.NameValueCodedTextTemplate
                                        .Replace("%TAG%", "OrderedProcedures")
                                        .Replace("%NAME_VALUE%", "OrderedProcedures")
                                        .Replace("%VALUE_VALUE%", System.Security.SecurityElement.Escape(procedure.Opis))
                                        .Replace("%VALUE_DEFINING_CODE_TERMINOLOGY_ID%", "external_terminology")
                                        .Replace("%VALUE_DEFINING_CODE_CODE_STRING%", System.Security.SecurityElement.Escape(procedure.Sifra));
                    }
                }
            }
            // This is the last token filled; after it the complete string goes to validation.
            xmlString = xmlString.Replace("%SERVICE_REQUEST_CURRENT_ACTIVITY_DNFT_DETAILS_ORDERED_PROCEDURES%", orderedProcedures);

            // Parsing here is what turns any broken markup from the replacements above into an
            // exception instead of returned text. A successful result is the compact OuterXml
            // form, not the raw template text.
            return CheckAndFormatXml(xmlString);
        }

        /// <summary>
        /// Turns Veljavnost into a duration string. A value that isDigits accepts is taken as a
        /// number of months and wrapped as P…M, so "6" becomes "P6M". Any other non-empty value,
        /// such as "P10D", is returned unchanged, and null or empty gives null. GetXml treats null
        /// and whitespace results as absent.
        /// </summary>
        protected virtual string GetMedicalOrderValidityDuration(DelovniNalog delovniNalog)
        {
            string validityDuration = delovniNalog.Veljavnost;
            if (!string.IsNullOrEmpty(validityDuration))
            {
                if (validityDuration.isDigits())
                {
                    validityDuration = "P" + validityDuration + "M";
                }
                return validityDuration;
            }
            return null;
        }

        /// <summary>
        /// Trims both parts and treats blank ones as missing. Both present: "a" and "b" give "a;
        /// b". Only one present: that part alone, with no delimiter. Neither present: an empty
        /// string, never null.
        /// </summary>
        protected static string ConcatWithDelimiter(string str1, string str2, string delimiter = "; ")
        {
            str1 = string.IsNullOrWhiteSpace(str1) ? null : str1.Trim();
            str2 = string.IsNullOrWhiteSpace(str2) ? null : str2.Trim();
            if (str1 == null && str2 == null) return String.Empty;
            if (str1 == null) return str2;
            if (str2 == null) return str1;
            return str1 + delimiter + str2;
        }

        /// <summary>
        /// Loads the text into an XmlDocument with PreserveWhitespace off, so whitespace-only text
        /// between elements is dropped and OuterXml returns a compact form. On any load failure it
        /// logs only the message, then throws a plain Exception whose message holds the prefix, the
        /// parser message and the full XML text. The original exception is not attached as inner
        /// exception.
        /// </summary>
        protected string CheckAndFormatXml(string xmlString)
        {
            try
            {
                XmlDocument doc = new XmlDocument() { PreserveWhitespace = false };
                doc.LoadXml(xmlString);

                xmlString = doc.OuterXml;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new Exception("Neveljaven XML: " + ex.Message + Environment.NewLine + xmlString + Environment.NewLine);
            }
            return xmlString;
        }

        /// <summary>
        /// Fills the generic attribute fragment. Only the value is escaped and the name goes in as
        /// given, so callers pass fixed names such as "xsi:type".
        /// </summary>
        protected virtual string GetGenericXmlAttr(string attrName, string attrValue)
        {
            return DocumentTemplates.GenericAtrributeNode
                .Replace("%ATTR_NAME%", attrName)
                .Replace("%ATTR_VALUE%", System.Security.SecurityElement.Escape(attrValue));
        }

        /// <summary>
        /// Formats the value as it is, with no time zone conversion and no offset, and drops
        /// fractions of a second. In a custom format string the ':' stands for the current
        /// culture's time separator.
        /// </summary>
        protected string ConvertToXmlDateTime(DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-ddTHH:mm:ss");
        }

        /// <summary>
        /// Produces the date part only, in year-month-day order with literal hyphens, and ignores
        /// the time of day.
        /// </summary>
        protected string ConvertToXmlDate(DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-dd");
        }
    }
}
