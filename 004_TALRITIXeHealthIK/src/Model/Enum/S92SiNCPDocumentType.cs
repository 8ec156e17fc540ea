/*
 * Document types with short XmlValue codes; numbering starts at 1, so the default value 0 is no
 * named member, while Dispensation is 2 and DispensationDiscard 3.
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S92SiNCPDocumentType
    {
        [Description("Prescription")]
        [XmlValue(Value = "eP")]
        Prescription = 1,

        [Description("Dispensation")]
        [XmlValue(Value = "eD")]
        Dispensation,

        [Description("Dispensation Discard")]
        [XmlValue(Value = "eDD")]
        DispensationDiscard
    }
}
