/*
 * Concrete reader that adds nothing to XmlReaderBase: both protected constructors pass the XML
 * text, the optional referral metadata and the lookup to the base unchanged.
 */
using TALRITIX.eHealth.IK.Documents.eNarocanje;

namespace TALRITIX.eHealth.IK.Documents.Readers.eNarocanje
{
    class XmlReader : XmlReaderBase
    {
        #region Constructors

        protected XmlReader(string xml, string referralMetadata, IDocumentLookup lookup)
            : base(xml, referralMetadata, lookup) { }

        protected XmlReader(string xml, IDocumentLookup lookup)
            : base(xml, lookup) { }

        #endregion
    }
}
