/*
 * Picks the referral writer and reader classes by the ordering-service version in the
 * configuration: 3 gives the V3 classes, 2 the V2 classes, and any other value the unversioned
 * ones. Both factory methods build a DocumentLookup for that same version, and the writer also
 * gets DocumentTemplates built on that lookup. The private subclasses only forward their
 * constructor arguments, and callers see only the returned base types.
 */
using TALRITIX.eHealth.IK.Documents.Creators.eNarocanje;
using TALRITIX.eHealth.IK.Documents.eNarocanje;
using TALRITIX.eHealth.IK.Documents.Readers.eNarocanje;
using TALRITIX.eHealth.IK.Konfiguracija;

namespace TALRITIX.eHealth.IK.Documents
{
    /// <summary>
    /// Creates the referral writer and reader for the version of the ordering service in use
    /// (WebServicesVersion of KonfiguracijaNapotnice; an unset version counts as 2).
    /// </summary>
    internal static class DocumentFactoryNapotnice
    {
        public static int CreatorVersion
        {
            get
            {
                int version = IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion;
                // Zero or a negative value maps to 2, so a configured 0 gives the V2 classes,
                // while 1 or 4 reaches the default branch and gives the unversioned classes.
                return version <= 0 ? 2 : version;
            }
        }

        public static XmlCreatorBase CreateCreator()
        {
            // The version is read once, so the lookup, the templates and the chosen class all
            // agree even if the configuration changes in the meantime.
            int version = CreatorVersion;
            var lookup = new DocumentLookup(version);
            var templates = new DocumentTemplates(lookup, version);
            switch (version)
            {
                case 3:
                    return new CreatorV3(lookup, templates);
                case 2:
                    return new CreatorV2(lookup, templates);
                default:
                    return new Creator(lookup, templates);
            }
        }

        public static XmlReaderBase CreateReader(string xml, string referralMetadata = null)
        {
            // The reader takes no templates, so here the version picks only the lookup and the
            // class.
            int version = CreatorVersion;
            var lookup = new DocumentLookup(version);
            switch (version)
            {
                case 3:
                    return new ReaderV3(xml, referralMetadata, lookup);
                case 2:
                    return new ReaderV2(xml, referralMetadata, lookup);
                // The xml and referralMetadata pass through unchanged, and referralMetadata is
                // null when the caller leaves it out.
                default:
                    return new Reader(xml, referralMetadata, lookup);
            }
        }

        private class Creator : XmlCreator
        {
            public Creator(IDocumentLookup lookup, IDocumentTemplates templates) : base(lookup, templates) { }
        }

        private class CreatorV2 : XmlCreatorV2
        {
            public CreatorV2(IDocumentLookup lookup, IDocumentTemplates templates) : base(lookup, templates) { }
        }

        private class CreatorV3 : XmlCreatorV3
        {
            public CreatorV3(IDocumentLookup lookup, IDocumentTemplates templates) : base(lookup, templates) { }
        }

        private class Reader : XmlReader
        {
            public Reader(string xml, string referralMetadata, IDocumentLookup lookup) : base(xml, referralMetadata, lookup) { }
        }

        private class ReaderV2 : XmlReaderV2
        {
            public ReaderV2(string xml, string referralMetadata, IDocumentLookup lookup) : base(xml, referralMetadata, lookup) { }
        }

        private class ReaderV3 : XmlReaderV3
        {
            public ReaderV3(string xml, string referralMetadata, IDocumentLookup lookup) : base(xml, referralMetadata, lookup) { }
        }
    }
}
