/*
 * Supplies template strings for a medical order document. The root comes from the eDNV1Template
 * resource, and the common templates are inline XML fragments with placeholders to be substituted.
 * Most placeholders are written as %NAME%, but GeneralNullFlavorNode uses #NAME#, so code that
 * substitutes must use the delimiters of the template in hand. %TAG% appears in both the opening
 * and closing element, so one replace-all must cover both.
 */
using TALRITIX.eHealth.IK.Properties;

namespace TALRITIX.eHealth.IK.Documents.eNarocanje
{

    internal class DocumentTemplatesDelovniNalog : IDocumentTemplatesDelovniNalog
    {

        private readonly IDocumentLookupDelovniNalog lookup;
        private int version;

        public DocumentTemplatesDelovniNalog(IDocumentLookupDelovniNalog lookup, int version)
        {
            this.lookup = lookup;
            this.version = version;
        }

        /// <summary>
        /// The same resource is returned for any version passed to the constructor.
        /// </summary>
        public string MedicalOrderRoot => Resources.eDNV1Template;

        #region Common templates

        /// <summary>
        /// Self-closing element: replacing #TAG# with code and #NULL_FLAVOR_ATTR# with ASKU gives
        /// &lt;code nullFlavor="ASKU" /&gt;.
        /// </summary>
        public string GeneralNullFlavorNode
        {
            get
            {
                return "<#TAG# nullFlavor=\"#NULL_FLAVOR_ATTR#\" />";
            }
        }

        /// <summary>
        /// An attribute fragment with no element around it; it can fill an attribute slot such as
        /// %TAG_ATTRS% in ExternalRefNameTemplate.
        /// </summary>
        public string GenericAtrributeNode
        {
            get
            {
                return "%ATTR_NAME%=\"%ATTR_VALUE%\"";
            }
        }

        /// <summary>
        /// name and value are unprefixed while the leaf is oe:value, so the oe prefix must already
        /// be declared where the fragment is inserted, or the XML will not parse.
        /// </summary>
        public string NameValueValueTemplate
        {
            get
            {
                return
@"<%TAG%>
  <name>
    <value>%NAME_VALUE%</value>
  </name>
  <value>
    <oe:value>%VALUE_VALUE%</oe:value>
  </value>
</%TAG%>";
            }
        }

        public string NameValueNullFlavorTemplate
        {
            get
            {
                // Replaces the value block with null_flavour, which carries both a text value and
                // a coded terminology id and code string.
                return
@"<%TAG%>
  <name>
    <value>%NAME_VALUE%</value>
  </name>
  <null_flavour>
    <oe:value>%NULL_FLAVOR_VALUE%</oe:value>
    <oe:defining_code>
      <oe:terminology_id>
        <oe:value>%NULL_FLAVOR_DEFINING_CODE_TERMINOLOGY_ID_VALUE%</oe:value>
      </oe:terminology_id>
      <oe:code_string>%NULL_FLAVOR_DEFINING_CODE_CODE_STRING%</oe:code_string>
    </oe:defining_code>
  </null_flavour>
</%TAG%>";
            }
        }

        public string NameValueDefiningCodeTemplate
        {
            get
            {
                // The value holds both display text and a defining code, all unprefixed.
                return
@"<%TAG%>
  <name>
    <value>%NAME_VALUE%</value>
  </name>
  <value>
    <value>%VALUE_VALUE%</value>
    <defining_code>
      <terminology_id>
        <value>%VALUE_DEFINING_CODE_TERMINOLOGY_ID%</value>
      </terminology_id>
      <code_string>%VALUE_DEFINING_CODE_CODE_STRING%</code_string>
    </defining_code>
  </value>
</%TAG%>";
            }
        }

        public string NameDefiningCodeTemplate
        {
            get
            {
                // Same as NameValueDefiningCodeTemplate but without the text value, so only the
                // code is written.
                return
@"<%TAG%>
  <name>
    <value>%NAME_VALUE%</value>
  </name>
  <value>
    <defining_code>
      <terminology_id>
        <value>%VALUE_DEFINING_CODE_TERMINOLOGY_ID%</value>
      </terminology_id>
      <code_string>%VALUE_DEFINING_CODE_CODE_STRING%</code_string>
    </defining_code>
  </value>
</%TAG%>";
            }
        }

        public string NameValueCodedTextTemplate
        {
            get
            {
                // Marks the element with valueType DV_CODED_TEXT and puts the coded value in
                // coded_text_value rather than value.
                return
@"<%TAG% valueType=""DV_CODED_TEXT"">
  <name>
    <value>%NAME_VALUE%</value>
  </name>
  <coded_text_value>
    <value>%VALUE_VALUE%</value>
    <defining_code>
      <terminology_id>
        <value>%VALUE_DEFINING_CODE_TERMINOLOGY_ID%</value>
      </terminology_id>
      <code_string>%VALUE_DEFINING_CODE_CODE_STRING%</code_string>
    </defining_code>
  </coded_text_value>
</%TAG%>";
            }
        }

        public string ValueDefiningCodeOeTemplate
        {
            get
            {
                // Has no name block and every child is oe-prefixed, so it fits inside an element
                // that already carries a name.
                return
@"<%TAG%>
  <oe:value>%VALUE_VALUE%</oe:value>
  <oe:defining_code>
    <oe:terminology_id>
      <oe:value>%VALUE_DEFINING_CODE_TERMINOLOGY_ID%</oe:value>
    </oe:terminology_id>
    <oe:code_string>%VALUE_DEFINING_CODE_CODE_STRING%</oe:code_string>
  </oe:defining_code>
</%TAG%>";
            }
        }

        public string NameIdentifierDvTemplate
        {
            get
            {
                // Marked DV_IDENTIFIER and wrapped in identifier_value; the sibling template below
                // uses a plain value wrapper and VALUE_ placeholder names instead of
                // IDENTIFIER_VALUE_ ones.
                return
@"<%TAG% valueType=""DV_IDENTIFIER"">
  <name>
    <value>%NAME_VALUE%</value>
  </name>
  <identifier_value>
    <oe:issuer>%IDENTIFIER_VALUE_ISSUER%</oe:issuer>
    <oe:assigner>%IDENTIFIER_VALUE_ASSIGNER%</oe:assigner>
    <oe:id>%IDENTIFIER_VALUE_ID%</oe:id>
    <oe:type>%IDENTIFIER_VALUE_TYPE%</oe:type>
  </identifier_value>
</%TAG%>";
            }
        }

        public string NameValueIdentifierDvTemplate
        {
            get
            {
                return
@"<%TAG%>
  <name>
    <value>%NAME_VALUE%</value>
  </name>
  <value>
    <oe:issuer>%VALUE_ISSUER%</oe:issuer>
    <oe:assigner>%VALUE_ASSIGNER%</oe:assigner>
    <oe:id>%VALUE_ID%</oe:id>
    <oe:type>%VALUE_TYPE%</oe:type>
  </value>
</%TAG%>";
            }
        }

        public string ExternalRefNameTemplate
        {
            get
            {
                // Uses xsi:type, so the xsi prefix must be in scope along with oe. %TAG_ATTRS% and
                // %EXTERNAL_REF_ATTRS% take whole attribute fragments, not single values.
                return
@"<%TAG% %TAG_ATTRS%>
  <oe:external_ref %EXTERNAL_REF_ATTRS%> <!-- EXTERNAL_REF_ATTR_TYPE -->
    <oe:id xsi:type=""%EXTERNAL_REF_ID_ATTR_TYPE%"">
      <oe:value>%EXTERNAL_REF_ID_VALUE%</oe:value>
      <oe:scheme>%EXTERNAL_REF_ID_SCHEME%</oe:scheme>
    </oe:id>
    <oe:namespace>%EXTERNAL_REF_NAMESPACE%</oe:namespace>
    <oe:type>%EXTERNAL_REF_TYPE%</oe:type>
  </oe:external_ref>
  <oe:name>%NAME%</oe:name>
</%TAG%>";
            }
        }

        #endregion Common templates

    }

}
