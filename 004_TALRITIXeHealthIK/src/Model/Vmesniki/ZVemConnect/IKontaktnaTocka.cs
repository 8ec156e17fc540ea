/*
 * Describes one contact entry as listed in IKontaktniPodatki. It has an int Id, Vrsta and Status
 * enum codes, two value strings, an Aktivno flag and optional institution details.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect
{
    using TALRITIX.eHealth.IK.Model.Enum;
    
    public interface IKontaktnaTocka
    {
        int Id { get; set; }

        S70ZVemConnectKontaktniPodatkiVrsta Vrsta { get; set; }

        S71ZVemConnectKontaktniPodatkiStatus Status { get; set; }

        string Vrednost { get; set; }

        /// <summary>
        /// Vrednost and VrednostZaPrikaz are separate strings, so they need not match.
        /// </summary>
        string VrednostZaPrikaz { get; set; }

        bool Aktivno { get; set; }

        bool KontaktnaTockaZaInstitucijo { get; set; }

        string InstitucijaNaziv { get; set; }

        S72ZVemConnectKontaktniPodatkiInstitucijaTip InstitucijaTip { get; set; }

        string InstitucijaTipNazivZaPrikaz { get; set; }
    }
}
