/*
 * A medication described only by its constituents, an array of IdentifierName.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.ZVemConnect;

    public interface IMedication
    {
        IdentifierName[] Constituent { get; set; }
    }
}
