/*
 * Lists two values whose XmlValueNumeric code is one more than the integer value:
 * ElektronskaNapotnica is 0 but "1", PapirnaInElektronskaNapotnica is 1 but "2".
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S27Medij
    {
        [Description("Izdana elektronska napotnica")]
        [XmlValue(Value = "at0029")]
        [XmlValueNumeric(Value = "1")]
        ElektronskaNapotnica = 0,
        [Description("Papirna in elektronska napotnica")]
        [XmlValue(Value = "at0030")]
        [XmlValueNumeric(Value = "2")]
        PapirnaInElektronskaNapotnica = 1
    }
}
