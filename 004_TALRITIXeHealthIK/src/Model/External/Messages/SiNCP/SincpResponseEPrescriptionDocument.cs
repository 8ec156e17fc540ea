namespace TALRITIX.eHealth.IK.Model.External.Messages.SiNCP
{
    /// <summary>
    /// JSON reply with one prescription document: its handle and the CDA as base64 in data.
    /// </summary>
    public class SincpResponseEPrescriptionDocument
    {
        public string home_community_id { get; set; }
        public string repository_id { get; set; }
        public string id { get; set; }
        public string data { get; set; }
    }
}
