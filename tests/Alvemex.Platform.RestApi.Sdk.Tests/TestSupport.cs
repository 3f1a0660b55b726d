namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Marks a module initializer; .NET Framework does not declare this attribute, the compiler only needs its name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Alvemex.Platform.RestApi.Sdk.Tests
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;

    /// <summary>
    /// Runs pages as ASP.NET does, with one user's session state, and signs launch URLs as the platform does.
    /// </summary>
    public class Browser
    {
        /// <summary>
        /// Null when the key is absent; Launch then hashes the URL with nothing appended.
        /// </summary>
        public static readonly string SharedSecret = ConfigurationManager.AppSettings["SharedSecret"];

        /// <summary>
        /// Shared by every Run on this instance, so session values set on one page are seen by the
        /// next, as for one user.
        /// </summary>
        private readonly SessionStateItemCollection _items = new SessionStateItemCollection();

        /// <summary>
        /// Makes this domain the ASP.NET application rooted at the test's output folder, as Mono's ASP.NET hosts do, so that
        /// ConfigurationManager reads its Web.config (the App.config copied) once System.Web has taken over configuration.
        /// It runs when the test assembly loads, before System.Web reads any configuration.
        /// </summary>
        [ModuleInitializer]
        internal static void HostAspNetApplication()
        {
            AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
        }

        public static HttpContext Context(string url)
        {
            // Everything after the first '?' is the query; without one the query is empty.
            var query = url.Contains("?") ? url.Substring(url.IndexOf('?') + 1) : string.Empty;
            return new HttpContext(new HttpRequest(string.Empty, url, query), new HttpResponse(new StringWriter()));
        }

        /// <summary>
        /// Processes a new page of type TPage for the URL, running the test's code on its Load; returns what that threw, or null.
        /// </summary>
        public Exception Run<TPage>(string url, Action<TPage> onLoad)
            where TPage : Page, new()
        {
            var context = Context(url);
            // A new container per request wraps the same items, with a 20-minute timeout and
            // cookieless session IDs.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(
                "session", _items, new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseUri, SessionStateMode.InProc, false));
            var page = new TPage();
            page.Load += (sender, e) => onLoad(page);
            try
            {
                page.ProcessRequest(context);
                return null;
            }
            catch (HttpUnhandledException ex)
            {
                // ASP.NET wraps what the page throws in HttpUnhandledException; the inner
                // exception is the test's own. Any other exception propagates to the caller.
                return ex.InnerException;
            }
        }

        public Exception Run(string url, Action<Page> onLoad)
        {
            return Run<Page>(url, onLoad);
        }

        public static string Md5(string input)
        {
            using (var md5 = MD5.Create())
            {
                // Lowercase hex with no dashes, always 32 characters.
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", string.Empty).ToLowerInvariant();
            }
        }

        /// <summary>
        /// The platform's launch URL: the page with the parameters, Timestamp and Encoding=utf8, signed with the MD5 of the URL-decoded URL followed by the shared secret.
        /// </summary>
        public static string Launch(string pageUrl, string query, DateTime timestampUtc, string sharedSecret)
        {
            var url = string.Format("{0}?{1}&Timestamp={2}&Encoding=utf8", pageUrl, query, HttpUtility.UrlEncode(timestampUtc.ToString("s")));
            // The hash covers the decoded URL, so the escaped Timestamp colons are hashed as plain
            // ':' while the returned URL keeps them escaped.
            return url + "&Signature=" + Md5(HttpUtility.UrlDecode(url, Encoding.UTF8) + sharedSecret);
        }

        public static string Launch(string pageUrl, string query)
        {
            return Launch(pageUrl, query, DateTime.UtcNow, SharedSecret);
        }
    }
}
