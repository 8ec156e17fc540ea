namespace TALRITIX.eHealth.IK.Model.Attributes
{
    /// <summary>
    /// Code of the SiNCP CDA documents.
    /// </summary>
    public class SincpCdaValue : ValueAttribute
    {
        public SincpCdaValue(string value)
            : base(value)
        {
        }
    }
}
