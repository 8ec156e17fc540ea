namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    /// <summary>
    /// Predstavlja vmesnik za seznam povezanih terminov.
    /// </summary>
    public interface IAvtomatskiZakljucekPovezanTermin
    {
        /// <summary>
        /// Id termina
        /// </summary>
        string TerminId { get; set; }
    }
}
