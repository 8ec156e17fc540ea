/*
 * Describes a patient search filter as a tree of nested types. The filter holds several
 * identifiers, each identifier holds several id fields with their domain, label, format,
 * descriptions and a mandatory flag, and a single media block carries content with its name,
 * extension and description. The nested types are public and reach COM only through their own
 * interfaces, so code builds and reads them through the outer class name, for example
 * SiNCPPatientSearchFilter.SiNCPPatientSearchFilterIdentifier.
 */
using System;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti.SiNCP;

namespace TALRITIX.eHealth.IK.Model.Recepti.SiNCP
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("46943ae4-20d5-4a1c-991b-d7c7aee00155")]
    public class SiNCPPatientSearchFilter : ISiNCPPatientSearchFilter
    {
        [Serializable()]
        [ClassInterface(ClassInterfaceType.None)]
        [Guid("4928ea5c-6976-4160-ac05-cc2070218999")]
        public class SiNCPPatientSearchFilterIdentifierId : ISiNCPPatientSearchFilterIdentifierId
        {
            public string Domain { get; set; }
            public string Label { get; set; }
            public string Format { get; set; }
            public string ContextualDescription { get; set; }
            public string OriginalContextualDescription { get; set; }
            public NullableBoolean Mandatory { get; set; }
        }

        [Serializable()]
        [ClassInterface(ClassInterfaceType.None)]
        [Guid("afaf3d4c-bd24-4e8e-baa7-7d29c6d998ef")]
        public class SiNCPPatientSearchFilterIdentifier : ISiNCPPatientSearchFilterIdentifier
        {
            /// <summary>
            /// Despite the name Id, this is an array of field descriptions, not a single key.
            /// </summary>
            public SiNCPPatientSearchFilterIdentifierId[] Id { get; set; }
            public string Type { get; set; }
        }

        [Serializable()]
        [ClassInterface(ClassInterfaceType.None)]
        [Guid("0ccd9f22-214e-41bc-95b5-73cc959d6f0f")]
        public class SiNCPPatientSearchFilterMedia : ISiNCPPatientSearchFilterMedia
        {
            public string MediaContent { get; set; }
            public string Label { get; set; }
            public string MediaName { get; set; }
            public string FileExtension { get; set; }
            public string Description { get; set; }
        }

        /// <summary>
        /// This is an array, so one filter can offer several identifier groups, each with its own
        /// Type.
        /// </summary>
        public SiNCPPatientSearchFilterIdentifier[] Identifier { get; set; }
        public SiNCPPatientSearchFilterMedia Media { get; set; }
        public string FriendlyName { get; set; }
        public string Scope { get; set; }
    }
}
