// Stand-in for the XAdES library Microsoft.Xades (not served): XadesSignedXml, XadesObject and the
// qualifying-property classes with the members 004's DigSig/XadesHelper calls, built on
// System.Security.Cryptography.Xml.SignedXml. Properties are written out as XAdES 1.3.2 elements.
using System;
using System.Collections.Generic;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace Microsoft.Xades
{
    /// <summary>A SignedXml that carries XAdES objects and can reference elements inside them.</summary>
    public class XadesSignedXml : SignedXml
    {
        public const string XadesNamespaceUri = "http://uri.etsi.org/01903/v1.3.2#";
        public const string SignedPropertiesType = "http://uri.etsi.org/01903#SignedProperties";

        private readonly List<XmlDocument> objectDocuments = new List<XmlDocument>();

        /// <summary>Id of a ds:Manifest inside a XAdES object that a reference points at.</summary>
        public string ManifestId { get; set; }

        /// <summary>Whether AddXadesObject adds a reference to the signed properties.</summary>
        public bool AddSignedPropertiesReference { get; set; } = true;

        public XadesSignedXml() : base() { }

        public XadesSignedXml(XmlDocument document) : base(document) { }

        public void AddXadesObject(XadesObject xadesObject)
        {
            var dataObject = new DataObject();
            var objectDocument = new XmlDocument { PreserveWhitespace = true };
            var xml = (XmlElement)objectDocument.AppendChild(objectDocument.ImportNode(xadesObject.GetXml(), true));
            objectDocuments.Add(objectDocument);
            dataObject.LoadXml(xml);
            AddObject(dataObject);

            if (AddSignedPropertiesReference)
            {
                var reference = new Reference("#" + xadesObject.QualifyingProperties.SignedProperties.Id) { Type = SignedPropertiesType };
                AddReference(reference);
            }
        }

        /// <summary>Finds ids inside the XAdES objects too (the manifest, the signed properties).</summary>
        public override XmlElement GetIdElement(XmlDocument document, string idValue)
        {
            var element = document != null ? base.GetIdElement(document, idValue) : null;
            foreach (var objectDocument in objectDocuments)
                element = element ?? base.GetIdElement(objectDocument, idValue);
            return element;
        }
    }

    /// <summary>The reference type of a ds:Manifest, which SignedXml does not name.</summary>
    public static class SignedXmlUrls
    {
        extension(SignedXml)
        {
            public static string XmlDsigManifestUrl => "http://www.w3.org/2000/09/xmldsig#Manifest";
        }
    }

    /// <summary>A ds:Object holding XAdES qualifying properties.</summary>
    public class XadesObject
    {
        public string Id { get; set; }
        public QualifyingProperties QualifyingProperties { get; set; } = new QualifyingProperties();

        public virtual XmlElement GetXml()
        {
            var document = new XmlDocument { PreserveWhitespace = true };
            var element = document.CreateElement("Object", SignedXml.XmlDsigNamespaceUrl);
            if (!string.IsNullOrEmpty(Id)) element.SetAttribute("Id", Id);
            element.AppendChild(document.ImportNode(QualifyingProperties.GetXml(), true));
            return element;
        }
    }

    public class QualifyingProperties
    {
        public string Target { get; set; }
        public SignedProperties SignedProperties { get; set; } = new SignedProperties();
        public UnsignedProperties UnsignedProperties { get; set; } = new UnsignedProperties();

        public XmlElement GetXml()
        {
            var d = new XmlDocument { PreserveWhitespace = true };
            var e = Xades.Element(d, "QualifyingProperties");
            e.SetAttribute("xmlns:xades", XadesSignedXml.XadesNamespaceUri);
            if (!string.IsNullOrEmpty(Target)) e.SetAttribute("Target", Target);
            e.AppendChild(SignedProperties.GetXml(d));
            return e;
        }
    }

    public class SignedProperties
    {
        public string Id { get; set; } = "SignedProperties";
        public SignedSignatureProperties SignedSignatureProperties { get; set; } = new SignedSignatureProperties();
        public SignedDataObjectProperties SignedDataObjectProperties { get; set; } = new SignedDataObjectProperties();

        internal XmlElement GetXml(XmlDocument d)
        {
            var e = Xades.Element(d, "SignedProperties");
            e.SetAttribute("Id", Id);
            e.AppendChild(SignedSignatureProperties.GetXml(d));
            return e;
        }
    }

    public class SignedSignatureProperties
    {
        public DateTime SigningTime { get; set; }
        public SigningCertificate SigningCertificate { get; set; } = new SigningCertificate();
        public SignaturePolicyIdentifier SignaturePolicyIdentifier { get; set; } = new SignaturePolicyIdentifier();

        internal XmlElement GetXml(XmlDocument d)
        {
            var e = Xades.Element(d, "SignedSignatureProperties");
            e.AppendChild(Xades.Element(d, "SigningTime", XmlConvert.ToString(SigningTime, XmlDateTimeSerializationMode.Local)));
            var sc = e.AppendChild(Xades.Element(d, "SigningCertificate"));
            foreach (var cert in SigningCertificate.CertCollection) sc.AppendChild(cert.GetXml(d));
            var policyId = SignaturePolicyIdentifier.SignaturePolicyId;
            var sp = e.AppendChild(Xades.Element(d, "SignaturePolicyIdentifier")).AppendChild(Xades.Element(d, "SignaturePolicyId"));
            sp.AppendChild(Xades.Element(d, "SigPolicyId")).AppendChild(Xades.Element(d, "Identifier", policyId.SigPolicyId.Identifier.IdentifierUri));
            sp.AppendChild(policyId.SigPolicyHash.GetXml(d, "SigPolicyHash"));
            return e;
        }
    }

    public class SigningCertificate
    {
        public CertCollection CertCollection { get; } = new CertCollection();
    }

    public class CertCollection : List<Cert> { }

    public class Cert
    {
        public IssuerSerial IssuerSerial { get; } = new IssuerSerial();
        public DigestAlgAndValueType CertDigest { get; } = new DigestAlgAndValueType();

        public Cert() { }

        /// <summary>The flag of the library's constructor (initialise the members); they always are here.</summary>
        public Cert(bool initializeMembers) { }

        internal XmlElement GetXml(XmlDocument d)
        {
            var e = Xades.Element(d, "Cert");
            e.AppendChild(CertDigest.GetXml(d, "CertDigest"));
            var s = e.AppendChild(Xades.Element(d, "IssuerSerial"));
            s.AppendChild(Xades.Dsig(d, "X509IssuerName", IssuerSerial.X509IssuerName));
            s.AppendChild(Xades.Dsig(d, "X509SerialNumber", IssuerSerial.X509SerialNumber));
            return e;
        }
    }

    public class IssuerSerial
    {
        public string X509IssuerName { get; set; }
        public string X509SerialNumber { get; set; }
    }

    public class DigestAlgAndValueType
    {
        public DigestMethod DigestMethod { get; } = new DigestMethod();
        public byte[] DigestValue { get; set; }

        internal XmlElement GetXml(XmlDocument d, string name)
        {
            var e = Xades.Element(d, name);
            var m = Xades.Dsig(d, "DigestMethod", null);
            m.SetAttribute("Algorithm", DigestMethod.Algorithm);
            e.AppendChild(m);
            e.AppendChild(Xades.Dsig(d, "DigestValue", DigestValue != null ? Convert.ToBase64String(DigestValue) : ""));
            return e;
        }
    }

    public class DigestMethod
    {
        public string Algorithm { get; set; }
    }

    public class SignaturePolicyIdentifier
    {
        public SignaturePolicyId SignaturePolicyId { get; } = new SignaturePolicyId();
    }

    public class SignaturePolicyId
    {
        public SigPolicyId SigPolicyId { get; } = new SigPolicyId();
        public DigestAlgAndValueType SigPolicyHash { get; } = new DigestAlgAndValueType();
    }

    public class SigPolicyId
    {
        public Identifier Identifier { get; } = new Identifier();
    }

    public class Identifier
    {
        public string IdentifierUri { get; set; }
    }

    /// <summary>Data-object properties; XadesHelper adds none, so nothing is written.</summary>
    public class SignedDataObjectProperties { }

    public class UnsignedProperties
    {
        public UnsignedSignatureProperties UnsignedSignatureProperties { get; set; } = new UnsignedSignatureProperties();
    }

    /// <summary>Unsigned properties (timestamps etc.); XadesHelper adds none, so nothing is written.</summary>
    public class UnsignedSignatureProperties { }

    static class Xades
    {
        internal static XmlElement Element(XmlDocument d, string name, string text = null)
        {
            var e = d.CreateElement("xades", name, XadesSignedXml.XadesNamespaceUri);
            if (text != null) e.InnerText = text;
            return e;
        }

        internal static XmlElement Dsig(XmlDocument d, string name, string text)
        {
            var e = d.CreateElement(name, SignedXml.XmlDsigNamespaceUrl);
            if (text != null) e.InnerText = text;
            return e;
        }
    }
}
