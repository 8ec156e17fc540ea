/*
 * Same slot shape as IProstiTermin, with these differences: the block date is a NullableDateTime
 * instead of a DateTime-plus-bool pair, the slot date has no flag, region is the S34Regija enum,
 * and a block-size string is added.
 */
using System;

using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    public interface IProstiTerminV3
    {
        Institucija Institucija { get; set; }
        Pisarna Pisarna { get; set; }
        string SifraStoritve { get; set; }
        string NazivStoritve { get; set; }
        S22StopnjaNujnosti Nujnost { get; set; }
        DateTime Datum { get; set; }
        NullableDateTime DatumBlokTermina { get; set; }
        string VelikostBloka { get; set; }
        S34Regija Regija { get; set; }
        string Opombe { get; set; }
        /// <summary>
        /// Spelled HosId here but HOSId in IProstiTermin, and C# is case-sensitive, so one class
        /// implementing both needs two properties.
        /// </summary>
        string HosId { get; set; }
        string Opis { get; set; }
        S23StatusTermina Status { get; set; }
    }
}
