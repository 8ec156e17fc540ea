/*
 * Sends a signed XML string to a fixed HTTPS service through a WCF client and returns the
 * service's reply string. The binding uses transport security and raises its message and reader
 * limits to int.MaxValue. For the call, the process-wide protocol setting is forced to TLS 1.2,
 * then restored.
 */
using System.Net;
using System.Net.Security;
using System.Security.Authentication;
using System.ServiceModel;
using System.Security.Cryptography.X509Certificates;


namespace KazalnikiKakovostiLib
{
    internal class uploadRA
    {
        const int maxInt = int.MaxValue;
        static readonly object SecurityProtocolLock = new object();

        public string upload(string signedXML)
        {
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.Security.Mode = BasicHttpSecurityMode.Transport;
            binding.MaxReceivedMessageSize = maxInt;
            binding.ReaderQuotas.MaxArrayLength = binding.ReaderQuotas.MaxStringContentLength = binding.ReaderQuotas.MaxBytesPerRead = binding.ReaderQuotas.MaxDepth = binding.ReaderQuotas.MaxNameTableCharCount = maxInt;

            var previousProtocol = ServicePointManager.SecurityProtocol;

            // The lock covers the whole try/finally, so concurrent uploads cannot interleave
            // changing and restoring the global protocol. The value read again inside the lock is
            // the one restored.
            lock (SecurityProtocolLock)
            try
            {
                previousProtocol = ServicePointManager.SecurityProtocol;
                // Neposredno pred klicem WCF servisa:
                ServicePointManager.SecurityProtocol = SecurityProtocolTypeExtensions.Tls12;
                // Unlike the protocol, this global setting stays changed after the call.
                ServicePointManager.Expect100Continue = true;

                EndpointAddress address = null;
                Log.Write("Pošiljam na: https://ra.ezdrav.si/AmbulanteService/AmbulanteService.svc");
                address = new EndpointAddress("https://ra.ezdrav.si/AmbulanteService/AmbulanteService.svc");

                eZdravRA.AmbulanteServiceClient asClient = new eZdravRA.AmbulanteServiceClient(binding, address);

                return asClient.ImportXML(signedXML);
            }
            finally
            {
                // Vrni na prejšnjo vrednost
                ServicePointManager.SecurityProtocol = previousProtocol;
            }
        }

        public static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Accepts the server certificate only when TLS reports no policy errors.
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
