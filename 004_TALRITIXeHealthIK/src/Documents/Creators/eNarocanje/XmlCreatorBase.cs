/*
 * Builds the XML text of an eNarocanje referral from a Napotnica by string templating instead of a
 * serializer. GetXml takes the root template and replaces each @ placeholder with a fragment from
 * a virtual Get or Convert method. Those methods fill their own templates from DocumentTemplates
 * or Resources and return null when the data is absent. String.Replace with a null value removes
 * the placeholder, so optional elements drop out. Free text goes through SecurityElement.Escape
 * first, and CheckAndFormatXml parses and reformats the assembled string. Subclasses change single
 * elements by overriding hooks, several of which return null here.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Security;

using Environment = System.Environment;

using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Properties;
using TALRITIX.eHealth.IK.Documents.eNarocanje;

using log4net;

namespace TALRITIX.eHealth.IK.Documents.Creators.eNarocanje
{
    /// <summary>
    /// Abstract base holding the template dependencies and the default conversion for every
    /// element; each per-element step is virtual, so a subclass can replace one element and keep
    /// the rest.
    /// </summary>
    internal abstract class XmlCreatorBase
    {
        /// <summary>
        /// Static logger shared by all instances; CheckAndFormatXml uses it to record XML parse
        /// errors.
        /// </summary>
        private static readonly ILog Log = Logger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        protected IDocumentLookup Lookup;
        /// <summary>
        /// Supplies the block templates (root, demographics, insurance, contact, summary and
        /// others), each with @ placeholders. Wrappers for a single optional element come from
        /// Resources instead.
        /// </summary>
        protected IDocumentTemplates DocumentTemplates;

        /// <summary>
        /// Stores both dependencies as given without a null check, so a null DocumentTemplates only
        /// fails on its first use in GetXml.
        /// </summary>
        protected XmlCreatorBase(IDocumentLookup lookup, IDocumentTemplates documentTemplates)
        {
            Lookup = lookup;
            DocumentTemplates = documentTemplates;
        }

        /// <summary>
        /// Root template into which GetXml substitutes the top-level placeholders; virtual so a
        /// subclass can supply a different root.
        /// </summary>
        public virtual string GetReferralRoot()
        {
            return DocumentTemplates.ReferralRoot;
        }

        /// <summary>
        /// Each Replace in the chain runs on the whole accumulated string, including fragments
        /// inserted by earlier Replace calls. For this reason every fragment fills its own
        /// placeholders before it is returned. A null fragment removes its placeholder. stornacija
        /// is only passed to ConvertReasonForCancellationData, which ignores it in this class.
        /// </summary>
        public virtual string GetXml(Napotnica napotnica, bool stornacija = false)
        {
            // Coded values such as Medij, Nujnost or TipVeljavnosti go in through GetXmlValue or
            // ToXmlBool without escaping, while free text such as SifraStoritve is escaped.
            // Replace does nothing for a placeholder the root template lacks.
            string result = GetReferralRoot()
                .Replace("@ReferralUniqueIdentifier", GetReferralUniqueIdentifier(napotnica))
                .Replace("@PrevReferralUniqueIdentifier", GetPrevUniqueIdentifier(napotnica))
                .Replace("@ReferralInternalIdentifier", GetReferralInternalIdentifier(napotnica))
                .Replace("@StartTime", ConvertToXmlDateTime(napotnica.DatumDokumenta))
                .Replace("@MediaTypeId", napotnica.Medij.GetXmlValue())
                .Replace("@ValidityDuration", GetReferralValidityDuration(napotnica))
                .Replace("@ValidityType", napotnica.TipVeljavnosti.GetXmlValue())
                .Replace("@UrgencyType", napotnica.Nujnost.GetXmlValue())
                .Replace("@ContactReason", napotnica.RazlogObravnave.GetXmlValue())
                .Replace("@AdmissionDate", GetAdmissionDate(napotnica))
                .Replace("@CreationDate", GetCreationDate(napotnica))
                .Replace("@AppointmentData", ConvertAppointment(napotnica))
                .Replace("@ReferralStatus", GetReferralStatus(napotnica))
                .Replace("@PersonalDemographics", ConvertPersonalDemographics(napotnica))
                .Replace("@PersonalInsurance", ConvertPersonalInsurance(napotnica))
                .Replace("@ProfessionalDemographics", ConvertProfessionalDemographics(napotnica))
                .Replace("@RealizatorOrganisation", ConvertRealizatorOrganisation(napotnica))
                .Replace("@AdministrativeData", ConvertAdministrativeData(napotnica))
                .Replace("@MedicalProcedureCode", SecurityElement.Escape(napotnica.SifraStoritve))
                .Replace("@MedicalProcedureSide", napotnica.StranStoritve.GetXmlValue())
                .Replace("@ScopeExamination", napotnica.ObsegPreiskava.ToXmlBool())
                .Replace("@ScopeTreatment", napotnica.ObsegObravnava.ToXmlBool())
                .Replace("@ScopeSpecialist", napotnica.ObsegSpecialist.ToXmlBool())
                .Replace("@PrecedencePregnancy", GetPrecedencePregnancy(napotnica))
                .Replace("@PrecedenceNursing", GetPrecedenceNursing(napotnica))
                .Replace("@PrecedencePrevention", GetPrecedencePrevention(napotnica))
                .Replace("@PrecedenceInability", GetPrecedenceInability(napotnica))
                .Replace("@PatientContact", ConvertPatientContact(napotnica))
                .Replace("@ReasonForCancellationData", ConvertReasonForCancellationData(napotnica, stornacija))
                .Replace("@ReferralSummary", ConvertReferralSummary(napotnica));

            // Validates and reformats the result, so a malformed template or fragment raises an
            // exception here instead of being returned.
            return CheckAndFormatXml(result);
        }

        /// <summary>
        /// Emits the realizator block only when the referral has an Izvajalec. The doctor and
        /// institution sub-blocks can still be null one at a time, and a null one is removed from
        /// the block.
        /// </summary>
        protected virtual string ConvertRealizatorOrganisation(Napotnica napotnica)
        {
            if(napotnica.Izvajalec == null)
                return null;

            return DocumentTemplates.RealizatorOrganisation
                .Replace("@RealizatorDemographics", ConvertRealizatorDemographics(napotnica))
                .Replace("@RealizatorInstitution", ConvertRealizatorInstitution(napotnica))
                ;
        }

        /// <summary>
        /// Opcija.Null means the precedence was not stated, so the element is left out. Any other
        /// value is written through ToXmlBool into the Resources template. The three methods below
        /// apply the same rule to nursing, prevention and inability.
        /// </summary>
        protected virtual string GetPrecedencePregnancy(Napotnica napotnica)
        {
            if(napotnica.PrednostNosecnost != Opcija.Null) 
                return Resources.PrecedencePregnancyTemplate.Replace("@PrecedencePregnancy", napotnica.PrednostNosecnost.ToXmlBool());
            return null;
        }

        protected virtual string GetPrecedenceNursing(Napotnica napotnica)
        {
            if(napotnica.PrednostDojenje != Opcija.Null)
                return Resources.PrecedenceNursingTemplate.Replace("@PrecedenceNursing", napotnica.PrednostDojenje.ToXmlBool());
            return null;
        }

        protected virtual string GetPrecedencePrevention(Napotnica napotnica)
        {
            if (napotnica.PrednostPreventiva != Opcija.Null)
                return Resources.PrecedencePreventionTemplate.Replace("@PrecedencePrevention", napotnica.PrednostPreventiva.ToXmlBool());
            return null;
        }

        protected virtual string GetPrecedenceInability(Napotnica napotnica)
        {
            if (napotnica.PrednostNezmoznost != Opcija.Null)
                return Resources.PrecedenceInabilityTemplate.Replace("@PrecedenceInability", napotnica.PrednostNezmoznost.ToXmlBool());
            return null;
        }

        /// <summary>
        /// DatumPoskodbe is a wrapper whose Vrednost holds the date. A null wrapper leaves out the
        /// injury date element.
        /// </summary>
        protected virtual string GetInjuryDate(Napotnica napotnica)
        {
            if(napotnica.DatumPoskodbe != null)
                return Resources.InjuryDateTemplate.Replace("@Date", ConvertToXmlDateTime(napotnica.DatumPoskodbe.Vrednost));
            return null;
        }

        /// <summary>
        /// Wraps the escaped employer identifier for an injury; a null or empty
        /// PoskodbaSifraZavarovalca leaves out the element.
        /// </summary>
        protected virtual string GetInjuryEmployerIdentifier(Napotnica napotnica)
        {
            if(!string.IsNullOrEmpty(napotnica.PoskodbaSifraZavarovalca))
                return Resources.InjuryEmployerIdentifierTemplate.Replace("@InjuryEmployerIdentifier", SecurityElement.Escape(napotnica.PoskodbaSifraZavarovalca));
            return null;
        }

        /// <summary>
        /// ConvertAdministrativeData passes an empty Napotovalec when the referral has none, so
        /// existNapotovalec carries whether a real requestor exists. The element is null when there
        /// is no requestor or when VrstaNapotitve is NiDoloceno.
        /// </summary>
        protected virtual string ConvertRequestorReferralType(Napotovalec napotovalec, bool existNapotovalec)
        {
            if (existNapotovalec && napotovalec.VrstaNapotitve != Model.Enum.S32VrstaNapotitve.NiDoloceno)
                return Resources.RequestorReferralTypeIdTemplate.Replace("@RequestorReferralType", napotovalec.VrstaNapotitve.GetXmlValue());
            return null;
        }

        /// <summary>
        /// Same rule as the requestor referral type, applied to Izvajalec and written into the
        /// admission referral type template.
        /// </summary>
        protected virtual string ConvertRealizatorReferralType(Izvajalec izvajalec, bool existIzvajalec)
        {
            if (existIzvajalec && izvajalec.VrstaNapotitve != Model.Enum.S32VrstaNapotitve.NiDoloceno)
                return Resources.AdmissionReferralTypeIdTemplate.Replace("@RealizatorReferralType", izvajalec.VrstaNapotitve.GetXmlValue());
            return null;
        }

        /// <summary>
        /// Leaves out the validity duration element when Veljavnost is null or empty.
        /// </summary>
        protected virtual string GetReferralValidityDuration(Napotnica napotnica)
        {
            string validityDuration = napotnica.Veljavnost;
            // When isDigits accepts the text, for example "6", the value is read as months and
            // becomes "P6M", an ISO 8601 duration. Other text is used as given and only escaped.
            if (!string.IsNullOrEmpty(validityDuration))
            {
                // if validityDuration contains only months without multiples, eg only numbers 
                if (validityDuration.isDigits())
                    validityDuration = "P" + validityDuration + "M";

                return Resources.ValidityDurationTemplate.Replace("@ValidityDuration", SecurityElement.Escape(validityDuration));
            }
            return null;
        }

        /// <summary>
        /// Requested appointment date, left out when its wrapper is null; ConvertAppointment pairs
        /// it with GetAppointmentDate.
        /// </summary>
        protected virtual string GetAppointmentRequestedDate(Napotnica napotnica)
        {
            if(napotnica.ZahtevaniDatumTermina != null)
                return Resources.AppointmentRequestedDateTemplate.Replace("@Date", ConvertToXmlDateTime(napotnica.ZahtevaniDatumTermina.Vrednost));
            return null;
        }

        protected virtual string GetAppointmentDate(Napotnica napotnica)
        {
            if(napotnica.DatumTermina != null)
                return Resources.AppointmentDateTemplate.Replace("@Date", ConvertToXmlDateTime(napotnica.DatumTermina.Vrednost));
            return null;
        }

        /// <summary>
        /// Creation date from DatumNastanka, left out when that wrapper is null. StartTime in
        /// GetXml comes from DatumDokumenta, not from this value.
        /// </summary>
        protected virtual string GetCreationDate(Napotnica napotnica)
        {
            if(napotnica.DatumNastanka != null)
                return Resources.CreationDateTemplate.Replace("@Date", ConvertToXmlDateTime(napotnica.DatumNastanka.Vrednost));
            return null;
        }

        /// <summary>
        /// Admission date from DatumHospitalizacije, left out when that wrapper is null.
        /// </summary>
        protected virtual string GetAdmissionDate(Napotnica napotnica)
        {
            if (napotnica.DatumHospitalizacije != null)
                return Resources.AdmissionDateTemplate.Replace("@Date", ConvertToXmlDateTime(napotnica.DatumHospitalizacije.Vrednost));
            return null;
        }

        /// <summary>
        /// Internal referral identifier, left out for a null or empty InternaIdentifikacija.
        /// </summary>
        protected virtual string GetReferralInternalIdentifier(Napotnica napotnica)
        {
            if(!string.IsNullOrEmpty(napotnica.InternaIdentifikacija))
                return Resources.ReferralInternalIdentifierTemplate.Replace("@InternalIdentifier", SecurityElement.Escape(napotnica.InternaIdentifikacija));
            return null;
        }

        /// <summary>
        /// Unique identifier from Id. Without an Id the whole element is left out instead of being
        /// written empty.
        /// </summary>
        protected virtual string GetReferralUniqueIdentifier(Napotnica napotnica)
        {
            if(!string.IsNullOrEmpty(napotnica.Id))
                return Resources.ReferralUniqueIdentifierTemplate.Replace("@UniqueIdentifier", SecurityElement.Escape(napotnica.Id));
            return null;
        }

        /// <summary>
        /// Previous unique identifier from PrejsnjaEnolicnaIdentifikacija, left out when null or
        /// empty.
        /// </summary>
        protected virtual string GetPrevUniqueIdentifier(Napotnica napotnica)
        {
            if (!string.IsNullOrEmpty(napotnica.PrejsnjaEnolicnaIdentifikacija))
                return Resources.PrevReferralUniqueIdentifierTemplate.Replace("@PrevUniqueIdentifier", SecurityElement.Escape(napotnica.PrejsnjaEnolicnaIdentifikacija));
            return null;
        }

        /// <summary>
        /// Status Neznan leaves out the status element; any other value is written through
        /// GetXmlValue.
        /// </summary>
        protected virtual string GetReferralStatus(Napotnica napotnica)
        {
            if(napotnica.Status != Model.Enum.S26StatusNapotnice.Neznan)
                return Resources.ReferralStatusTemplate.Replace("@Status", napotnica.Status.GetXmlValue());
            return null;
        }

        /// <summary>
        /// Fills the patient block. The second given name and the second surname are added after a
        /// space only when they are present: Ime "X" with Ime2 "Y" gives "X Y", and with an empty
        /// Ime2 gives "X". Pacient is read without a null check, so every referral needs a patient.
        /// </summary>
        protected virtual string ConvertPersonalDemographics(Napotnica napotnica)
        {
            Pacient pacient = napotnica.Pacient;
            
            return DocumentTemplates.PersonalDemographics
                .Replace("@Name", SecurityElement.Escape(pacient.Ime + (!string.IsNullOrEmpty(pacient.Ime2) ? ' ' + pacient.Ime2 : "")))
                .Replace("@Surname", SecurityElement.Escape(pacient.Priimek + (!string.IsNullOrEmpty(pacient.Priimek2) ? ' ' + pacient.Priimek2 : "")))
                .Replace("@UniqueIdentifier", SecurityElement.Escape(pacient.EMSO))
                .Replace("@BirthDate", ConvertToXmlDateTime(pacient.DatumRojstva))
                .Replace("@Sex", pacient.Spol.GetXmlValue())
                .Replace("@InternalIdentifier", GetPatientInternalIdentifier(pacient))
                .Replace("@Newborn", GetNewborn(pacient))
                ;
        }
        /// <summary>
        /// Optional DrugiId in its own element; null or empty leaves it out.
        /// </summary>
        protected virtual string GetPatientInternalIdentifier(Pacient pacient)
        {
            if(!string.IsNullOrEmpty(pacient.DrugiId))
                return Resources.PatientInternalIdentifierTemplate.Replace("@InternalIdentifier", SecurityElement.Escape(pacient.DrugiId));
            return null;
        }
        /// <summary>
        /// Hook that writes no newborn element in this class; XmlCreatorV3 overrides it.
        /// </summary>
        protected virtual string GetNewborn(Pacient pacient)
        {
            return null;
        }

        /// <summary>
        /// Insurance block from ZZZSId and TipZavarovaneOsebe. It is always emitted and, as in
        /// ConvertPersonalDemographics, needs a Pacient.
        /// </summary>
        protected virtual string ConvertPersonalInsurance(Napotnica napotnica)
        {
            Pacient pacient = napotnica.Pacient;

            return DocumentTemplates.PersonalInsurance
                .Replace("@InsuranceId", SecurityElement.Escape(pacient.ZZZSId))
                .Replace("@InsuranceType", pacient.TipZavarovaneOsebe.GetXmlValue());
        }

        /// <summary>
        /// Requestor block. A missing Napotovalec becomes an empty one so the template is still
        /// filled, and its Zdravnik and Institucija are read without further checks. The region
        /// comes from the institution address and is dropped when that address is null.
        /// </summary>
        protected virtual string ConvertProfessionalDemographics(Napotnica napotnica)
        {
            Napotovalec napotovalec = napotnica.Napotovalec ?? new Napotovalec();
            Zdravnik zdravnik = napotovalec.Zdravnik;
            Institucija institucija = napotovalec.Institucija;

            // Each DepartmentId NullIndicator placeholder is replaced before its DepartmentId
            // placeholder. "@DepartmentId1" is a prefix of "@DepartmentId1NullIndicator", so
            // replacing it first would break the longer placeholder. An empty department code
            // gives the element xsi:nil="true" and an empty value.
            return DocumentTemplates.ProfessionalDemographics
                .Replace("@DoctorId", SecurityElement.Escape(zdravnik.IdBPI))
                .Replace("@Name", SecurityElement.Escape(zdravnik.Ime))
                .Replace("@Surname", SecurityElement.Escape(zdravnik.Priimek))
                .Replace("@OrganisationBPI", SecurityElement.Escape(institucija.IdBPI))
                .Replace("@OrganisationName", SecurityElement.Escape(institucija.Naziv))
                .Replace("@InPublicHealthcare", napotovalec.JavnaMreza.ToXmlBool())
                .Replace("@OrgRegion", institucija.Naslov != null ? institucija.Naslov.Regija.GetXmlValue() : null)
                // changed in XSD, can be empty now
                .Replace("@DepartmentId1NullIndicator", GetNullIndicatorFor(institucija.SifraDejavnosti1))
                .Replace("@DepartmentId1", SecurityElement.Escape(institucija.SifraDejavnosti1))
                .Replace("@DepartmentId2NullIndicator", GetNullIndicatorFor(institucija.SifraDejavnosti2))
                .Replace("@DepartmentId2", SecurityElement.Escape(institucija.SifraDejavnosti2))
                .Replace("@ProfessionalRole", napotovalec.Vloga.GetXmlValue())
                .Replace("@DoctorEmail", GetDoctorEmail(zdravnik));
        }

        /// <summary>
        /// Hook that leaves out the doctor e-mail in this class; XmlCreatorV3 fills it.
        /// </summary>
        protected virtual string GetDoctorEmail(Zdravnik zdravnik)
        {
            return null;
        }

        /// <summary>
        /// Realizator doctor block, null when there is no Izvajalec or it has no Zdravnik. In that
        /// case the Replace in ConvertRealizatorOrganisation removes the placeholder.
        /// </summary>
        protected virtual string ConvertRealizatorDemographics(Napotnica napotnica)
        {
            if(napotnica.Izvajalec == null || napotnica.Izvajalec.Zdravnik == null)
                return null;

            Zdravnik zdravnik = napotnica.Izvajalec.Zdravnik;

            return DocumentTemplates.RealizatorDemographics
                .Replace("@DoctorId", SecurityElement.Escape(zdravnik.IdBPI))
                .Replace("@Name", SecurityElement.Escape(zdravnik.Ime))
                .Replace("@Surname", SecurityElement.Escape(zdravnik.Priimek))
                ;
        }

        /// <summary>
        /// Realizator institution block, null when there is no Izvajalec or Institucija. Unlike the
        /// requestor block it has no region, role or e-mail.
        /// </summary>
        protected virtual string ConvertRealizatorInstitution(Napotnica napotnica)
        {
            if(napotnica.Izvajalec == null || napotnica.Izvajalec.Institucija == null)
                return null;

            Izvajalec izvajalec = napotnica.Izvajalec;
            Institucija institucija = izvajalec.Institucija;

            // Department codes are handled as in the requestor block: each null indicator is
            // replaced before its value placeholder, for the same prefix reason.
            return DocumentTemplates.RealizatorInstitution
                .Replace("@OrganisationBPI", SecurityElement.Escape(institucija.IdBPI))
                .Replace("@OrganisationName", SecurityElement.Escape(institucija.Naziv))
                .Replace("@InPublicHealthcare", izvajalec.JavnaMreza.ToXmlBool())
                // changed in XSD, can be empty now
                .Replace("@DepartmentId1NullIndicator", GetNullIndicatorFor(institucija.SifraDejavnosti1))
                .Replace("@DepartmentId1", SecurityElement.Escape(institucija.SifraDejavnosti1))
                .Replace("@DepartmentId2NullIndicator", GetNullIndicatorFor(institucija.SifraDejavnosti2))
                .Replace("@DepartmentId2", SecurityElement.Escape(institucija.SifraDejavnosti2));
        }

        /// <summary>
        /// Wraps the requestor referral type, the realizator referral type and the injury data. The
        /// block is emitted only when at least one of them is non-empty; otherwise the method
        /// returns null and the placeholder is removed.
        /// </summary>
        protected virtual string ConvertAdministrativeData(Napotnica napotnica)
        {
            string ret = null;
            bool existNapotovalec = napotnica.Napotovalec != null;
            // Empty objects take the place of missing parties, so the converters need no null
            // checks. The exist flags stop an absent party from emitting a referral type.
            Napotovalec napotovalec = napotnica.Napotovalec ?? new Napotovalec();

            bool existIzvajalec = napotnica.Izvajalec != null;
            Izvajalec izvajalec = napotnica.Izvajalec ?? new Izvajalec();

            string requestorReferralTypeString = ConvertRequestorReferralType(napotovalec, existNapotovalec);
            string realizatorReferralTypeString = ConvertRealizatorReferralType(izvajalec, existIzvajalec);
            string injury = ConvertInjury(napotnica);

            // Example: no Napotovalec, an Izvajalec with type NiDoloceno and no injury data give
            // three nulls, so ret stays null and the whole block is left out.
            if (!string.IsNullOrEmpty(requestorReferralTypeString)
                || !string.IsNullOrEmpty(realizatorReferralTypeString)
                || !string.IsNullOrEmpty(injury)
                )
                ret = DocumentTemplates.AdministrativeData
                    .Replace("@RequestorReferralType", requestorReferralTypeString)
                    .Replace("@RealizatorReferralType", realizatorReferralTypeString)
                    .Replace("@InjuryData", injury)
                ;

            return ret;
        }

        /// <summary>
        /// Patient contact block, using the same space-joined name rule as the patient. A missing
        /// Kontakt becomes an empty one, so the block is always emitted.
        /// </summary>
        protected virtual string ConvertPatientContact(Napotnica napotnica)
        {
            Kontakt kontakt = napotnica.Kontakt ?? new Kontakt();
            
            return DocumentTemplates.PatientContact
                .Replace("@Name", SecurityElement.Escape(kontakt.Ime + (!string.IsNullOrEmpty(kontakt.Ime2) ? ' ' + kontakt.Ime2 : "")))
                .Replace("@Surname", SecurityElement.Escape(kontakt.Priimek + (!string.IsNullOrEmpty(kontakt.Priimek2) ? ' ' + kontakt.Priimek2 : "")))
                .Replace("@Role", kontakt.Vloga.GetXmlValue())
                .Replace("@Telecoms", ConvertPatientContactTelecoms(kontakt))
                .Replace("@EMail", SecurityElement.Escape(kontakt.Email))
                .Replace("@PatientContactAddress", ConvertPatientContactAddress(kontakt))
                ;
        }

        /// <summary>
        /// The address is dropped only when there is neither a domestic Naslov nor foreign text.
        /// With foreign text alone, the domestic fields become empty strings and ForeignAddress
        /// carries the address.
        /// </summary>
        protected virtual string ConvertPatientContactAddress(Kontakt kontakt)
        {
            if (kontakt.Naslov == null && string.IsNullOrEmpty(kontakt.NaslovTujina))
                return null;

            return DocumentTemplates.PatientContactAddress
                .Replace("@PropertyNumber", kontakt.Naslov != null ? kontakt.Naslov.HisnaStevilka : string.Empty)
                .Replace("@AddressLine", kontakt.Naslov != null ? SecurityElement.Escape(kontakt.Naslov.Ulica) : string.Empty)
                .Replace("@PostCode", kontakt.Naslov != null && kontakt.Naslov.Posta != null ? SecurityElement.Escape(kontakt.Naslov.Posta.Sifra) : string.Empty)
                .Replace("@City", kontakt.Naslov != null && kontakt.Naslov.Posta != null ? SecurityElement.Escape(kontakt.Naslov.Posta.Naziv) : string.Empty)
                .Replace("@DistrictName", kontakt.Naslov != null ? SecurityElement.Escape(kontakt.Naslov.NazivObcine) : string.Empty)
                .Replace("@DistrictCode", kontakt.Naslov != null ? SecurityElement.Escape(kontakt.Naslov.SifraObcine) : string.Empty)
                .Replace("@CountryName", kontakt.Naslov != null && kontakt.Naslov.Drzava != null ? SecurityElement.Escape(kontakt.Naslov.Drzava.Naziv) : string.Empty)
                .Replace("@CountryCode", kontakt.Naslov != null && kontakt.Naslov.Drzava != null ? SecurityElement.Escape(kontakt.Naslov.Drzava.Sifra) : string.Empty)
                .Replace("@AddressType", kontakt.Naslov != null ? kontakt.Naslov.TipNaslova.GetXmlValue() : string.Empty)
                .Replace("@PatientRegion", kontakt.Naslov != null ? kontakt.Naslov.Regija.GetXmlValue() : string.Empty)
                .Replace("@ForeignAddress", GetPatientContactForeignAddress(kontakt));
        }

        /// <summary>
        /// Wraps the escaped NaslovTujina in the foreign address template, or returns null to leave
        /// it out.
        /// </summary>
        protected string GetPatientContactForeignAddress(Kontakt kontakt)
        {
            if (!string.IsNullOrEmpty(kontakt.NaslovTujina))
                return Resources.ForeignAddressTemplate.Replace("@Address", SecurityElement.Escape(kontakt.NaslovTujina));
            return null;
        }
        
        /// <summary>
        /// Concatenates one telecom fragment per number, in array order. A null or empty array
        /// yields null, so the placeholder disappears.
        /// </summary>
        protected string ConvertPatientContactTelecoms(Kontakt kontakt)
        {
            if (kontakt == null || kontakt.TelefonskeStevilke == null || kontakt.TelefonskeStevilke.Length == 0)
                return null;

            StringBuilder retFirst = new StringBuilder();
            foreach (var telefonskaStevilka in kontakt.TelefonskeStevilke)
            {
                retFirst.Append(ConvertPatientContactTelecom(telefonskaStevilka));
            }

            return retFirst.ToString();
        }

        /// <summary>
        /// Fills one telecom entry from its type, country code and number; the extension element
        /// appears only when Dodatna is set.
        /// </summary>
        protected string ConvertPatientContactTelecom(TelefonskaStevilka telefonskaStevilka)
        {
            return DocumentTemplates.PatientContactTelecom
                .Replace("@PhoneType", telefonskaStevilka.TipTelefona.GetXmlValue())
                .Replace("@PhoneCountryCode", SecurityElement.Escape(telefonskaStevilka.SifraDrzave))
                .Replace("@PhoneNumber", SecurityElement.Escape(telefonskaStevilka.Stevilka))
                .Replace("@Extension", GetTelecomExtension(telefonskaStevilka));
        }

        /// <summary>
        /// Extension element for Dodatna, left out when Dodatna is null or empty.
        /// </summary>
        protected string GetTelecomExtension(TelefonskaStevilka telefonskaStevilka)
        {
            if (!string.IsNullOrEmpty(telefonskaStevilka.Dodatna))
                return Resources.TelecomExtensionTemplate.Replace("@Extension", SecurityElement.Escape(telefonskaStevilka.Dodatna));
            return null;
        }

        /// <summary>
        /// Summary block with the referral reason and the medical record fields, all escaped as
        /// free text. A missing Kartoteka becomes an empty one, so the block is still emitted.
        /// </summary>
        protected virtual string ConvertReferralSummary(Napotnica napotnica)
        {
            Kartoteka kartoteka = napotnica.Kartoteka ?? new Kartoteka();

            return DocumentTemplates.ReferralSummary
                .Replace("@ReferralReasonDescription", SecurityElement.Escape(napotnica.RazlogNapotitve))
                .Replace("@ReferralReasonCode", SecurityElement.Escape(napotnica.SifraRazlogaNapotitve))
                .Replace("@ActiveProblems", SecurityElement.Escape(kartoteka.Tezave))
                .Replace("@RelevantStudies", SecurityElement.Escape(kartoteka.OdnosneStudije))
                .Replace("@HistoryPresentIllness", SecurityElement.Escape(kartoteka.PotekZdravljenja))
                .Replace("@CurrentMeds", SecurityElement.Escape(kartoteka.Zdravila))
                .Replace("@Allergies", SecurityElement.Escape(kartoteka.Alergije))
                .Replace("@HistoryPastIllness", SecurityElement.Escape(kartoteka.ZgodovinaPreteklihBolezni))
                .Replace("@Surgeries", SecurityElement.Escape(kartoteka.Operacije))
                .Replace("@Immunizations", SecurityElement.Escape(kartoteka.Cepljenja))
                .Replace("@FamilyHistory", SecurityElement.Escape(kartoteka.DruzinskaAnamneza))
                .Replace("@SocialHistory", SecurityElement.Escape(kartoteka.DruzbenoOzadje))
                .Replace("@VitalSigns", SecurityElement.Escape(kartoteka.VitalniZnaki))
                .Replace("@PhysicalExam", SecurityElement.Escape(kartoteka.TelesniPregled))
                .Replace("@PlanOfCare", SecurityElement.Escape(kartoteka.PredlogZdravljenja))
                .Replace("@AdvanceDirectives", SecurityElement.Escape(kartoteka.PodrobnaNavodila))
                .Replace("@PertinentReviewOfSystems", SecurityElement.Escape(kartoteka.PregledOdzivov));
        }

        /// <summary>
        /// Injury block, emitted when the employer identifier or the injury date is present.
        /// Whichever one is missing is dropped inside the block.
        /// </summary>
        protected virtual string ConvertInjury(Napotnica napotnica)
        {
            if (string.IsNullOrEmpty(napotnica.PoskodbaSifraZavarovalca) && napotnica.DatumPoskodbe == null)
                return null;

            return DocumentTemplates.ReferralInjury
                .Replace("@InjuryEmployerIdentifier", GetInjuryEmployerIdentifier(napotnica))
                .Replace("@InjuryDate", GetInjuryDate(napotnica));
        }

        /// <summary>
        /// Appointment block, emitted when either date is set. Each date element is left out on its
        /// own when its wrapper is null.
        /// </summary>
        protected virtual string ConvertAppointment(Napotnica napotnica)
        {
            if (napotnica.ZahtevaniDatumTermina == null && napotnica.DatumTermina == null)
                return null;

            return DocumentTemplates.ReferralAppointment
                .Replace("@AppointmentRequestedDate", GetAppointmentRequestedDate(napotnica))
                .Replace("@AppointmentDate", GetAppointmentDate(napotnica));
        }

        /// <summary>
        /// Hook that writes no cancellation data here, whatever stornacija says; a subclass
        /// override can supply it.
        /// </summary>
        protected virtual string ConvertReasonForCancellationData(Napotnica napotnica, bool stornacija)
        {
            return null;
        }
        

        private static string AddNewLine(string node)
        {
            if (node == null)
                return null;
            return node + Environment.NewLine;
        }

        /// <summary>
        /// Round-trips the text through XmlDocument. PreserveWhitespace is set before LoadXml
        /// because whitespace is handled during loading, so the OuterXml returned has the
        /// templates' insignificant whitespace removed. A parse error is logged and rethrown as a
        /// plain Exception whose message holds the parser text followed by the whole XML string.
        /// </summary>
        private static string CheckAndFormatXml(string xmlString)
        {
            // if xml is invalid => show the whole xmlString in exception
            try
            {
                var doc = new XmlDocument();
                doc.PreserveWhitespace = false;
                doc.LoadXml(xmlString);
                xmlString = doc.OuterXml;
            }
            catch (Exception e)
            {
                Log.Error(e.Message);
                throw new Exception("Neveljaven XML: "
                    + e.Message
                    + Environment.NewLine
                    + xmlString
                    + Environment.NewLine);
            }
            return xmlString;
        }

        private static string BoolToString(bool value)
        {
            return value ? "D" : "N";
        }

        /// <summary>
        /// Writes year-month-day, a literal T, then 24-hour time, with no fractional seconds or
        /// time zone. This class uses it for every date it writes, and internal lets other classes
        /// in the assembly call it.
        /// </summary>
        internal static string ConvertToXmlDateTime(DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-ddTHH:mm:ss");
        }

        private string ConvertToXmlDate(DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Returns the xsi:nil attribute text for a null or empty string and null otherwise. The
        /// template's NullIndicator placeholder therefore either marks the element nil or
        /// disappears.
        /// </summary>
        private string GetNullIndicatorFor(String field)
        {
            if (!String.IsNullOrEmpty(field))
                return null;
            return "xsi:nil=\"true\"";
        }

        private string GetNullIndicatorFor(Boolean? field)
        {
            if (field != null)
                return null;
            return "xsi:nil=\"true\"";
        }

        private string GetNullIndicatorFor(DateTime? field)
        {
            if (field != null)
                return null;
            return "xsi:nil=\"true\"";
        }
    }
}
