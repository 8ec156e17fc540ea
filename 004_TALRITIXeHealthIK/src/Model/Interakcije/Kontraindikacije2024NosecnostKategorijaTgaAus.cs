/*
 * Encodes the Australian TGA pregnancy categories, which split B into B1, B2 and B3. Because of
 * that split, the values are sequential positions rather than letters: A=1, B1=2, B2=3, B3=4, C=5,
 * D=6, X=7, and 0 for not classified. Members carry the same Description and ExtendedDescription
 * pair as the FDA enum in this namespace, and A, C, D and X reuse its definitions word for word.
 * Values rise in risk order, so numeric comparison works within this enum.
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
    public enum Kontraindikacije2024NosecnostKategorijaTgaAus
    {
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
        /// B1, B2 and B3 share one ExtendedDescription. Only their Description text tells them
        /// apart: no animal damage, inadequate animal studies, or animal damage of uncertain
        /// meaning in humans.
        /// </summary>
        [Description("Category B1: No evidence of fetal damage in animal studies - ni dokazov o škodi")]
        [ExtendedDescription(
            "Drugs which have been taken by only a limited number of pregnant women and "
            + "women of childbearing age, without an increase in the frequency of malformation "
            + "or other direct or indirect harmful effects on the human fetus having been observed."
        )]
        KategorijaB1 = 2,
        /// <summary>
        /// B2 = 3 equals the FDA value for C, one concrete case of the numbering mismatch described
        /// at C.
        /// </summary>
        [Description("Category B2: Inadequate animal studies, but no evidence of damage - nezadostne študije, brez dokazov o škodi")]
        [ExtendedDescription(
            "Drugs which have been taken by only a limited number of pregnant women and "
            + "women of childbearing age, without an increase in the frequency of malformation "
            + "or other direct or indirect harmful effects on the human fetus having been observed."
        )]
        KategorijaB2 = 3,
        [Description("Category B3: Evidence of fetal damage in animals, uncertain significance in humans - možno tveganje")]
        [ExtendedDescription(
            "Drugs which have been taken by only a limited number of pregnant women and "
            + "women of childbearing age, without an increase in the frequency of malformation "
            + "or other direct or indirect harmful effects on the human fetus having been observed."
        )]
        KategorijaB3 = 4,
        /// <summary>
        /// C is 5 here but 3 in Kontraindikacije2024NosecnostKategorijaFdaZda, and D and X are
        /// likewise shifted by two. Casting the number from one enum to the other therefore gives
        /// the wrong letter, so match members by name instead. B1 to B3 have no FDA counterpart and
        /// need an explicit choice.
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
        KategorijaC = 5,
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
        KategorijaD = 6,
        /// <summary>
        /// X at 7 is the highest value and the only one whose text says that risks clearly outweigh
        /// benefits.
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
        KategorijaX = 7,
        /// <summary>
        /// 0 marks a drug the TGA has not classified and is also the default value, so an unset
        /// field reads as unclassified. It compares below A.
        /// </summary>
        [Description("Not Classified by Australian TGA: Please refer to pregnancy considerations - ni klasificirano")]
        [ExtendedDescription(
            "Not Classified by Australian Therapeutic Goods Administration (TGA): Please refer "
            + "to pregnancy considerations."
        )]
        NiKlasificirano = 0,
    }
}
