/*
 * An eRecepti XML creator that only hands its lookup and templates to XmlCreatorBase.
 */
using TALRITIX.eHealth.IK.Documents.eRecepti;

namespace TALRITIX.eHealth.IK.Documents.Creators.eRecepti
{
    internal class XmlCreator : XmlCreatorBase
    {
        /// <summary>
        /// Protected, so only subclasses can construct it.
        /// </summary>
        protected XmlCreator(IDocumentLookup lookup, IDocumentTemplates documentTemplates) : base(lookup, documentTemplates)
        {
        }
    }
}
