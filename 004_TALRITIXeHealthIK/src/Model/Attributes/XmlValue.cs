namespace TALRITIX.eHealth.IK.Model.Attributes
{
    /// <summary>
    /// Code exchanged in the XML documents.
    /// </summary>
    public class XmlValue : ValueAttribute
    {
    }
}
