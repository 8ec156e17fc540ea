/*
 * Serializable record for one element of KontaktniPodatki.KontaktneTocke, made of an integer Id,
 * three enum-typed fields, value and display strings, two flags and institution strings. Unlike
 * the Dodajanje and Urejanje classes it carries Status, Aktivno and the display strings, and it
 * has no version id and no ToString.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Vmesniki.ZVemConnect;

namespace TALRITIX.eHealth.IK.Model.ZVemConnect
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("123E10B6-6B23-4DD2-B23E-365D4021A768")]
    public class KontaktnaTocka : IKontaktnaTocka
    {
        public int Id { get; set; }
        public S70ZVemConnectKontaktniPodatkiVrsta Vrsta { get; set; }
        public S71ZVemConnectKontaktniPodatkiStatus Status { get; set; }
        public string Vrednost { get; set; }
        public string VrednostZaPrikaz { get; set; }
        public bool Aktivno { get; set; }
        public bool KontaktnaTockaZaInstitucijo { get; set; }
        public string InstitucijaNaziv { get; set; }
        public S72ZVemConnectKontaktniPodatkiInstitucijaTip InstitucijaTip { get; set; }
        public string InstitucijaTipNazivZaPrikaz { get; set; }
    }
}
