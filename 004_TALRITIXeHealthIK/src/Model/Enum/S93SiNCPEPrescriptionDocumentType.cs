/*
 * Two document levels whose numbers match their names, 1 and 3, leaving 0 and 2 unnamed; XmlValue
 * gives PDF or XML.
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S93SiNCPEPrescriptionDocumentType
    {
        [Description("Level 1")]
        [XmlValue(Value = "PDF")]
        L1 = 1,

        [Description("Level 3")]
        [XmlValue(Value = "XML")]
        L3 = 3
    }
}
