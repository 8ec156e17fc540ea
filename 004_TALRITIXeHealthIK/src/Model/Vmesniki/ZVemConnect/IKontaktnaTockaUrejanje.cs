/*
 * Has the same members as IKontaktnaTockaDodajanje plus an int Id that names an entry. It leaves
 * out the Status, VrednostZaPrikaz and Aktivno members of IKontaktnaTocka.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.Enum;
    
    public interface IKontaktnaTockaUrejanje
    {
        int Id { get; set; }

        string KontaktneTockeVerzijaId { get; set; }

        S70ZVemConnectKontaktniPodatkiVrsta Vrsta { get; set; }

        string Vrednost { get; set; }

        bool KontaktnaTockaZaInstitucijo { get; set; }

        string InstitucijaNaziv { get; set; }

        S72ZVemConnectKontaktniPodatkiInstitucijaTip InstitucijaTip { get; set; }
    }
}
