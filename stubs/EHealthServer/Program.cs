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
using System.Text;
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
            foreach (var p in prefixes) listener.Prefixes.Add(p);
            listener.Start();
            Console.WriteLine("listening on " + string.Join(" ", prefixes) + " with " + string.Join(", ", services.Select(s => s.GetType().Name)));
            while (true)
            {
                var context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Dispatch(services, context));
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
