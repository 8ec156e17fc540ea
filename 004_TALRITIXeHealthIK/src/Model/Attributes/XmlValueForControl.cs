namespace TALRITIX.eHealth.IK.Model.Attributes
{
    /// <summary>
    /// Code used on the control (K) form of a service; read when XmlValue does not match.
    /// </summary>
    public class XmlValueForControl : ValueAttribute
    {
    }
}
