namespace TALRITIX.eHealth.IK.Model.Attributes
{
    /// <summary>
    /// All codes of the control (K) form of a service for a member.
    /// </summary>
    public class XmlMultiValueForControl : MultiValueAttribute
    {
    }
}
