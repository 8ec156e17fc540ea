using System;

namespace TALRITIX.eHealth.IK.Model.Remote
{
    // Requests FileWatcherZVemConnect writes for the integration server (remote mode); Login, Logout, VrniVirCertifikataOperation and VrniStatusPrijaveOperation are shared with ERecepti.cs.

    /// <summary>
    /// Vrne prijavljenega uporabnika.
    /// </summary>
    [Serializable]
    public class VrniUporabnika
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Zagotovi JWT žeton z varnostno rezervo v sekundah.
    /// </summary>
    [Serializable]
    public class ZagotoviJwtZetonOperation
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
        public int bufferSeconds { get; set; }
    }

    /// <summary>
    /// Vrne potrjen OKZ pacienta.
    /// </summary>
    [Serializable]
    public class VrniPotrjenOkzOperation
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
        public string pacientZzzsId { get; set; }
    }

    /// <summary>
    /// Vrne vse kontaktne podatke pacienta.
    /// </summary>
    [Serializable]
    public class VrniVseKontaktnePodatkeOperation
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
        public string pacientZzzsId { get; set; }
        public string kontaktniPodatkiVrsta { get; set; }
        public string kontaktniPodatkiStatus { get; set; }
    }

    /// <summary>
    /// Vrne aktivne kontaktne podatke pacienta.
    /// </summary>
    [Serializable]
    public class VrniAktivneKontaktnePodatkeOperation
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
        public string pacientZzzsId { get; set; }
        public string kontaktniPodatkiVrsta { get; set; }
    }

    /// <summary>
    /// Doda kontaktno točko pacienta.
    /// </summary>
    [Serializable]
    public class DodajKontaktnoTockoZaPacientaOperation
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
        public string pacientZzzsId { get; set; }
        public string kontaktnaTockaDodajanjeXml { get; set; }
    }

    /// <summary>
    /// Spremeni kontaktno točko pacienta.
    /// </summary>
    [Serializable]
    public class SpremeniKontaktnoTockoZaPacientaOperation
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
        public string pacientZzzsId { get; set; }
        public string kontaktnaTockaUrejanjeXml { get; set; }
    }

    /// <summary>
    /// Blokira ali izbriše kontaktno točko pacienta.
    /// </summary>
    [Serializable]
    public class BlokirajAliIzbrisiKontaktnoTockoZaPacientaOperation
    {
        public string application { get; set; }
        public int applicationVersion { get; set; }
        public string pacientZzzsId { get; set; }
        public string kontaktnaTockaBlokiranjeBrisanjeXml { get; set; }
    }
}
