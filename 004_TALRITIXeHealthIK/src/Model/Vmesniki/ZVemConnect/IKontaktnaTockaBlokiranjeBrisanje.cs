/*
 * Identifies one contact entry by its int Id, together with the KontaktneTockeVerzijaId string
 * that IKontaktniPodatki also carries.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.Enum;
    
    public interface IKontaktnaTockaBlokiranjeBrisanje
    {
        int Id { get; set; }

        string KontaktneTockeVerzijaId { get; set; }
    }
}
