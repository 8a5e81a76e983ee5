// Example for DroidJsonHttpClient's GET, POST and DELETE, which the app itself doesn't call: it runs a small
// HTTP listener on 127.0.0.1, sends one request of each kind to it, and prints the answers and a mapped failure.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.CrossCore.IoC;
using Elnono.PellaNia.Framework.Core.Diagnostics;
using Elnono.PellaNia.Framework.Core.ErrorHandling;
using Elnono.PellaNia.Framework.Core.Http;
using Elnono.PellaNia.Framework.Core.Security;
using Elnono.PellaNia.Framework.Droid.Http;
using Elnono.PellaNia.Framework.Shared.Services;

public class Greeting
{
    public string Text { get; set; }
}

public static class Program
{
    public static async Task Main()
    {
        // The MvvmCross container must exist before Mvx.RegisterSingleton; the registered logging
        // service overrides SetupChannels with nothing, so it sets up no channels.
        MvxSimpleIoCContainer.Initialize();
        Mvx.RegisterSingleton<ILoggingService>(new SilentLoggingService());

        // Binding to port 0 lets the system pick a free port; the TCP listener is stopped right
        // after only to learn that number, which HttpListener then takes as its prefix.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var baseUrl = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/";
        listener.Stop();
        var server = new HttpListener();
        server.Prefixes.Add(baseUrl);
        server.Start();
        // Background loop that serves requests until the server stops: each answer is JSON whose
        // Text echoes the method, path and any body, with double quotes made single so the echoed
        // body can't close the string early; /missing gets status 404.
        _ = Task.Run(async () =>
        {
            while (true)
            {
                var context = await server.GetContextAsync();
                var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                context.Response.StatusCode = context.Request.Url.AbsolutePath == "/missing" ? 404 : 200;
                using (var writer = new StreamWriter(context.Response.OutputStream))
                {
                    writer.Write("{\"Text\":\"" + context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + (body.Length > 0 ? " with " + body.Replace("\"", "'") : "") + "\"}");
                }
            }
        });

        var client = new DroidJsonHttpClient { Timeout = TimeSpan.FromSeconds(10), ClientCertificate = new ExampleCertificate() };
        Console.WriteLine("GET    -> " + (await client.GetAsync<Greeting>(new Uri(baseUrl + "greeting"))).Text);
        // The answer's Text repeats the serialized request body with its quotes made single.
        Console.WriteLine("POST   -> " + (await client.PostAsync<Greeting, Greeting>(new Uri(baseUrl + "greeting"), new Greeting { Text = "hello" })).Text);
        await client.DeleteAsync(new Uri(baseUrl + "greeting"));
        Console.WriteLine("DELETE -> done");
        try
        {
            // The listener answers this path with 404, which the client raises as an AppException
            // instead of returning a Greeting.
            await client.GetAsync<Greeting>(new Uri(baseUrl + "missing"));
        }
        catch (AppException exception)
        {
            Console.WriteLine("GET /missing -> " + exception.GetType().Name + " " + exception.GetFailure());
        }
        // Stopping the listener makes the loop's pending GetContextAsync fail, which ends the
        // discarded background task.
        server.Stop();
    }

    private class ExampleCertificate : ICertificate
    {
        /// <summary>
        /// Built once per instance: a self-signed 2048-bit RSA certificate with a SHA-256
        /// signature, valid from now for one day.
        /// </summary>
        public object Original { get; } = new CertificateRequest("CN=example", RSA.Create(2048), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
            .CreateSelfSigned(DateTimeOffset.Now, DateTimeOffset.Now.AddDays(1));
    }

    private class SilentLoggingService : DefaultLoggingService
    {
        public override void SetupChannels()
        {
        }
    }
}
