namespace TALRITIX.eHealth.IK.VarnostnaShema
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;
    using TALRITIX.eHealth.IK.Model;
    using TALRITIX.eHealth.IK.Model.Enum;
    using TALRITIX.eHealth.IK.Model.EHealthBase;
    
    
    /// <summary>
    /// ComVisible(false) keeps this interface out of COM type libraries even if the assembly is
    /// exposed to COM.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IVarnostnaShema
    {
        bool IsFarmacevt();

        bool IsSestraAdministrator();

        List<string> GetUserRoles();

        S35VirCertifikata VrniVirCertifikata();

        string B64EncodedClientCert { get; }

        DateTime GetTokenExpirationDate();

        /// <summary>
        /// Takes no health worker and no refresh token, unlike the JWT variant. Certificate,
        /// institution and application identity are all the caller supplies.
        /// </summary>
        bool Authenticate(string b64EncodedClientCert, X509Certificate2 pkCertificate, S35VirCertifikata virCertifikata, Institucija institucija, Application application, int applicationVersion);

        /// <summary>Authenticate for the application version this instance was created with.</summary>
        bool Authenticate(string b64EncodedClientCert, X509Certificate2 pkCertificate, S35VirCertifikata virCertifikata, Institucija institucija, Application application);

        /// <summary>
        /// Preveri aktivnost seje varnostne sheme. Metodo se uporablja znotraj applikacije z namenom aplikativnega preverjanja veljavnosti seje.
        /// </summary>
        /// <returns>True če je seja aktvina, sicer false</returns>
        bool Ping();

        X509Certificate2 GetClientCertificate();

        /// <summary>
        /// Together with GetClientCertificate, this gives the two arguments
        /// IConnectionInitializer.InitConnection expects.
        /// </summary>
        CookieContainer GetCookieContainer();

        /// <summary>
        /// Metoda vrne informacije o institociji trenutnega uporabnika varnostne sheme
        /// </summary>
        Institucija VrniInstitucijo();

        string VrniIdBPI();

        string VrniId();

        string VrniVSId();

        string VrniNaziv();

        /// <summary>
        /// Izvede odjavo iz varnostne sheme.
        /// </summary>
        bool Logout();

        /// <summary>
        /// Metoda preveri overitev dostopa za posamezno pravico VŠ
        /// </summary>
        bool IsAuthorized(string permission);

        /// <summary>
        /// Metoda preveri overitev dostopa za posamezno pravico s podanim idBPI
        /// </summary>
        bool HasInstitutionAuthorization(string idBPI);

        /// <summary>
        /// Metoda, ki preverja veljavnost SamlToken
        /// </summary>
        /// <param name="bufferSeconds">Koliko sekund pred iztekom veljavnosti mora SaT preveriti v varnostni sheme, če je to res potrebno</param>
        bool IsSamlTokenValid(int bufferSeconds);

        /// <summary>
        /// Messages are keyed by the base64 public key of the client certificate.
        /// </summary>
        List<VSMessage> GetUserMessages(string b64EncodedCertPublicKey, Application application, int applicationVersion);

        /// <summary>GetUserMessages for the application version this instance was created with.</summary>
        List<VSMessage> GetUserMessages(string b64EncodedCertPublicKey, Application application);

        /// <summary>
        /// Takes the same base64 certificate key as GetUserMessages, so pass the one used there.
        /// </summary>
        void SubmitSignedMessage(string b64EncodedCertPublicKey, VSMessage message);

        /// <summary>
        /// Pass the key used in GetUserMessages, so that the matching connections are closed.
        /// </summary>
        void CloseUserMessagesConnections(string b64EncodedCertPublicKey);

        /// <summary>
        /// Event is fired after successfull authentication
        /// </summary>
        event VarnostnaShema.Authenticated OnAuthenticated;
    }
}
