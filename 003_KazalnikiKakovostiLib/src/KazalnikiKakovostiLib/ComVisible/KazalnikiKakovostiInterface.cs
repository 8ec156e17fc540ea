/*
 * COM interfaces with fixed GUIDs. One covers signing and uploading Base64-encoded XML. The other
 * holds an upload result: the signed XML in Base64, the service's returned string and an error
 * message.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace KazalnikiKakovostiLib.ComVisible
{
    [Guid("D124E15B-F833-4d7c-AFDE-2E0B8869D3C8")]
    [ComVisible(true)]
    public interface iKazQInterface
    {
        string signKazQXml(string inXml);
        iKazQResult uploadKazQXml(string inXmlBase64, X509Certificate2 cert);
    }

    [Guid("91DFA257-9C67-4182-B4C2-63C9748C636A"), ComVisible(true)]
    public interface iKazQResult
    {
        string signedXmlBase64 { get; set; }
        string resultNumber { get; set; }
        string error { get; set; }
    }
}
