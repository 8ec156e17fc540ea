// Stand-in for the remote services outside this project (sign-in, e-prescription, e-referral,
// interaction, zVEM Connect, SLOADO, quality-indicator registry): one console program listening on
// 127.0.0.1 only. Each service is a class deriving from Service, found by reflection; it names the
// path prefixes it answers and keeps its own registry in memory.
// Usage: mono EHealthServer.exe [http-prefix] [https-prefix]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Threading;

namespace EHealthServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var prefixes = args.Length > 0 ? args : new[] { "http://127.0.0.1:8090/", "https://127.0.0.1:8443/" };
            var services = typeof(Program).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(Service)) && !t.IsAbstract)
                .Select(t => (Service)Activator.CreateInstance(t)).ToList();
            var listener = new HttpListener();
            var http = prefixes.FirstOrDefault(p => p.StartsWith("http:"));
            foreach (var p in prefixes)
            {
                // HTTPS ends in a relay of its own (see Relay) that hands the plain requests on to the listener.
                if (p.StartsWith("https:") && http != null) new Thread(() => ServeTls(new Uri(p), new Uri(http))) { IsBackground = true }.Start();
                else listener.Prefixes.Add(p);
            }
            listener.Start();
            Console.WriteLine("listening on " + string.Join(" ", prefixes) + " with " + string.Join(", ", services.Select(s => s.GetType().Name)));
            while (true)
            {
                var context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Dispatch(services, context));
            }
        }

        /// <summary>
        /// TLS for the https prefix with the test certificates' server.pfx (stubs/setup-10-certs.sh). Mono's own
        /// HttpListener asks every TLS client for a certificate, and a client holding one without its private
        /// key then fails the handshake; a client certificate would not reach the services anyway (Mono hands
        /// it on empty). So TLS ends here, without asking for one, and each connection's plain bytes go on to
        /// the http listener.
        /// </summary>
        static void ServeTls(Uri https, Uri http)
        {
            var dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".ehealth-test-certs");
            var certificate = new X509Certificate2(Path.Combine(dir, "server.pfx"), "test");
            var tcp = new TcpListener(IPAddress.Parse(https.Host), https.Port);
            tcp.Start();
            while (true)
            {
                var client = tcp.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(_ => Relay(client, certificate, http));
            }
        }

        static void Relay(TcpClient client, X509Certificate2 certificate, Uri http)
        {
            try
            {
                using (client)
                using (var tls = new SslStream(client.GetStream()))
                using (var backend = new TcpClient(http.Host, http.Port))
                {
                    tls.AuthenticateAsServer(certificate, false, SslProtocols.Tls12, false);
                    var plain = backend.GetStream();
                    var up = Task.Run(() => { try { tls.CopyTo(plain); } catch (Exception) { } backend.Client.Shutdown(SocketShutdown.Send); });
                    try { plain.CopyTo(tls); } catch (Exception) { }
                    up.Wait(1000);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("TLS: " + e.Message);
            }
        }

        static void Dispatch(List<Service> services, HttpListenerContext context)
        {
            var x = new Exchange(context);
            try
            {
                var service = services.SelectMany(s => s.Paths.Select(p => new { s, p }))
                    .Where(sp => x.Path.StartsWith(sp.p, StringComparison.OrdinalIgnoreCase))
                    .OrderByDescending(sp => sp.p.Length).FirstOrDefault();
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url + " -> " + (service?.s.GetType().Name ?? "none"));
                if (service == null) x.Reply(404, "text/plain", "no service at " + x.Path);
                else lock (service.s) service.s.Handle(x);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                try { x.Reply(500, "text/plain", e.Message); } catch (Exception) { }
            }
        }
    }

    /// <summary>One remote service: the path prefixes it answers and how.</summary>
    public abstract class Service
    {
        public abstract IEnumerable<string> Paths { get; }
        public abstract void Handle(Exchange x);
    }

    /// <summary>One request and its reply.</summary>
    public class Exchange
    {
        public HttpListenerContext Context { get; }
        public string Path => Context.Request.Url.AbsolutePath;
        public string Method => Context.Request.HttpMethod;
        public string Body { get; }
        public string Header(string name) => Context.Request.Headers[name];
        public bool Replied { get; private set; }

        public Exchange(HttpListenerContext context)
        {
            Context = context;
            using (var r = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding ?? Encoding.UTF8))
                Body = r.ReadToEnd();
        }

        public void Reply(int status, string contentType, string body) => Reply(status, contentType, Encoding.UTF8.GetBytes(body ?? ""));

        public void Reply(int status, string contentType, byte[] body)
        {
            Replied = true;
            var response = Context.Response;
            response.StatusCode = status;
            response.ContentType = contentType.Contains("charset") || !contentType.StartsWith("text") && !contentType.Contains("xml") && !contentType.Contains("json")
                ? contentType : contentType + "; charset=utf-8";
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.OutputStream.Close();
        }
    }
}
