namespace TALRITIX.eHealth.IK.Documents.eNarocanje
{
    /// <summary>
    /// Vsebuje lokalizacije predlog v kodi, da se vidi kateri tip tags se pričakuje v samem XML in atributi, ki so bindani
    /// v samem XSLT.
    /// Vsak dokument ima en način zapisa XML. Definiran je v sheme dokumenta. 
    /// Obstaja tudi vrsta XML dokumenta. Npr. eNaročilo, Delovni nalog, itd. 
    /// XML path, ki so navedeni v tej kodi se delijo na vrsto dokumenta in verzijo seme po kateri je XML napisan.
    /// </summary>
    internal interface IDocumentTemplatesDelovniNalog
    {
        //Root in HealthRecord
        string MedicalOrderRoot { get; }

        //templates
        string GeneralNullFlavorNode { get; }
        /// <summary>
        /// The members from here on are templates rather than document locations.
        /// GenericAtrributeNode keeps its spelling because callers bind to that exact name.
        /// </summary>
        string GenericAtrributeNode { get; }
        string NameValueValueTemplate { get; }
        string NameValueNullFlavorTemplate { get; }
        string NameValueDefiningCodeTemplate { get; }
        string NameDefiningCodeTemplate { get; }
        string NameValueCodedTextTemplate { get;}
        string ValueDefiningCodeOeTemplate { get; }
        string NameIdentifierDvTemplate { get; }
        string NameValueIdentifierDvTemplate { get; }
        string ExternalRefNameTemplate { get; }

    }

}
