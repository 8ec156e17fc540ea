/*
 * Names the operation recorded in a prescription audit trail: prescribing, cancelling or rejecting
 * a prescription, dispensing, cancelling a dispense, and querying.
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S50ReceptiRevizijskaSledOperacija
    {
        [Description("Neznano"), XmlValue(Value = "")]
        NEZNANO = 0,

        /// <summary>
        /// Here the XmlValue is the member name itself rather than a number, so renaming a member
        /// without also changing its attribute would make the two differ.
        /// </summary>
        [Description("Predpis"), XmlValue(Value = "PRESCRIBE")]
        PRESCRIBE = 1,

        [Description("Preklic predpisa"), XmlValue(Value = "PRESCRIBE_CANCEL")]
        PRESCRIBE_CANCEL = 2,
        
        [Description("Zavrnitev predpisa"), XmlValue(Value = "PRESCRIBE_REJECT")]
        PRESCRIBE_REJECT = 3,

        [Description("Izdaja"), XmlValue(Value = "DISPENSE")]
        DISPENSE = 4,

        [Description("Preklic izdaje"), XmlValue(Value = "DISPENSE_CANCEL")]
        DISPENSE_CANCEL = 5,

        [Description("Iskanje"), XmlValue(Value = "QUERY")]
        QUERY = 6
    }
}
