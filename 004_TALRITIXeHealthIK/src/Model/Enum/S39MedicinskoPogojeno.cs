/*
 * Medical grounds attached to an appointment, coded 1 to 4, each with a Slovene Description and an
 * XmlValue string equal to its numeric value.
 */
namespace TALRITIX.eHealth.IK.Model.Enum
{
    using TALRITIX.eHealth.IK.Model.Attributes;
    using System;
    using System.ComponentModel;

    public enum S39MedicinskoPogojeno
    {
        /// <summary>
        /// Zero is the enum default and carries no XmlValue, so an unset field reads as NiDoloceno
        /// rather than as one of the coded reasons.
        /// </summary>
        [Description("Ni določeno")]
        NiDoloceno = 0,
        [XmlValue(Value = "1")]
        [Description("Medicinska indikacija za preiskavo ob točno določenem času (pregled/preiskava vezana na določeno obdobje)")]
        TocnoDoloceno = 1,
        [XmlValue(Value = "2")]
        [Description("Medicinska indikacija za izvedbo pred drugo zdravstveno storitvijo (operacijo ali kontrolnim pregledom)")]
        PredDrugoStoritvijo = 2,
        [XmlValue(Value = "3")]
        [Description("Vezano na potrebne predhodne preiskave")]
        PotrebePredhodnePreiskave = 3,
        [XmlValue(Value = "4")]
        [Description("Uvrstitev na podlagi internih triažnih kriterijev oz. pridruženega stanja pacienta v okviru stopnje nujnosti")]
        InterniTriazniKriteriji = 4,
    }
}
