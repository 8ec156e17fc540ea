/*
 * Carries the fields for a contact entry: the KontaktneTockeVerzijaId shared with
 * IKontaktniPodatki, plus Vrsta, Vrednost and institution details. Unlike IKontaktnaTockaUrejanje,
 * it has no Id.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.Enum;
    
    public interface IKontaktnaTockaDodajanje
    {
        string KontaktneTockeVerzijaId { get; set; }

        S70ZVemConnectKontaktniPodatkiVrsta Vrsta { get; set; }

        string Vrednost { get; set; }

        bool KontaktnaTockaZaInstitucijo { get; set; }

        string InstitucijaNaziv { get; set; }

        S72ZVemConnectKontaktniPodatkiInstitucijaTip InstitucijaTip { get; set; }
    }
}
