/*
 * Concrete creator with no overrides: its protected constructor forwards the lookup and templates,
 * so all XML comes from XmlCreatorBase's default conversions.
 */
using System.Security;

using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Documents.eNarocanje;

namespace TALRITIX.eHealth.IK.Documents.Creators.eNarocanje
{
    internal class XmlCreator : XmlCreatorBase
    {
        protected XmlCreator(IDocumentLookup lookup, IDocumentTemplates documentTemplates)
            : base(lookup, documentTemplates)
        {
        }
    }
}
