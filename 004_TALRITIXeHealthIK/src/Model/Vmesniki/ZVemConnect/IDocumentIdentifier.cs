/*
 * Bundles four string identifiers for one document; no format or link between them is enforced.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    public interface IDocumentIdentifier
    {
        string Id { get; set; }

        string UniqueId { get; set; }

        string RepositoryUniqueId { get; set; }

        string HomeCommunityId { get; set; }
    }
}
