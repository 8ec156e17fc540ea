namespace TALRITIX.eHealth.IK.Model.SincpHelper
{
    /// <summary>
    /// The error fields a SiNCP JSON reply may carry; a reply with none of them is not an error.
    /// </summary>
    public class SincpResponseGeneric
    {
        public string message { get; set; }
        public string timestamp { get; set; }
        public string error { get; set; }
        public string status { get; set; }
        public string detail { get; set; }
    }
}
