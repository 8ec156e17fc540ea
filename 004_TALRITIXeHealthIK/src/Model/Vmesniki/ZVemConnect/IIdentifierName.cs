/*
 * A single name string, used for each constituent listed by IMedication.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    public interface IIdentifierName
    {
        string Name { get; set; }
    }
}
