// Stand-in for the Alvemex platform, for running the example learning tool on this machine; not the platform itself.
// It serves the one REST call the SDK makes, GET {BaseAddress}OrganizationsForCurrentUser, checking the Authorization
// header as the platform does, and prints signed launch URLs as the platform opens them ("launch <tool page URL> [name=value ...]").
namespace AlvemexPlatform
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Security.Cryptography;
    using System.Text;
    using System.Web;
    using System.Xml;

    public static class Program
    {
        private static readonly string ApplicationKey = ConfigurationManager.AppSettings["ApplicationKey"];
        private static readonly string SharedSecret = ConfigurationManager.AppSettings["SharedSecret"];

        public static int Main(string[] args)
        {
            if (args.Length > 1 && args[0] == "launch")
            {
                Console.WriteLine(Launch(args[1], args.Skip(2)));
                return 0;
            }

            if (args.Length > 0)
            {
                Console.Error.WriteLine("usage: AlvemexPlatform.exe [launch <tool page URL> [name=value ...]]");
                return 2;
            }

            Serve(ConfigurationManager.AppSettings["BaseAddress"]);
            return 0;
        }

        /// <summary>
        /// The tool page's URL with the parameters, Timestamp (UTC now) and Encoding=utf8, signed with the MD5 of that URL, URL-decoded, followed by the shared secret.
        /// </summary>
        private static string Launch(string pageUrl, IEnumerable<string> parameters)
        {
            var query = parameters.Select(p => p.Split(new[] { '=' }, 2))
                .Select(p => p[0] + "=" + HttpUtility.UrlEncode(p.Length > 1 ? p[1] : string.Empty))
                .Concat(new[] { "Timestamp=" + HttpUtility.UrlEncode(DateTime.UtcNow.ToString("s")), "Encoding=utf8" });
            var url = pageUrl + (pageUrl.Contains("?") ? "&" : "?") + string.Join("&", query);
            return url + "&Signature=" + Md5(HttpUtility.UrlDecode(url, Encoding.UTF8) + SharedSecret);
        }

        private static void Serve(string baseAddress)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(baseAddress);
            listener.Start();
            Console.WriteLine("Alvemex platform stand-in serving " + baseAddress + "OrganizationsForCurrentUser");
            while (true)
            {
                var context = listener.GetContext();
                using (var response = context.Response)
                {
                    var sessionId = AuthorizedSessionId(context.Request.Headers["Authorization"]);
                    var organizations = sessionId == null ? null : ReadOrganizations(sessionId);
                    Console.WriteLine("{0} {1} session {2}", context.Request.HttpMethod, context.Request.Url.AbsolutePath, sessionId ?? "refused");
                    if (context.Request.HttpMethod != "GET" || context.Request.Url.AbsolutePath != new Uri(baseAddress).AbsolutePath + "OrganizationsForCurrentUser")
                    {
                        response.StatusCode = 404;
                    }
                    else if (organizations == null || organizations.Count == 0)
                    {
                        response.StatusCode = 401;
                        response.StatusDescription = "Unauthorized";
                    }
                    else
                    {
                        response.ContentType = "application/xml; charset=utf-8";
                        WriteOrganizations(response.OutputStream, organizations);
                    }
                }
            }
        }

        /// <summary>
        /// Checks ApplicationKey#SessionId#TimeStamp#Hash, where Hash is the MD5 of ApplicationKey + SharedSecret + SessionId + TimeStamp.
        /// </summary>
        /// <returns>The session id, or null when the header is not the registered tool's.</returns>
        private static string AuthorizedSessionId(string authorization)
        {
            var parts = (authorization ?? string.Empty).Split('#');
            if (parts.Length != 4 || parts[0] != ApplicationKey || parts[3] != Md5(parts[0] + SharedSecret + parts[1] + parts[2]))
            {
                return null;
            }

            return parts[1];
        }

        private static List<string[]> ReadOrganizations(string sessionId)
        {
            var dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DataFile"]);
            return File.ReadAllLines(dataFile)
                .Where(line => !line.StartsWith("#"))
                .Select(line => line.Split('\t'))
                .Where(fields => fields.Length == 5 && fields[0] == sessionId)
                .ToList();
        }

        /// <summary>
        /// Writes the organizations as the DataContract XML of the platform's Organizations list; members in contract order.
        /// </summary>
        private static void WriteOrganizations(Stream stream, IEnumerable<string[]> organizations)
        {
            using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("ArrayOfOrganization");
                foreach (var fields in organizations)
                {
                    writer.WriteStartElement("Organization");
                    writer.WriteElementString("HierarchyId", fields[1]);
                    if (fields[4].Length > 0)
                    {
                        writer.WriteElementString("LegalId", fields[4]);
                    }

                    writer.WriteElementString("Title", fields[2]);
                    writer.WriteElementString("Type", fields[3]);
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }
        }

        private static string Md5(string input)
        {
            using (var md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
            }
        }
    }
}
