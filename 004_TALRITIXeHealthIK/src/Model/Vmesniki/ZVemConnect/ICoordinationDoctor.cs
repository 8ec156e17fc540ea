/*
 * Identifies a coordinating doctor by name and IdentifierSystemValue, with a free-text
 * CoordinationComment.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.ZVemConnect;

    public interface ICoordinationDoctor
    {
        string Name { get; set; }

        IdentifierSystemValue PersonIdentifier { get; set; }

        string CoordinationComment { get; set; }
    }
}
