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
    /// Session contract for the JWT security scheme. Unlike IVarnostnaShema, sign-in also takes a
    /// health worker and an optional refresh token, and VrniUporabnika returns that worker.
    /// </summary>
    public interface IVarnostnaShemaJwt
    {
        List<string> GetUserRoles();

        S35VirCertifikata VrniVirCertifikata();

        string B64EncodedClientCert { get; }

        DateTime GetTokenExpirationDate();

        /// <summary>
        /// The refresh token has its own expiry, separate from the one GetTokenExpirationDate
        /// reports.
        /// </summary>
        DateTime GetRefreshTokenExpirationDate();

        /// <summary>
        /// Avtenticira uporabnika za delo z VSjwt
        /// </summary>
        bool Authenticate(string b64EncodedClientCert, X509Certificate2 pkCertificate, S35VirCertifikata virCertifikata, Institucija institucija, ZdravstveniDelavec zdravstveniDelavec, Application application, int applicationVersion, string jwtRefreshToken = null);

        /// <summary>
        /// Preveri aktivnost seje varnostne sheme. Metodo se uporablja znotraj applikacije z namenom aplikativnega preverjanja veljavnosti seje.
        /// </summary>
        /// <returns>True če je seja aktvina, sicer false</returns>
        bool Ping();

        X509Certificate2 GetClientCertificate();

        /// <summary>
        /// GetClientCertificate and this cookie container are the two arguments
        /// IConnectionInitializer.InitConnection takes.
        /// </summary>
        CookieContainer GetCookieContainer();

        /// <summary>
        /// Metoda vrne informacije o institociji trenutnega uporabnika varnostne sheme
        /// </summary>
        Institucija VrniInstitucijo();

        ZdravstveniDelavec VrniUporabnika();

        string VrniIdBPI();

        string VrniId();

        string VrniVSId();

        string VrniNaziv();

        /// <summary>
        /// Izvede odjavo iz varnostne sheme.
        /// </summary>
        bool Logout();

        /// <summary>
        /// Preveri overitev dostopa za posamezno pravico
        /// </summary>
        bool IsAuthorized(string permission);

        /// <summary>
        /// bufferSeconds is how many seconds before expiry the token counts as expiring, as
        /// documented for IsSamlTokenValid.
        /// </summary>
        bool IsJwtTokenValid(int bufferSeconds);

        /// <summary>
        /// Applies the same seconds-before-expiry buffer to the refresh token.
        /// </summary>
        bool IsJwtRefreshTokenValid(int bufferSeconds);

        /// <summary>
        /// Event is fired after successfull authentication
        /// </summary>
        event VarnostnaShemaJwt.Authenticated OnAuthenticated;
    }
}
