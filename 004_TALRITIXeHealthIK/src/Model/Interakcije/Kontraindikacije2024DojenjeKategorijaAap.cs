/*
 * Lists the breastfeeding categories A to D plus two no-information values, each labelled through
 * Description and ExtendedDescription with the same English and Slovenian text. The numbers are
 * codes and not a severity scale: C (contraindicated) is 3, while D (effects unknown) is 4.
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
    public enum Kontraindikacije2024DojenjeKategorijaAap
    {
        [Description("A: Compatible - združljivo z dojenjem")]
        [ExtendedDescription("A: Compatible - združljivo z dojenjem")]
        Zdruzljivo = 1,
        [Description("B: Judicious Use - previdna uporaba")]
        [ExtendedDescription("B: Judicious Use - previdna uporaba")]
        Previdno = 2,
        [Description("C: Contraindicated - kontraindicirano")]
        [ExtendedDescription("C: Contraindicated - kontraindicirano")]
        Kontraindicirano = 3,
        [Description("D: Effects unknown in infants - učinki neznani, potrebna previdnost")]
        [ExtendedDescription("D: Effects unknown in infants - učinki neznani, potrebna previdnost")]
        UcinkiNeznani = 4,
        /// <summary>
        /// -1 keeps the case where the AAP source has no entry separate from plain 0. The value 0
        /// is also what default(...) and an unset field give.
        /// </summary>
        [Description("No Information Available in AAP - ni podatkov (AAP)")]
        [ExtendedDescription("No Information Available in AAP - ni podatkov (AAP)")]
        NiPodatkaAap = -1,
        [Description("No Information Available - ni podatkov")]
        [ExtendedDescription("No Information Available - ni podatkov")]
        NiPodatka = 0,
    }
}
