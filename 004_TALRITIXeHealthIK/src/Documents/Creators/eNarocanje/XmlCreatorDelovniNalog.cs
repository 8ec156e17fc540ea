/*
 * Internal creator that adds no behaviour and only passes its lookup and templates to the base
 * class.
 */
using TALRITIX.eHealth.IK.Documents.eNarocanje;
namespace TALRITIX.eHealth.IK.Documents.Creators.eNarocanje {
    class XmlCreatorDelovniNalog : XmlCreatorDelovniNalogBase {
        /// <summary>
        /// Protected, so only derived classes can create instances.
        /// </summary>
        protected XmlCreatorDelovniNalog(IDocumentLookupDelovniNalog lookup, IDocumentTemplatesDelovniNalog documentTemplates) : base(lookup, documentTemplates) {
        }
    }
}
