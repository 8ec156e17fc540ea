/*
 * Shape of a free appointment slot: institution and office, service code and name, urgency,
 * region, notes, status, and a slot date plus a block date.
 */
using System;

using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    public interface IProstiTermin
    {
        Institucija Institucija { get; set; }
        Pisarna Pisarna { get; set; }
        string SifraStoritve { get; set; }
        string NazivStoritve { get; set; }
        S22StopnjaNujnosti Nujnost { get; set; }
        DateTime Datum { get; set; }
        /// <summary>
        /// Datum is a non-nullable DateTime that defaults to DateTime.MinValue, so this bool is the
        /// only place here that can record a "no date" state.
        /// </summary>
        bool DatumDolocen { get; set; }
        DateTime DatumBlokTermina { get; set; }
        /// <summary>
        /// Pairs with DatumBlokTermina in the same way that DatumDolocen pairs with Datum.
        /// </summary>
        bool DatumBlokTerminaDolocen { get; set; }
        string Regija { get; set; }
        string Opombe { get; set; }
        string HOSId { get; set; }
        string Opis { get; set; }
        S23StatusTermina Status { get; set; }
    }
}
