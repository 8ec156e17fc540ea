/*
 * Shape of a task record, linked to a referral and a patient only by string ids, with type and
 * status codes and its attached messages.
 */
using System;

using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    public interface IOpravilo
    {
        string Id { get; set; }
        DateTime Datum { get; set; }
        S42TipOpravila Tip { get; set; }
        S44StatusOpravila Status { get; set; }
        string NapotnicaId { get; set; }
        string PacientZzzsId { get; set; }
        /// <summary>
        /// A plain array, so adding a message means assigning a new, longer array.
        /// </summary>
        OpraviloSporocilo[] Sporocila { get; set; }
    }
}
