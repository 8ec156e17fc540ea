namespace TALRITIX.eHealth.IK.Model.Attributes
{
    /// <summary>
    /// All codes exchanged in the XML documents for a member.
    /// </summary>
    public class XmlMultiValue : MultiValueAttribute
    {
    }
}
