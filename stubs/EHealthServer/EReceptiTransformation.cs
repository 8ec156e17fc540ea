// Stand-in for the stylesheet service of the national e-prescription system: the visualisation
// stylesheet of a document type (TransformationUrl?tip=..&version=..) and its current version
// (TransformationVersionUrl?tip=..), under the e-prescription base as trans and transversion. The
// stylesheet is a plain XSLT that renders the HL7 CDA of a prescription package, dispensation, cancellation or refusal as HTML.
using System.Collections.Generic;

namespace EHealthServer
{
    public class EReceptiTransformation : Service
    {
        const string Version = "1.0";

        public override IEnumerable<string> Paths => new[] { "/ePrescription-ws/trans" };

        public override void Handle(Exchange x)
        {
            var tip = x.Context.Request.QueryString["tip"] ?? "";
            if (x.Path.TrimEnd('/').EndsWith("/transversion")) { x.Reply(200, "text/plain", Version); return; }
            var version = x.Context.Request.QueryString["version"];
            if (version != null && version != Version) { x.Reply(404, "text/plain", "no stylesheet " + tip + " " + version); return; }
            x.Reply(200, "text/xml", Stylesheet.Replace("@tip", System.Security.SecurityElement.Escape(tip)));
        }

        const string Stylesheet = @"<?xml version=""1.0"" encoding=""utf-8""?>
<xsl:stylesheet version=""1.0"" xmlns:xsl=""http://www.w3.org/1999/XSL/Transform"" xmlns:hl7=""urn:hl7-org:v3"">
  <xsl:output method=""html"" encoding=""utf-8"" indent=""yes""/>
  <xsl:template match=""/"">
    <html>
      <head><title>e-Recept (@tip)</title></head>
      <body>
        <xsl:apply-templates select=""hl7:ClinicalDocument""/>
      </body>
    </html>
  </xsl:template>
  <xsl:template match=""hl7:ClinicalDocument"">
    <h1><xsl:value-of select=""hl7:code/@displayName""/></h1>
    <p>Dokument: <xsl:for-each select=""hl7:id""><xsl:value-of select=""@extension""/><xsl:text> </xsl:text></xsl:for-each>
      Datum: <xsl:value-of select=""hl7:effectiveTime/@value""/></p>
    <xsl:for-each select=""hl7:recordTarget/hl7:patientRole"">
      <p>Pacient: <xsl:value-of select=""hl7:patient/hl7:name/hl7:given""/><xsl:text> </xsl:text><xsl:value-of select=""hl7:patient/hl7:name/hl7:family""/>
        (<xsl:for-each select=""hl7:id""><xsl:value-of select=""@extension""/><xsl:text> </xsl:text></xsl:for-each>)</p>
    </xsl:for-each>
    <xsl:for-each select=""hl7:author/hl7:assignedAuthor"">
      <p>Avtor: <xsl:value-of select=""hl7:assignedPerson/hl7:name/hl7:given""/><xsl:text> </xsl:text><xsl:value-of select=""hl7:assignedPerson/hl7:name/hl7:family""/>
        (<xsl:value-of select=""hl7:id/@extension""/>), <xsl:value-of select=""hl7:representedOrganization/hl7:name""/></p>
    </xsl:for-each>
    <xsl:for-each select=""//hl7:section/hl7:text""><p>Razlog: <xsl:value-of select="".""/></p></xsl:for-each>
    <table border=""1"">
      <tr><th>Id</th><th>Zdravilo</th><th>Šifra</th><th>Količina</th><th>Navodilo</th></tr>
      <xsl:for-each select=""//hl7:entry/hl7:substanceAdministration | //hl7:entry/hl7:supply"">
        <tr>
          <td><xsl:for-each select=""hl7:id""><xsl:value-of select=""@extension""/><xsl:text> </xsl:text></xsl:for-each></td>
          <td><xsl:value-of select="".//hl7:manufacturedLabeledDrug/hl7:name | .//hl7:manufacturedMaterial/hl7:name""/></td>
          <td><xsl:value-of select="".//hl7:manufacturedLabeledDrug/hl7:code/@code | .//hl7:manufacturedMaterial/hl7:code/@code""/></td>
          <td><xsl:value-of select="".//hl7:quantity/@value""/><xsl:text> </xsl:text><xsl:value-of select="".//hl7:quantity/@unit""/></td>
          <td><xsl:value-of select="".//hl7:text""/></td>
        </tr>
      </xsl:for-each>
    </table>
  </xsl:template>
</xsl:stylesheet>";
    }
}
