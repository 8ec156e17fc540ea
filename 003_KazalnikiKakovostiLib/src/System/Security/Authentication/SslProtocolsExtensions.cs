/*
 * Constants exposing the SslProtocols Tls12 and Tls11 members under this class name.
 */
using System.Security.Authentication;

namespace System.Security.Authentication
{
    public static class SslProtocolsExtensions
    {
        
        public const SslProtocols Tls12 = SslProtocols.Tls12;
        public const SslProtocols Tls11 = SslProtocols.Tls11;
    }
}
