/*
 * Sets up a connection from a client X509Certificate2 and a CookieContainer that the caller
 * supplies. InitConnection returns nothing.
 */
namespace TALRITIX.eHealth.IK.Services
{
    using System.Security.Cryptography.X509Certificates;
    using System.Net;
    
    public interface IConnectionInitializer
    {
        void InitConnection(X509Certificate2 certificate, CookieContainer cookieContainer);
    }
}
