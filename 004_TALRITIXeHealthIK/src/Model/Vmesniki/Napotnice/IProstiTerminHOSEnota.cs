using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.EHealthBase;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    /// <summary>
    /// Earliest free slot of one hospital office for each urgency level: regular, fast and very
    /// fast. Each level has its own status and date pair. The dates use NullableDateTime while the
    /// statuses are plain S23 codes, so read each date only with the status of the same level.
    /// </summary>
    public interface IProstiTerminHOSEnota
    {
        /// <summary>
        /// Naziv Pisarne
        /// </summary>
        string Naziv
        { get; set; }

        /// <summary>
        /// Status najbližjega proste termina za redne primere
        /// </summary>
        S23StatusTermina StatusTerminaRedno
        { get; set; }

        /// <summary>
        /// Status najbližjega proste termina za hitre primere
        /// </summary>
        S23StatusTermina StatusTerminaHitro
        { get; set; }

        /// <summary>
        /// Status najbližjega proste termina za ZHIHE primere
        /// </summary>
        S23StatusTermina StatusTerminaZeloHitro
        { get; set; }

        /// <summary>
        /// Datum najbližjega redni termin po HOS enotah
        /// </summary>
        NullableDateTime DatumTerminaRedno
        { get; set; }

        /// <summary>
        /// Datum najbljžega hitri termin po HOS enotah
        /// </summary>
        NullableDateTime DatumTerminaHitro
        { get; set; }

        /// <summary>
        /// Datum najbližjega ZHIHE termina po HOS enotah
        /// </summary>
        NullableDateTime DatumTerminaZeloHitro
        { get; set; }

        /// <summary>
        /// Opombe na termin po posamezni pisarni bolnišnice
        /// </summary>
        string Opombe
        { get; set; }
    }
}
