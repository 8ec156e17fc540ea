/*
 * Plain JSON data shapes for the SLOADO REST API, read and written with Newtonsoft.Json. Outgoing
 * drug checks are a list of Type and Value entries. The reply keeps the drugs that were found
 * apart from the entries that failed, and each failure echoes its Type and Value so it can be
 * matched back to the request. Nullable value types let a member that is missing from the JSON
 * stay null instead of becoming 0 or false. One shared code, title and id shape is reused for
 * every classification member of drugs and ingredients.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TALRITIX.eHealth.IK.Model.External.Messages.SLOADO
{
    /// <summary>
    /// Error envelope of the SLOADO REST API: a validation error (title, status, errors) or a
    /// message with its detail.
    /// </summary>
    public class SloadoResponseGeneric
    {
        public string title { get; set; }
        public string status { get; set; }
        /// <summary>
        /// Keyed by parameter name; stays null when the reply has no errors member, as in the
        /// message and detail form.
        /// </summary>
        public SloadoResponseErrors errors { get; set; }
        public string message { get; set; }
        public string detail { get; set; }
    }

    /// <summary>
    /// Validation errors by parameter, e.g. "DrugCode:2": ["Drug '136378' does not exist."].
    /// </summary>
    public class SloadoResponseErrors : Dictionary<string, List<string>>
    {
        /// <summary>
        /// ErrorMessages returns this same instance, not a copy, so edits through it change the
        /// error dictionary itself; JsonIgnore keeps the alias out of JSON handling.
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, List<string>> ErrorMessages => this;
    }

    /// <summary>
    /// Answer of the token request (grant_type password).
    /// </summary>
    public class SloadoResponseAuth
    {
        /// <summary>
        /// The error and warning flags are nullable and pair with errorMsg and warningMsg; a
        /// missing flag reads as null, not false.
        /// </summary>
        public int? id { get; set; }
        public string access_token { get; set; }
        public bool? error { get; set; }
        public string errorMsg { get; set; }
        public bool? warning { get; set; }
        public string warningMsg { get; set; }
    }

    /// <summary>
    /// One entry of the drug check request.
    /// </summary>
    public class SloadoRequestDrugCheck
    {
        /// <summary>
        /// The value is a national (CBZ) drug code.
        /// </summary>
        public const int SloadoRequestDrugCheckTypeCbz = 3;

        /// <summary>
        /// Type is a plain int, so the request always sends it, including 0 when it is left unset;
        /// Value is read according to Type.
        /// </summary>
        public int Type { get; set; }
        public string Value { get; set; }
    }

    public class SloadoResponseDrugMultiCheck
    {
        /// <summary>
        /// Holds only the drugs that were found; entries that could not be checked arrive in Errors
        /// instead.
        /// </summary>
        public List<SloadoResponseDrugCheck> Drugs { get; set; }

        /// <summary>
        /// The request entries that could not be checked; each echoes its Type and Value.
        /// </summary>
        [JsonProperty("drugErrors")]
        public List<SloadoResponseDrugError> Errors { get; set; }
    }

    public class SloadoResponseDrugError
    {
        /// <summary>
        /// Nullable here, unlike the request's int Type, so an error entry without a type still
        /// deserializes.
        /// </summary>
        public int? Type { get; set; }
        public string Value { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// One found drug; every value member is nullable or a reference, so any of them may be absent.
    /// </summary>
    public class SloadoResponseDrugCheck
    {
        public int? Id { get; set; }
        public string NationalCode { get; set; }
        public string Name { get; set; }
        public string LongName { get; set; }
        public string ShortName { get; set; }
        public string Ean { get; set; }
        public bool? AllowAdvertising { get; set; }
        public bool? Originator { get; set; }
        public string PharmaceuticalFormSi { get; set; }
        /// <summary>
        /// The amount is paired with ApplicationUnit, which gives its unit as a code list entry.
        /// </summary>
        public float? ApplicationAmount { get; set; }
        public SloadoResponseCodelist ApplicationUnit { get; set; }
        public SloadoResponseCodelist ApplicationType { get; set; }
        public string Packing { get; set; }
        public bool? SpecialRpRequired { get; set; }
        public bool? OperatingMachineryFullyRestricted { get; set; }
        public bool? OperatingMachineryRelativelyRestricted { get; set; }
        public bool? SingleIssueRestricted { get; set; }
        public string AtcCode { get; set; }
        public string Status { get; set; }
        public int? StatusStrictness { get; set; }
        public bool? IsException { get; set; }
        public string ExceptionText { get; set; }
        public string SpecialWarnings { get; set; }
        public SloadoResponseCodelist CompetitionStatus { get; set; }
        public SloadoResponseCodelist ApprovalProcessType { get; set; }
        public SloadoResponseCodelist LegalStatus { get; set; }
        public SloadoResponseCodelist MarketAvailability { get; set; }
        public SloadoResponseCodelist SaleRestriction { get; set; }
        /// <summary>
        /// Ingredients carry their own classifications in the same code list shape.
        /// </summary>
        public List<SloadoResponseDrugCheckIngredient> Ingredients { get; set; }
    }

    public class SloadoResponseDrugCheckIngredient
    {
        public int? Id { get; set; }
        public string Title { get; set; }
        public string NameLatin { get; set; }
        public string NameEn { get; set; }
        public string SpecialWarnings { get; set; }
        public SloadoResponseCodelist CompetitionClassification { get; set; }
        public SloadoResponseCodelist GroupClassification { get; set; }
    }

    /// <summary>
    /// Shared by all classification members of drugs and ingredients; Id is nullable, so an entry
    /// may carry only Code and Title.
    /// </summary>
    public class SloadoResponseCodelist
    {
        public int? Id { get; set; }
        public string Code { get; set; }
        public string Title { get; set; }
    }
}
