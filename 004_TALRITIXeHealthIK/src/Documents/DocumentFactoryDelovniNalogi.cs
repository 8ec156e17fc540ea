/*
 * Builds the work-order writer and reader with a DocumentLookupDelovniNalog for
 * DocumentFactoryNapotnice.CreatorVersion, so a change to the referral service version also
 * changes these. Unlike the referral factory, it does not branch on the version and always returns
 * the same two classes.
 */
using TALRITIX.eHealth.IK.Documents.Creators.eNarocanje;
using TALRITIX.eHealth.IK.Documents.eNarocanje;
using TALRITIX.eHealth.IK.Documents.eRecepti;
using TALRITIX.eHealth.IK.Documents.Readers.eNarocanje;

namespace TALRITIX.eHealth.IK.Documents
{
    /// <summary>
    /// Creates the work-order (delovni nalog) writer and reader, for the same service version as
    /// the referrals.
    /// </summary>
    internal static class DocumentFactoryDelovniNalogi
    {
        public static XmlCreatorDelovniNalogBase CreateCreator()
        {
            // The version is read once, so the lookup and the templates get the same value even if
            // the configuration changes in between.
            int version = DocumentFactoryNapotnice.CreatorVersion;
            var lookup = new DocumentLookupDelovniNalog(version);
            return new Creator(lookup, new DocumentTemplatesDelovniNalog(lookup, version));
        }

        public static XmlReaderDelovniNalogBase CreateReader(string xml, string referralMetadata = null)
        {
            return new Reader(xml, referralMetadata, new DocumentLookupDelovniNalog(DocumentFactoryNapotnice.CreatorVersion));
        }

        private class Creator : XmlCreatorDelovniNalog
        {
            public Creator(IDocumentLookupDelovniNalog lookup, IDocumentTemplatesDelovniNalog templates) : base(lookup, templates) { }
        }

        /// <summary>
        /// Private subclass with a pass-through constructor; callers see only the returned base
        /// type.
        /// </summary>
        private class Reader : XmlReaderDelovniNalog
        {
            public Reader(string xml, string referralMetadata, IDocumentLookupDelovniNalog lookup) : base(xml, referralMetadata, lookup) { }
        }
    }
}
