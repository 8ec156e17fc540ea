/*
 * One message on a task: the sender's Bpi identifier, its text and its timestamp.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    public interface IOpraviloSporocilo
    {
        string PosiljateljBpi { get; set; }
        string Sporocilo { get; set; }
        DateTime Datum { get; set; }
    }
}
