/*
 * Reader built on XmlReaderBase that passes the XML text, an optional array of prescription
 * metadata and a document lookup straight to the base constructor, adding no logic of its own.
 */
using System.Data.SqlTypes;
using System.Xml;
using System.Xml.Schema;
using System.Linq.Expressions;

using TALRITIX.eHealth.IK.Model.External.Messages.SiNCP;

namespace TALRITIX.eHealth.IK.Documents.Readers.eRecepti
{
    using Documents.eRecepti;
    using QueryService;

    class XmlReader : XmlReaderBase
    {
        protected XmlReader(
            string xml,
            MetadataType[] prescriptionMetadata,
            IDocumentLookup lookup
            ) : base(xml, prescriptionMetadata, lookup)
        {
        }

        /// <summary>
        /// Overload without metadata: the base constructor gets only the XML and the lookup.
        /// </summary>
        protected XmlReader(
            string xml,
            IDocumentLookup lookup
            ) : base(xml, lookup)
        {
        }

    } // XmlReader
} // namespace
