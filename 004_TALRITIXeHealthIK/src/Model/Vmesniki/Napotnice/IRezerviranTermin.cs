using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using System;
namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    /// <summary>
    /// Reserved slot in the older form, built on IProstiTermin. Datum is a plain DateTime, so it
    /// always holds some value. DatumDolocen says whether that value is a real slot date, so check
    /// it first. Member names differ from IRezerviranTerminV3: HOSId, IdTermina and napotnicaId
    /// here against HosId, TerminId and NapotnicaId there. Neither interface inherits the other, so
    /// code that serves both maps each field by hand.
    /// </summary>
    public interface IRezerviranTermin : IProstiTermin
    {
        /// <summary>
        /// Identifikacijska oznaka in Naziv institucije izvajanja termina
        /// </summary>
        Institucija Institucija
        { get; set; }

        /// <summary>
        /// Identifikacijska oznaka in Naziv pisarne izvajanja termina
        /// </summary>
        Model.Napotnice.Pisarna Pisarna
        { get; set; }

        /// <summary>
        /// Šifra storitve, ki se bo izvajala na določenem terminu
        /// </summary>
        string SifraStoritve
        { get; set; }

        /// <summary>
        /// Naziv storitve, ki se bo izvajala na določenem terminu
        /// </summary>
        string NazivStoritve
        { get; set; }

        /// <summary>
        /// Stopnja nujnosti napotnice. 
        /// </summary>
        S22StopnjaNujnosti Nujnost
        { get; set; }

        /// <summary>
        /// Datum termina, ki ga je določil HOS ali bolnišnica
        /// </summary>
        DateTime Datum
        { get; set; }

        /// <summary>
        /// Ali je datum termina določen
        /// </summary>
        bool DatumDolocen
        { get; set; }

        /// <summary>
        /// Pregled se lahko Preklice ali prestavi zaradi
        /// </summary>
        string Opombe
        { get; set; }

        /// <summary>
        /// Identifikacijska oznaka v HOS
        /// </summary>
        string HOSId
        { get; set; }

        /// <summary>
        /// Opis pregleda 
        /// </summary>
        string Opis
        { get; set; }

        /// <summary>
        /// Šifra - Status termina
        /// </summary>
        S23StatusTermina Status
        { get; set; }

        /// <summary>
        /// Identifikacijska oznaka termina
        /// </summary>
        string IdTermina
        { get; set; }

        /// <summary>
        /// Pacient
        /// </summary>
        Pacient Pacient
        { get; set; }

        /// <summary>
        /// Identifikacijska oznaka napotnice
        /// </summary>
        string napotnicaId
        { get; set; }

        /// <summary>
        /// Zdravstvene dejavnosti terminov
        /// </summary>
        ZdravstvenaDejavnost[] ZdravstveneDejavnosti
        { get; set; }
    }
}
