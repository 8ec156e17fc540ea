/*
 * Exposes a read-only security token whose type must be SecurityTokenBase or derive from it.
 */
namespace TALRITIX.eHealth.IK.Services
{
    public interface ISecurityHeader<T>
        where T : SecurityTokenBase
    {
        T SecurityTokenHeader { get; }
    }
}
