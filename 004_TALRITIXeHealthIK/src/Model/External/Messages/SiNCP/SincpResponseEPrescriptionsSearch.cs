/*
 * Data shape of one SiNCP prescription list entry. SincpResponseEPrescriptionsSearch adds no
 * members, so it has exactly the members of the summary it derives from. The summary and each
 * associated document carry the same home_community_id, repository_id and id trio as
 * SincpResponseEPrescriptionDocument.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.External.Messages.SiNCP
{
    /// <summary>
    /// One prescription of the SiNCP prescription list (JSON).
    /// </summary>
    public class SincpResponseEPrescriptionsSearch : SincpResponseEPrescriptionsSearchPrescriptionSummary
    {
    }

    /// <summary>
    /// Summary of a prescription with the handles of its documents.
    /// </summary>
    public class SincpResponseEPrescriptionsSearchPrescriptionSummary
    {
        /// <summary>
        /// These three members form the prescription's handle; the same trio appears on each
        /// associated document below.
        /// </summary>
        public string home_community_id { get; set; }
        public string repository_id { get; set; }
        public string id { get; set; }
        /// <summary>
        /// Nullable, so a prescription without a date deserializes to null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? date { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public string format { get; set; }
        public string content_type { get; set; }
        /// <summary>
        /// Nullable, so a missing flag stays null rather than reading as not dispensable.
        /// </summary>
        public bool? is_dispensable { get; set; }
        public string atc_code { get; set; }
        public string atc_desc { get; set; }
        public string dose_form_code { get; set; }
        public string dose_form_text { get; set; }
        public string strength { get; set; }
        public string substitution { get; set; }
        /// <summary>
        /// May be null or empty when a prescription lists no further documents.
        /// </summary>
        public SincpResponseEPrescriptionsSearchPrescriptionSummaryAssociatedDocument[] associated_documents { get; set; }

        public class SincpResponseEPrescriptionsSearchPrescriptionSummaryAssociatedDocument
        {
            public string home_community_id { get; set; }
            public string repository_id { get; set; }
            public string id { get; set; }
        }
    }
}
