namespace TALRITIX.eHealth.IK.Model.Attributes
{
    /// <summary>
    /// Value exchanged with the SiNCP REST service.
    /// </summary>
    public class SincpValue : ValueAttribute
    {
        public SincpValue(string value)
            : base(value)
        {
        }
    }
}
