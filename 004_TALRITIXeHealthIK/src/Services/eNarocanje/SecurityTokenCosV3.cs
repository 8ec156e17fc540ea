/*
 * Declares two SOAP security headers that add nothing to SecurityTokenBase but an XML identity,
 * fixing the root element and namespace under which the inherited token fields serialize.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace TALRITIX.eHealth.IK.Services.eNarocanje
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://IN2.Ordering.org/")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "SecurityToken", Namespace = "http://IN2.Ordering.org/", IsNullable = false)]
    public class SecurityTokenCosV3 : SecurityTokenBase
    {
    }

    /// <summary>
    /// With no ElementName given, XmlSerializer names the root after the class, SecurityToken, in
    /// this namespace.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://IN2.MedicalOrdering.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://IN2.MedicalOrdering.org/", IsNullable = false)]
    public class SecurityToken : SecurityTokenBase
    {
    }
}
