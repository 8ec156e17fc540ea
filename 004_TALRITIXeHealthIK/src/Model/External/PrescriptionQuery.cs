namespace TALRITIX.eHealth.IK.Model.External
{
  using System.Xml.Serialization;

  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.mz.gov.si/eprescription")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.mz.gov.si/eprescription", IsNullable=false)]
  public partial class PrescriptionQuery
  {

    private object itemField;

    private string queryCodeField;

    [System.Xml.Serialization.XmlElementAttribute("PrescriptionQueryRequest", typeof(PrescriptionQueryRequestType))]
    [System.Xml.Serialization.XmlElementAttribute("PrescriptionQueryResponse", typeof(QueryResultType))]
    public object Item
    {
      get
      {
        return this.itemField;
      }
      set
      {
        this.itemField = value;
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string QueryCode
    {
      get
      {
        return this.queryCodeField;
      }
      set
      {
        this.queryCodeField = value;
      }
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mz.gov.si/eprescription")]
  public partial class PrescriptionQueryRequestType
  {

    private QueryParameterType[] queryParameterField;

    [System.Xml.Serialization.XmlElementAttribute("QueryParameter")]
    public QueryParameterType[] QueryParameter
    {
      get
      {
        return this.queryParameterField;
      }
      set
      {
        this.queryParameterField = value;
      }
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mz.gov.si/eprescription")]
  public partial class QueryParameterType
  {

    private string attributeNameField;

    private string attributeValueField;

    public string AttributeName
    {
      get
      {
        return this.attributeNameField;
      }
      set
      {
        this.attributeNameField = value;
      }
    }

    public string AttributeValue
    {
      get
      {
        return this.attributeValueField;
      }
      set
      {
        this.attributeValueField = value;
      }
    }
  }
}
