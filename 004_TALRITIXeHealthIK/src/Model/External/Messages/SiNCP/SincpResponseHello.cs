namespace TALRITIX.eHealth.IK.Model.External.Messages.SiNCP
{
    /// <summary>
    /// JSON reply of the SiNCP hello call.
    /// </summary>
    public class SincpResponseHello
    {
        public string result { get; set; }
    }
}
