/*
 * An array of KontaktnaTocka entries with one KontaktneTockeVerzijaId string for the whole set.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.Enum;
    using TALRITIX.eHealth.IK.Model.ZVemConnect;
    
    public interface IKontaktniPodatki
    {
        string KontaktneTockeVerzijaId { get; set; }

        KontaktnaTocka[] KontaktneTocke { get; set; }
    }
}
