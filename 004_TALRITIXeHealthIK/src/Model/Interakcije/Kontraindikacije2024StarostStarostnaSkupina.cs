/*
 * Defines three patient age groups by age in days: neonatal 0–29, pediatric 30–4383 (4383 / 365.25
 * = 12 years) and geriatric from 23741. Days 4384–23740 and the value 0 have no member.
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Interakcije
{
    public enum Kontraindikacije2024StarostStarostnaSkupina
    {
        [Description("Neonatal: 0 to 29 days")]
        [ExtendedDescription("Neonatal: 0 to 29 days")]
        Novorojencki = 1,
        [Description("Pediatric: 30 to 4383 days (~0.1 to 12 years)")]
        [ExtendedDescription("Pediatric: 30 to 4383 days (~0.1 to 12 years)")]
        Otroci = 2,
        [Description("Geriatric: 23741+ days (~65+ years)")]
        [ExtendedDescription("Geriatric: 23741+ days (~65+ years)")]
        Starejsi = 3,
    }
}
