/*
 * Three DosageTimeOfDay slots, for morning, noon and evening, each with its own amount, unit and
 * timing.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.ZVemConnect;
    
    public interface IUseMorningNoonEvening
    {
        DosageTimeOfDay DosageMorning { get; set; }

        DosageTimeOfDay DosageNoon { get; set; }

        DosageTimeOfDay DosageEvening { get; set; }
    }
}
