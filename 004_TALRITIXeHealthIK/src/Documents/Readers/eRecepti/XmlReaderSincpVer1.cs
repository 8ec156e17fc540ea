/*
 * Reader built on XmlReaderSincpBase that passes the XML, an optional SiNCP e-prescription
 * response document and a SiNCP lookup straight to the base constructor, adding no logic itself.
 */
using System.Data.SqlTypes;
using System.Xml.Schema;
using System.Linq.Expressions;

using TALRITIX.eHealth.IK.Model.External.Messages.SiNCP;

namespace TALRITIX.eHealth.IK.Documents.Readers.eRecepti
{
    using Documents.eRecepti;
    using QueryService;

    class XmlReaderSincpVer1 : XmlReaderSincpBase
    {

        /// <summary>
        /// Both constructors are protected, so code outside this class and its subclasses cannot
        /// construct it.
        /// </summary>
        protected XmlReaderSincpVer1(
            string xml,
            Model.External.Messages.SiNCP.SincpResponseEPrescriptionDocument documentMetadata,
            IDocumentLookupSincp lookup
            ) : base(xml, documentMetadata, lookup)
        {
        }

        /// <summary>
        /// Overload without a response document: only the XML and the lookup reach the base.
        /// </summary>
        protected XmlReaderSincpVer1(
            string xml,
            IDocumentLookupSincp lookup
            ) : base(xml, lookup)
        {
        }

    } // XmlReaderSincpVer1
} // namespace
