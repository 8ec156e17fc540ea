using System.Xml.Serialization;

namespace TALRITIX.eHealth.IK.Model.Napotnice
{
    /// <summary>
    /// Interface for catalog values in EHealth schemas
    /// </summary>
    public interface IEHealthCatalogValue
    {
        /// <summary>
        /// Gets or sets the code value (Sifra)
        /// </summary>
        string Sifra { get; set; }

        /// <summary>
        /// Gets or sets the description (Opis)
        /// </summary>
        string Opis { get; set; }

        /// <summary>
        /// Gets or sets the additional description (DodatniOpis)
        /// </summary>
        string DodatniOpis { get; set; }
    }
}
