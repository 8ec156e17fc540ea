using System;
using System.Collections.Generic;
using System.ServiceModel;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.ZVemConnect;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.IKServer
{
    /// <summary>
    /// As in IOperationsENARv3, only [OperationContract] members are exposed. The token and
    /// contact-data operations are not.
    /// </summary>
    [ServiceContract]
    public interface IOperationsZVemConnect
    {
        [OperationContract]
        void Configure(string configuration);

        /// <summary>
        /// Unlike IOperationsENARv3.Login, this also takes a ZdravstveniDelavec.
        /// </summary>
        [OperationContract]
        Odgovor Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, Model.EHealthBase.Institucija institucija, Model.EHealthBase.ZdravstveniDelavec zdravstveniDelavec);

        [OperationContract]
        Odgovor Logout();

        /// <summary>
        /// Vrni instucijo informacije, ki je pridobljen ob prijavi
        /// </summary>
        [OperationContract]
        Model.EHealthBase.Institucija VrniInstitucijo();

        /// <summary>
        /// Vrni uporabnika, ki je pridobljen ob prijavi
        /// </summary>
        [OperationContract]
        Model.EHealthBase.ZdravstveniDelavec VrniUporabnika();

        /// <summary>
        /// Vrni BPI instucije, ki je pridobljen ob prijavi
        /// </summary>
        [OperationContract]
        string VrniIdBPI();

        /// <summary>
        /// Vrni ID instucije, ki je pridobljen ob prijavi
        /// </summary>
        [OperationContract]
        string VrniId();

        /// <summary>
        /// Vrni Naziv instucije, ki je pridobljen ob prijavi
        /// </summary>
        [OperationContract]
        string VrniNaziv();

        /// <summary>
        /// Vrni Vloge instucije, ki je pridobljen ob prijavi
        /// </summary>
        [OperationContract]
        List<string> VrniVloge();

        /// <summary>
        /// Preberi kateri certifikat je uporabljen za prijavo
        /// </summary>
        [OperationContract]
        S35VirCertifikata VrniVirCertifikata();

        /// <summary>
        /// Pridobi Public key certifikata pri prijavi, ki je uporabljen za prijavo
        /// </summary>
        [OperationContract]
        string GetClientCertificatePublicKey();

        [OperationContract]
        DateTime GetTokenExpirationDate();

        /// <summary>
        /// Expiry is tracked separately for the access token and the refresh token.
        /// </summary>
        [OperationContract]
        DateTime GetRefreshTokenExpirationDate();

        [OperationContract]
        bool IsAuthorized(string permission);

        /// <summary>
        /// This is the JWT counterpart of ZagotoviSamlZeton and is not exposed over WCF.
        /// </summary>
        VrniStatusPrijaveJwtZetonOdgovor ZagotoviJwtZeton(int varnostnaRezervaSekunde);

        [OperationContract]
        Odgovor Ping();

        [OperationContract]
        Odgovor PingIKServer();

        ZVemConnectVrniPotrjenOkzOdgovor VrniPotrjenOkz(string pacientZzzsId);

        /// <summary>
        /// This takes a status filter, while VrniAktivneKontaktnePodatkeZaPacienta has none.
        /// </summary>
        ZVemConnectKontaktniPodatkiOdgovor VrniVseKontaktnePodatkeZaPacienta(
            string pacientZzzsId,
            S70ZVemConnectKontaktniPodatkiVrsta kontaktniPodatkiVrsta,
            S71ZVemConnectKontaktniPodatkiStatus kontaktniPodatkiStatus);

        ZVemConnectKontaktniPodatkiOdgovor VrniAktivneKontaktnePodatkeZaPacienta(
            string pacientZzzsId,
            S70ZVemConnectKontaktniPodatkiVrsta kontaktniPodatkiVrsta);

        /// <summary>
        /// Adding, changing and blocking or deleting each use their own request type. All three
        /// return ZVemConnectKontaktniPodatkiOdgovor.
        /// </summary>
        ZVemConnectKontaktniPodatkiOdgovor DodajKontaktnoTockoZaPacienta(
            string pacientZzzsId,
            KontaktnaTockaDodajanje kontaktnaTockaDodajanje);

        ZVemConnectKontaktniPodatkiOdgovor SpremeniKontaktnoTockoZaPacienta(
            string pacientZzzsId,
            KontaktnaTockaUrejanje kontaktnaTockaUrejanje);

        ZVemConnectKontaktniPodatkiOdgovor BlokirajAliIzbrisiKontaktnoTockoZaPacienta(
            string pacientZzzsId,
            KontaktnaTockaBlokiranjeBrisanje kontaktnaTockaBlokiranjeBrisanje);
    }
}
