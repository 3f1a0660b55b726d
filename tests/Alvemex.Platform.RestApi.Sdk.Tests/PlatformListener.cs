/*
 * Acts as the platform in tests: an xUnit class fixture listens on the first client endpoint
 * address in App.config and serves requests on a background thread until Dispose. Each
 * Authorization header is split into ApplicationKey#SessionId#TimeStamp#Hash and checked with the
 * MD5 rule. Fixed session ids select canned failures. DELETE requests are recorded without
 * checking and get no failure status.
 */
namespace Alvemex.Platform.RestApi.Sdk.Tests
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Net;
    using System.Runtime.Serialization;
    using System.ServiceModel.Configuration;
    using System.Threading;
    using Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities;

    /// <summary>
    /// Answers OrganizationsForCurrentUser on the client endpoint's address of App.config, as the platform does,
    /// and keeps the route and body of the last DELETE.
    /// </summary>
    public sealed class PlatformListener : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        /// <summary>
        /// Written by the server thread and read by tests after their call returns. It holds the
        /// path, a space, then the raw body.
        /// </summary>
        public string Deleted { get; private set; }

        public PlatformListener()
        {
            var client = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            // HttpListener accepts only prefixes ending in '/', so the configured address must end
            // with one.
            _listener.Prefixes.Add(client.Endpoints[0].Address.ToString());
            _listener.Start();
            // A background thread does not keep the test process alive while GetContext is still
            // blocked.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    // An HttpListenerException, as when Dispose has closed the listener, ends
                    // serving.
                    return;
                }

                using (var response = context.Response)
                {
                    var auth = (context.Request.Headers["Authorization"] ?? string.Empty).Split('#');
                    // When authorized is false, || stops before auth[1] is read below, so the
                    // later branches only index a four-part header.
                    var authorized = auth.Length == 4 && auth[0] == ConfigurationManager.AppSettings["ApplicationKey"]
                        && auth[3] == Browser.Md5(auth[0] + Browser.SharedSecret + auth[1] + auth[2]);
                    if (context.Request.HttpMethod == "DELETE")
                    {
                        Deleted = context.Request.Url.AbsolutePath + " " + new StreamReader(context.Request.InputStream).ReadToEnd();
                    }
                    else if (!authorized || !context.Request.Url.AbsolutePath.EndsWith("/OrganizationsForCurrentUser") || auth[1] == "unknown")
                    {
                        // A bad header, any other path and the session "unknown" all get 401
                        // Unauthorized.
                        Fail(response, 401, "Unauthorized");
                    }
                    else if (auth[1] == "gone")
                    {
                        // Same 401 status; only this description lets the SDK raise
                        // ObjectNotExistOrAccessDeniedException instead of SecurityException.
                        Fail(response, 401, "Object does not exist or access is denied");
                    }
                    else if (auth[1] == "bad")
                    {
                        // The 406 status, with this description, comes out of the SDK as an
                        // ArgumentException carrying the same text.
                        Fail(response, 406, "Session id is malformed");
                    }
                    else
                    {
                        response.ContentType = "application/xml; charset=utf-8";
                        // Of these four, the two schools carry LegalIds, and the school-info test
                        // expects only them back.
                        new DataContractSerializer(typeof(Organizations)).WriteObject(response.OutputStream, new Organizations
                        {
                            new Organization { HierarchyId = 1, Title = "Site", Type = OrganizationType.Site },
                            new Organization { HierarchyId = 10, Title = "North School", Type = OrganizationType.School, LegalId = "NO-10" },
                            new Organization { HierarchyId = 30, Title = "Class 3A", Type = OrganizationType.Course },
                            new Organization { HierarchyId = 11, Title = "South School", Type = OrganizationType.School, LegalId = "NO-11" }
                        });
                    }
                }
            }
        }

        private static void Fail(HttpListenerResponse response, int status, string description)
        {
            // The description carries the message that the tests expect in the SDK's exceptions.
            response.StatusCode = status;
            response.StatusDescription = description;
        }

        public void Dispose()
        {
            // Closing makes IsListening false and ends Serve's loop.
            _listener.Close();
        }
    }
}
