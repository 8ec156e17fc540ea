/*
 * Contract exposing a comment as a read-only array of paragraph strings.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
    public interface IKomentar
    {
        string[] Odstavki { get; }
    }
}
