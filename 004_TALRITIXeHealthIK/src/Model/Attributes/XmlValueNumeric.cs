namespace TALRITIX.eHealth.IK.Model.Attributes
{
    /// <summary>
    /// Numeric code exchanged where the documents carry the list's number.
    /// </summary>
    public class XmlValueNumeric : ValueAttribute
    {
    }
}
