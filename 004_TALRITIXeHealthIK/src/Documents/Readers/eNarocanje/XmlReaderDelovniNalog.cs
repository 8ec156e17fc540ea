/*
 * Concrete reader with no overrides of XmlReaderDelovniNalogBase: both protected constructors pass
 * the XML, the optional referral metadata and the lookup to the base unchanged, so every field is
 * read by the base getters.
 */
using TALRITIX.eHealth.IK.Documents.eNarocanje;

namespace TALRITIX.eHealth.IK.Documents.Readers.eNarocanje
{
    class XmlReaderDelovniNalog : XmlReaderDelovniNalogBase
    {
        #region Constructors

        protected XmlReaderDelovniNalog(string xml, string referralMetadata, IDocumentLookupDelovniNalog lookup)
            : base(xml, referralMetadata, lookup) { }

        protected XmlReaderDelovniNalog(string xml, IDocumentLookupDelovniNalog lookup)
            : base(xml, lookup) { }

        #endregion
    }
}
