/*
 * Exposes one readable and writable string value for an attribute.
 */
namespace TALRITIX.eHealth.IK.Model.Attributes
{
	public interface IValueAttribute
	{
		string Value { get; set; }
	}
}
