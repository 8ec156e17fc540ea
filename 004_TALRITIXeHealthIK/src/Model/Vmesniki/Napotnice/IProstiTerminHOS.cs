using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    /// <summary>
    /// Vmesnik za proste termine po enotah HOS. 
    /// </summary>
    public interface IProstiTerminHOS
    {
        /// <summary>
        /// Prosti termini HOS
        /// </summary>
        ProstiTerminV3[] ProstiTerminiHOS
        { get; set; }

        /// <summary>
        /// Prosti termini za enote HOS
        /// </summary>
        ProstiTerminHOSEnota[] ProstiTerminiHOSEnote
        { get; set; }
    }
}
