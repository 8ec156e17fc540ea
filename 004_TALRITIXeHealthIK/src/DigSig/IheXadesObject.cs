using Microsoft.Xades;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace TALRITIX.eHealth.IK.DigSig
{
    /// <summary>
    /// The XAdES object of an IHE document signature: besides the qualifying properties it holds the
    /// manifest (Id XadesHelper.SignatureManifestId) that the signature references, with one
    /// reference to the signed document and that document's digest value.
    /// </summary>
    public class IheXadesObject : XadesObject
    {
        private readonly string documentId;
        private readonly string referenceDigestValue;

        public IheXadesObject(string documentId, string referenceDigestValue)
        {
            this.documentId = documentId;
            this.referenceDigestValue = referenceDigestValue;
        }

        public override XmlElement GetXml()
        {
            XmlElement objectElement = base.GetXml();
            XmlDocument document = objectElement.OwnerDocument;

            XmlElement manifest = document.CreateElement("Manifest", SignedXml.XmlDsigNamespaceUrl);
            manifest.SetAttribute("Id", XadesHelper.SignatureManifestId);
            XmlElement reference = document.CreateElement("Reference", SignedXml.XmlDsigNamespaceUrl);
            reference.SetAttribute("URI", documentId);
            XmlElement digestMethod = document.CreateElement("DigestMethod", SignedXml.XmlDsigNamespaceUrl);
            digestMethod.SetAttribute("Algorithm", SignedXml.XmlDsigSHA1Url);
            XmlElement digestValue = document.CreateElement("DigestValue", SignedXml.XmlDsigNamespaceUrl);
            digestValue.InnerText = referenceDigestValue;
            reference.AppendChild(digestMethod);
            reference.AppendChild(digestValue);
            manifest.AppendChild(reference);
            objectElement.AppendChild(manifest);

            return objectElement;
        }
    }
}
