// Replacement for the porter-tracking web service (PorterTrackingRestService.svc, WCF BasicHttpBinding,
// XmlSerializer format): the host and the SOAP 1.1 envelope. It listens on the loopback address given with
// --urls (default http://127.0.0.1:5080), answers POSTs on any path ending in PorterTrackingRestService.svc,
// takes the operation from the SOAPAction header (http://tempuri.org/IPorterTrackingRestService/<Op>) and
// hands the request wrapper to PorterService. A request carrying credentials is refused.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace PorterTrackingService
{
    public static class Server
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Tempuri = "http://tempuri.org/";

        public static void Main(string[] args)
        {
            Build(args).Run();
        }

        /// <summary>Builds the app: --urls http://127.0.0.1:PORT (loopback only), --seed FILE (default seed.xml beside it).</summary>
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.SetMinimumLevel(LogLevel.Warning).AddFilter("Microsoft.Hosting.Lifetime", LogLevel.Information);
            var urls = builder.Configuration["urls"];
            if (string.IsNullOrEmpty(urls))
                builder.WebHost.UseUrls(urls = "http://127.0.0.1:5080");
            foreach (var url in urls.Split(';'))
            {
                var host = new Uri(url.Replace("*", "0.0.0.0").Replace("+", "0.0.0.0")).Host;
                if (host != "localhost" && !(IPAddress.TryParse(host.Trim('[', ']'), out var ip) && IPAddress.IsLoopback(ip)))
                    throw new ArgumentException("Only a loopback address may be given: " + url);
            }

            var service = new PorterService(builder.Configuration["seed"] ?? System.IO.Path.Combine(AppContext.BaseDirectory, "seed.xml"));
            builder.Services.AddSingleton(service);   // for a host that looks at its state (the tests)
            var app = builder.Build();
            app.Run(ctx => Handle(ctx, service));
            return app;
        }

        static async Task Handle(HttpContext ctx, PorterService service)
        {
            if (!HttpMethods.IsPost(ctx.Request.Method) || !ctx.Request.Path.Value.EndsWith("PorterTrackingRestService.svc", StringComparison.OrdinalIgnoreCase))
            {
                ctx.Response.StatusCode = 404;
                return;
            }
            // The secure deploys send a licence string as a credential; no key exists for it, so it is never accepted.
            if (ctx.Request.Headers.ContainsKey("Authorization"))
            {
                await Reply(ctx, 401, Fault("Credentials are not accepted by this service"));
                return;
            }

            XDocument doc;
            try
            {
                doc = await XDocument.LoadAsync(ctx.Request.Body, LoadOptions.None, ctx.RequestAborted);
            }
            catch (Exception)
            {
                await Reply(ctx, 400, Fault("The request is not a SOAP envelope"));
                return;
            }
            var header = doc.Root?.Element(Soap + "Header");
            if (header != null && header.Descendants().Any(x => x.Name.LocalName == "Security" || x.Name.LocalName == "UsernameToken"))
            {
                await Reply(ctx, 500, Fault("Credentials are not accepted by this service"));
                return;
            }
            var wrapper = doc.Root?.Element(Soap + "Body")?.Elements().FirstOrDefault();
            string action = ctx.Request.Headers["SOAPAction"].ToString().Trim('"');
            string op = action.Length > 0 ? action.Substring(action.LastIndexOf('/') + 1) : wrapper?.Name.LocalName;

            XElement body;
            int status = 200;
            try
            {
                object result = service.Invoke(op, wrapper ?? new XElement("empty"));
                body = new XElement(Tempuri + (op + "Response"), new XElement(Tempuri + (op + "Result"), Content(result)));
            }
            catch (SoapFault f)
            {
                status = 500;
                body = Fault(f.Message);
            }
            Console.WriteLine("{0:HH:mm:ss} {1} -> {2}", DateTime.Now, op, status);
            await Reply(ctx, status, body);
        }

        /// <summary>A result becomes the text or children of the &lt;Op&gt;Result element.</summary>
        static object Content(object result)
        {
            switch (result)
            {
                case byte[] bytes: return Convert.ToBase64String(bytes);
                case byte[][] list: return list.Select(b => new XElement(Tempuri + "base64Binary", Convert.ToBase64String(b)));
                case IFormattable value: return value.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
                default: return result;
            }
        }

        static XElement Fault(string message)
        {
            return new XElement(Soap + "Fault",
                new XElement("faultcode", "s:Client"),
                new XElement("faultstring", new XAttribute(XNamespace.Xml + "lang", "en-US"), message));
        }

        static Task Reply(HttpContext ctx, int status, XElement body)
        {
            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap), new XElement(Soap + "Body", body));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            return ctx.Response.WriteAsync(envelope.ToString(SaveOptions.DisableFormatting));
        }
    }

    /// <summary>Turned into a SOAP fault (HTTP 500), which the client reports as the call's error.</summary>
    public class SoapFault : Exception
    {
        public SoapFault(string message) : base(message) { }
    }
}
