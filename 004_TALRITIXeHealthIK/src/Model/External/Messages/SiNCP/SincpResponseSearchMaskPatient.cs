/*
 * Data shape of the patient search mask that SiNCP returns for a country. Each identifier entry
 * has a type and a list of id descriptions, each with a domain, a label, a format, descriptions
 * and a mandatory flag. A single media item can come with it, and friendly_name and scope describe
 * the mask as a whole.
 */
namespace TALRITIX.eHealth.IK.Model.External.Messages.SiNCP
{
    /// <summary>
    /// JSON reply of the SiNCP patient search mask of a country: the identifiers it asks for.
    /// </summary>
    public class SincpResponseSearchMaskPatient
    {
        public SincpSearchMaskPatientIdentifier[] identifier { get; set; }
        public SincpSearchMaskPatientMedia media { get; set; }
        public string friendly_name { get; set; }
        public string scope { get; set; }

        public class SincpSearchMaskPatientIdentifier
        {
            public string type { get; set; }
            /// <summary>
            /// One identifier type can list several id descriptions, each for its own domain.
            /// </summary>
            public SincSearchMaskPatientIdentifierId[] id { get; set; }

            public class SincSearchMaskPatientIdentifierId
            {
                public string domain { get; set; }
                public string label { get; set; }
                public string format { get; set; }
                public string contextual_description { get; set; }
                public string original_contextual_description { get; set; }
                /// <summary>
                /// Nullable, so a mask that leaves the flag out gives null rather than false.
                /// </summary>
                public bool? mandatory { get; set; }
            }
        }

        public class SincpSearchMaskPatientMedia
        {
            /// <summary>
            /// The content is kept as a string; file_extension and media_name describe it.
            /// </summary>
            public string media_content { get; set; }
            public string label { get; set; }
            public string media_name { get; set; }
            public string file_extension { get; set; }
            public string description { get; set; }
        }
    }
}
