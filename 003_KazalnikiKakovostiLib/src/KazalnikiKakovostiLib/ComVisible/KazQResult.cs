using System.Runtime.InteropServices;

namespace KazalnikiKakovostiLib.ComVisible
{
    /// <summary>
    /// The result of uploadKazQXml as the COM caller sees it through iKazQResult.
    /// </summary>
    [Guid("0DB9F050-5813-4F0A-9339-7D19FCAE7223"), ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class KazQResult : iKazQResult
    {
        public string signedXmlBase64 { get; set; }
        public string resultNumber { get; set; }
        public string error { get; set; }
    }
}
