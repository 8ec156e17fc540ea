using System.Xml.Serialization;

namespace TALRITIX.eHealth.IK.Model.Napotnice
{
    /// <summary>
    /// Represents the referral reason (diagnoses and additional explanation)
    /// </summary>
    public interface IVzrokZaNapotitev
    {
        /// <summary>
        /// Gets or sets the list of diagnoses (Diagnoze)
        /// </summary>
        EHealthCatalogValue[] Diagnoze { get; set; }

        /// <summary>
        /// Gets or sets the additional comment/explanation (DodatnaPojasnila)
        /// </summary>
        string DodatnaPojasnila { get; set; }
    }
}
