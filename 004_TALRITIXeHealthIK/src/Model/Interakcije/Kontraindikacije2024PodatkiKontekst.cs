/*
 * Names four patient contexts (pregnancy, breastfeeding, age and sex) with implicit values 0 to 3.
 */
namespace TALRITIX.eHealth.IK.Model.Interakcije {
    internal enum Kontraindikacije2024PodatkiKontekst {
        Nosecnost,
        Dojenje,
        Starost,
        Spol
    }
}
