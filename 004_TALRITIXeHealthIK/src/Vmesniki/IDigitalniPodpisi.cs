namespace TALRITIX.eHealth.IK.Vmesniki
{
    using Model;
    using Model.Enum;
    using Model.DigitalniPodpisi;
    using Model.Vmesniki.DigitalniPodpisi;

    /// <summary>
    /// Certificate selection, lookup, checking and PDF signing. Each typed method has an Xml twin
    /// with the same argument order that takes structured arguments as XML text and returns its
    /// answer as text, so a change to one signature has to be mirrored in the other.
    /// </summary>
    public interface IDigitalniPodpisi
    {
        #region Konfiguriranje
        //metoda konfigurira parametre okolja
        Odgovor KonfigurirajOkolje(string okolje);
        /// <summary>
        /// Same inputs as KonfigurirajOkolje, but the response comes back as XML text instead of an
        /// Odgovor.
        /// </summary>
        string KonfigurirajOkoljeXml(string okolje);

        //metoda konfigurira parametre okolja
        Odgovor Konfiguriraj(string konfiguracija);
        /// <summary>
        /// Text form of Konfiguriraj; the configuration goes in as the same string and the result
        /// comes out as XML.
        /// </summary>
        string KonfigurirajXml(string konfiguracija);
        #endregion

        #region Izbira digitalnega potrdila oziroma osebnega varnostnega okolja
        //metoda izbere digitalno potrdilo
        IzbiraCertifikataOdgovor IzbiraCertifikata();
        /// <summary>
        /// Takes no input, like IzbiraCertifikata; only the form of the answer differs.
        /// </summary>
        string IzbiraCertifikataXml();
        #endregion

        #region Iskanje javnega ključa digitalnega potrdila
        //metoda poišče javni ključ digitalnega potrdila
        IskanjeCertifikataOdgovor PoisciCertifikat(string b64JavniKljucCertifikata, S35VirCertifikata virCertifikata);

        //metoda poišče javni ključ digitalnega potrdila
        string PoisciCertifikatXml(string b64JavniKljucCertifikata, string virCertifikataXml);
        #endregion

        #region Iskanje javnega ključa digitalnega potrdila po javnem ključu
        //metoda poišče osebno varnostno okolje glede na javni ključ digitalnega potrdila
        IskanjeCertifikataOdgovor PoisciCertifikatPoB64JavnemKljucu(string b64JavniKljucCertifikata);

        //metoda poišče osebno varnostno okolje glede na b64 zapis javnega ključa digitalnega potrdila
        string PoisciCertifikatPoB64JavnemKljucuXml(string b64JavniKljucCertifikata);
        #endregion

        #region Iskanje javnega ključa digitalnega potrdila po prstnem otisku
        //metoda poišče osebno varnostno okolje glede na prstni odtis digitalnega potrdila
        IskanjeCertifikataOdgovor PoisciCertifikatPoPrstnemOdtisu(string prstniOdpisCertifikata);

        //metoda poišče osebno varnostno okolje glede na prstni odtis digitalnega potrdila
        string PoisciCertifikatPoPrstnemOdtisuXml(string prstniOdpisCertifikata);
        #endregion

        #region Iskanje javnega ključa digitalnega potrdila po serijski številki
        //metoda poišče osebno varnostno okolje glede na serijsko številko digitalnega potrdila
        IskanjeCertifikataOdgovor PoisciCertifikatPoSerijskojStevilki(string serijskaStevilkaCertifikata);

        //metoda poišče osebno varnostno okolje glede na serijsko številko digitalnega potrdila
        string PoisciCertifikatPoSerijskojStevilkiXml(string serijskaStevilkaCertifikata);
        #endregion

        #region Kontrola veljavnosti javnega ključa digitalnega potrdila
        //metoda za kontrolo javnega ključa
        Odgovor PreveriCertifikat(string b64JavniKljucCertifikata, S35VirCertifikata virCertifikata, bool preveriIzdajatelja);

        //metoda za kontrolo ključa
        string PreveriCertifikatXml(string b64JavniKljucCertifikata, string virCertifikataXml, bool preveriIzdajatelja);
        #endregion

        #region PDF dejanja

        /// <summary>
        /// The signing certificate is named by its base64 public key together with its source.
        /// Placement, appearance and signature type are separate arguments, so each can change
        /// without touching the others.
        /// </summary>
        PodpisiPdfDokumentOdgovor PodpisiPdfDokument(
            string b64JavniKljucCertifikata,
            S35VirCertifikata virCertifikata,
            byte[] pdfDokument,
            IPdfPodpisLokacija pdfPodpisLokacija,
            IPdfPodpisIzgled pdfPodpisIzgled,
            S54DigitalniPodpisPdfTip pdfPodpisTip);

        /// <summary>
        /// The PDF stays raw bytes here, while the certificate source, placement, appearance and
        /// type are passed as XML text.
        /// </summary>
        string PodpisiPdfDokumentXml(
            string b64JavniKljucCertifikata,
            string virCertifikataXml,
            byte[] pdfDokument,
            string pdfPodpisLokacijaXml,
            string pdfPodpisIzgledXml,
            string pdfPodpisTipXml);

        /// <summary>
        /// Same as PodpisiPdfDokument, but the PDF goes in as base64 text and the answer type is
        /// the B64 one.
        /// </summary>
        PodpisiPdfDokumentB64Odgovor PodpisiPdfDokumentB64(
            string b64JavniKljucCertifikata,
            S35VirCertifikata virCertifikata,
            string b64PdfDokument,
            IPdfPodpisLokacija pdfPodpisLokacija,
            IPdfPodpisIzgled pdfPodpisIzgled,
            S54DigitalniPodpisPdfTip pdfPodpisTip);

        /// <summary>
        /// Every argument is text here, so the whole signing call can travel through interfaces
        /// that carry only strings.
        /// </summary>
        string PodpisiPdfDokumentB64Xml(
            string b64JavniKljucCertifikata,
            string virCertifikataXml,
            string b64PdfDokument,
            string pdfPodpisLokacijaXml,
            string pdfPodpisIzgledXml,
            string pdfPodpisTipXml);

        #endregion
    }
}
