/*
 * Two enums describe a drug's use during breastfeeding. The first is a safety category whose
 * members carry a short bilingual Description and a long English ExtendedDescription. The second
 * records whether the drug passes into breast milk. Neither enum carries XML code attributes, so a
 * member is identified only by its name, integer or description.
 */
using System.ComponentModel;
using System.Linq;
using TALRITIX.eHealth.IK.Model.Attributes;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
    /// <summary>
    /// NiPodatka is 0 and the rest count up implicitly, so Najvarnejse is 1, ZmernoVarno 3,
    /// MoznoTveganje 4 and Kontraindicirano 5, matching the L number in their descriptions; a
    /// higher value means a less safe category.
    /// </summary>
    public enum Kontraindikacije2024DojenjeKategorija
    {
        [Description("Unknown: No sufficient information - ni dovolj podatkov")]
        [ExtendedDescription("Unknown: No sufficient information about safety in breastfeeding.")]
        NiPodatka = 0,

        /// <summary>
        /// Each extended description ends with a Reference line after a \n break, so the text spans
        /// lines when shown.
        /// </summary>
        [Description("L1: Safest - najvarnejše")]
        [ExtendedDescription("A drug that has been taken by a large number of breastfeeding mothers without any observed increase in adverse effects in the infant. Controlled studies in breastfeeding women fail to demonstrate a risk to the infant and the possibility of harm to the breastfeeding infant is remote, or the product is not orally bioavailable in an infant.\nReference: Dr. Hale classification, Medications and Mothers' Milk: A Manual of Lactational Pharmacology.")]
        Najvarnejse,

        [Description("")]
        [ExtendedDescription("A drug that has been studied in a limited number of breastfeeding women without an increase in adverse effects in the infant; and/or, the evidence of a demonstrated risk that is likely to follow the use of this medication in a breastfeeding woman is remote.\nReference: Dr. Hale classification, Medications and Mothers' Milk: A Manual of Lactational Pharmacology.")]
        Varnejse,

        [Description("L3: Moderately Safe - zmerno varno")]
        [ExtendedDescription("There are no controlled studies in breastfeeding women, however, the risk of untoward effects to a breastfed infant is possible; or, controlled studies show only minimal non-threatening adverse effects. Drugs should be given only if the potential benefit justifies the potential risk to the infant.\nReference: Dr. Hale classification, Medications and Mothers' Milk: A Manual of Lactational Pharmacology.")]
        ZmernoVarno,

        [Description("L4: Possibly Hazardous - možno tveganje")]
        [ExtendedDescription("There is positive evidence of risk to a breastfed infant or breastmilk production, but the benefits of use in breastfeeding mothers may be acceptable despite the risk to the infant (e.g. if the drug is needed in a life-threatening situation or for a serious disease for which safer drugs cannot be used or are ineffective).\nReference: Dr. Hale classification, Medications and Mothers' Milk: A Manual of Lactational Pharmacology.")]
        MoznoTveganje,

        [Description("L5: Contraindicated - kontraindicirano")]
        [ExtendedDescription("Studies in breastfeeding mothers have demonstrated that there is a significant and documented risk to the infant based on human experience, or it is a medication that has a high risk of causing significant damage to an infant. The risk of using the drug in breastfeeding women outweighs any possible benefit from breastfeeding. The drug is contraindicated in women who are breastfeeding an infant.\nReference: Dr. Hale classification, Medications and Mothers' Milk: A Manual of Lactational Pharmacology.")]
        Kontraindicirano
    }

    /// <summary>
    /// Values are explicit, 0 to 3, but they form no scale: Morda (maybe) is 3, after Ne (no) at 2,
    /// so compare by member, never by size.
    /// </summary>
    public enum Kontraindikacije2024DojenjeIzlocanjeVMleko
    {
        /// <summary>
        /// Zero is the default, so an unset field reads as no information available rather than as
        /// a yes or no answer.
        /// </summary>
        [Description("No Information Available - ni podatkov")]
        NiPodatka = 0,

        [Description("Yes - izloča se v mleko")]
        Da = 1,

        [Description("No - ne izloča se v mleko")]
        Ne = 2,

        [Description("Maybe - morda se izloča")]
        Morda = 3
    }
}
