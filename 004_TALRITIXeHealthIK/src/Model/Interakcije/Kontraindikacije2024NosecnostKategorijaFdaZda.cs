/*
 * Encodes the FDA pregnancy letter categories as the numbers 1 to 5 in letter order (A=1, B=2,
 * C=3, D=4, X=5), with 0 for a drug the FDA has not classified. Each member carries a short
 * bilingual label in Description and a longer English definition in ExtendedDescription. The long
 * texts also repeat a note that the letter scheme has been replaced by narrative pregnancy and
 * breastfeeding sections. Because the values rise with the letter, greater-than comparisons among
 * A to X follow risk order.
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
    public enum Kontraindikacije2024NosecnostKategorijaFdaZda
    {
        /// <summary>
        /// This is the lowest classified value. NiKlasificirano (0) is still smaller, so a check
        /// such as value &gt;= KategorijaA is what separates classified drugs from unclassified
        /// ones.
        /// </summary>
        [Description("Category A: No risk in controlled human studies - brez tveganja")]
        [ExtendedDescription(
            "Adequate and well-controlled human studies have failed to demonstrate "
            + "a risk to the fetus in the first trimester of pregnancy (and there is "
            + "no evidence of risk in later trimesters). These Categorize are used for "
            + "easy classification of Medication taken during pregnancy but FDA changed "
            + "pregnancy letter categories – A, B, C, D, and X. to \"Pregnancy and "
            + "Lactation Labeling Rule\" (PLLR or final rule) that can be found under "
            + "\"Pregnancy Considerations\" and \"Breastfeeding Considerations\" sections."
        )]
        KategorijaA = 1,
        /// <summary>
        /// B covers two cases. In the first, animal studies show no risk and there are no adequate
        /// human studies. In the second, adverse animal findings are contradicted by controlled
        /// studies in pregnant women.
        /// </summary>
        [Description("Category B: No risk in other studies - brez tveganja v drugih študijah")]
        [ExtendedDescription(
            "Animal reproduction studies have failed to demonstrate a risk to the fetus "
            + "and there are no adequate and well-controlled studies in pregnant women, "
            + "or animal studies have shown adverse effects, but adequate and "
            + "well-controlled studies in pregnant women have failed to demonstrate a "
            + "risk to the fetus in any trimester. These Categories are used for easy "
            + "classification of Medication taken during pregnancy but FDA changed "
            + "pregnancy letter categories – A, B, C, D, and X. to \"Pregnancy and "
            + "Lactation Labeling Rule\" (PLLR or final rule) that can be found under "
            + "\"Pregnancy Considerations\" and \"Breastfeeding Considerations\" sections."
        )]
        KategorijaB = 2,
        /// <summary>
        /// C and D both say that benefits may justify use despite risk. They differ in where the
        /// evidence comes from: animals for C and humans for D.
        /// </summary>
        [Description("Category C: Risk not ruled out - tveganje ni izključeno")]
        [ExtendedDescription(
            "Animal reproduction studies have shown an adverse effect on the fetus and "
            + "there are no adequate and well-controlled studies in humans, but "
            + "potential benefits may warrant the use of the drug in pregnant women "
            + "despite potential risks. These Categories are used for easy "
            + "classification of Medication taken during pregnancy but FDA changed "
            + "pregnancy letter categories – A, B, C, D, and X. to \"Pregnancy and "
            + "Lactation Labeling Rule\" (PLLR or final rule) that can be found under "
            + "\"Pregnancy Considerations\" and \"Breastfeeding Considerations\" sections."
        )]
        KategorijaC = 3,
        [Description("Category D: Positive evidence of risk - dokazano tveganje")]
        [ExtendedDescription(
            "There is positive evidence of human fetal risk based on adverse reaction "
            + "data from investigational or marketing experience or studies in "
            + "humans, but potential benefits may warrant the use of the drug in "
            + "pregnant women despite potential risks. These Categories are used "
            + "for easy classification of Medication taken during pregnancy but "
            + "FDA changed pregnancy letter categories – A, B, C, D, and X. to "
            + "\"Pregnancy and Lactation Labeling Rule\" (PLLR or final rule) that "
            + "can be found under \"Pregnancy Considerations\" and "
            + "\"Breastfeeding Considerations\" sections."
        )]
        KategorijaD = 4,
        /// <summary>
        /// X is the only category whose text says that risks clearly outweigh benefits, and at 5 it
        /// is the highest value.
        /// </summary>
        [Description("Category X: Contraindicated in pregnancy - kontraindicirano v nosečnosti")]
        [ExtendedDescription(
            "Studies in animals or humans have demonstrated fetal abnormalities "
            + "and/or there is positive evidence of human fetal risk based on adverse "
            + "reaction data from investigational or marketing experience, and the "
            + "risks involved in the use of the drug in pregnant women clearly "
            + "outweigh potential benefits. These Categories are used for easy "
            + "classification of Medication taken during pregnancy but FDA changed "
            + "pregnancy letter categories – A, B, C, D, and X. to \"Pregnancy and "
            + "Lactation Labeling Rule\" (PLLR or final rule) that can be found under "
            + "\"Pregnancy Considerations\" and \"Breastfeeding Considerations\" sections."
        )]
        KategorijaX = 5,
        /// <summary>
        /// 0 is both the unclassified marker and
        /// default(Kontraindikacije2024NosecnostKategorijaFdaZda), so an uninitialised field reads
        /// as not classified rather than as any letter.
        /// </summary>
        [Description("Not Classified by FDA: Please refer to pregnancy considerations - ni klasificirano")]
        [ExtendedDescription("Not Classified by FDA so refer to pregnancy considerations.")]
        NiKlasificirano = 0,
    }
}
