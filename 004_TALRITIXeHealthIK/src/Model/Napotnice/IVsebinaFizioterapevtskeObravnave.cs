namespace TALRITIX.eHealth.IK.Model.Napotnice
{
    /// <summary>
    /// Represents the content of a physiotherapy treatment
    /// </summary>
    public interface IVsebinaFizioterapevtskeObravnave
    {
        /// <summary>
        /// Gets or sets the list of physiotherapy procedures (FizioterapevtskiPostopki)
        /// </summary>
        EHealthCatalogValue[] FizioterapevtskiPostopki { get; set; }
    }
}
