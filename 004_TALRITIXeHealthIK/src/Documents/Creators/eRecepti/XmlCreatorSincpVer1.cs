/*
 * Adds no behaviour of its own; all XML creation comes from its base class.
 */
using TALRITIX.eHealth.IK.Documents.eRecepti;

namespace TALRITIX.eHealth.IK.Documents.Creators.eRecepti
{
    internal class XmlCreatorSincpVer1 : XmlCreatorSincpBase
    {
        #region Konstruktorji

        /// <summary>
        /// Protected, so only derived classes can create it; the templates go straight to the base.
        /// </summary>
        protected XmlCreatorSincpVer1(IDocumentTemplatesSincp documentTemplates) : base(documentTemplates)
        {
        }

        #endregion
    }
}
