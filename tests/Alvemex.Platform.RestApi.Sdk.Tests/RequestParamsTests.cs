/*
 * Tests for a typed parameter class that RequestParamsHandler writes to and reads from query
 * strings. The tests check that attributes change how a property's key or value is written, that
 * values which do not parse leave properties unset, and that pages and handlers read the same
 * values from a request. They also check signing: the signature is the lowercase MD5 of the query
 * string without Signature, followed by the secret. A signature is accepted only if nothing
 * changed, the secret matches and the timestamp is within the allowed age.
 */
namespace Alvemex.Platform.RestApi.Sdk.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Web;
    using Alvemex.Platform.RestApi.Sdk.Common;
    using Alvemex.Platform.RestApi.Sdk.Common.Attributes;
    using Alvemex.Platform.RestApi.Sdk.Common.Entities;
    using Xunit;

    /// <summary>
    /// A parameter set with one property of each kind under test: nullable int, short and flags
    /// enum, a bool, and three strings that each carry a different attribute.
    /// </summary>
    public class EditRequestParams : IRequestParamsWithSignature
    {
        /// <summary>
        /// This page URL starts the built query string, and GetAbsoluteUrl replaces its leading ~
        /// with the given authority.
        /// </summary>
        public string PageUrl
        {
            get { return "~/Tool/Edit.aspx"; }
        }

        public int? LearningObjectId { get; set; }

        [MakeLowerCase]
        public string UserName { get; set; }

        [SimpleKey(Key = "lang")]
        public string Language { get; set; }

        [UseHash]
        public string Note { get; set; }

        public LearningObjectInstancePermissions? Permissions { get; set; }

        public bool ReadOnly { get; set; }

        public short? Priority { get; set; }

        /// <summary>
        /// NewParams leaves Signature and TimeStamp unset; the signing calls fill Signature, and
        /// one test sets TimeStamp itself.
        /// </summary>
        public string Signature { get; set; }

        public string TimeStamp { get; set; }
    }

    public class EditPage : ParameterizedPage<EditRequestParams>
    {
    }

    /// <summary>
    /// The settable HttpContext lets a test run the handler with no context first and then with one
    /// made from a URL.
    /// </summary>
    public class EditHandler : ParametrizedBaseHandler<EditRequestParams>
    {
        public HttpContext HttpContext { get; set; }

        protected override HttpContext Context
        {
            get { return HttpContext; }
        }
    }

    public class RequestParamsTests
    {
        private const string Secret = "s3cret";

        /// <summary>
        /// Each call returns a new instance, so a test that signs or changes it cannot affect
        /// another test. The Note value mixes non-ASCII letters with &amp;, = and ?, so it cannot
        /// travel in a query string without encoding.
        /// </summary>
        private static EditRequestParams NewParams()
        {
            return new EditRequestParams
            {
                LearningObjectId = 7,
                UserName = "Ann Lee",
                Language = "nb-NO",
                Note = "æ & ø=?",
                Permissions = LearningObjectInstancePermissions.Read | LearningObjectInstancePermissions.Participate,
                ReadOnly = true,
                Priority = 3
            };
        }

        /// <summary>
        /// Compares every value property but leaves out Signature and TimeStamp, which only the
        /// signing tests set.
        /// </summary>
        private static void AssertSameParams(EditRequestParams expected, EditRequestParams actual)
        {
            Assert.Equal(expected.LearningObjectId, actual.LearningObjectId);
            Assert.Equal(expected.UserName, actual.UserName);
            Assert.Equal(expected.Language, actual.Language);
            Assert.Equal(expected.Note, actual.Note);
            Assert.Equal(expected.Permissions, actual.Permissions);
            Assert.Equal(expected.ReadOnly, actual.ReadOnly);
            Assert.Equal(expected.Priority, actual.Priority);
        }

        private static Dictionary<string, string> ReadQuery(string url)
        {
            // When the URL has no '?', IndexOf returns -1 and the +1 makes the whole string the
            // query.
            var query = HttpUtility.ParseQueryString(url.Substring(url.IndexOf('?') + 1));
            // Each Dictionary key keeps the case it has in the URL, so key-case assertions hold; a
            // repeated key yields its values joined by commas.
            return query.AllKeys.ToDictionary(key => key, key => query[key]);
        }

        [Fact]
        public void QueryStringCarriesTypedParamsUnderTheirKeysAndReadsThemBack()
        {
            var requestParams = NewParams();

            var url = RequestParamsHandler.GetQueryString(requestParams);

            // The keys are sorted, so lang comes before LearningObjectId. The UserName key is
            // lower-cased to username while its value keeps its case.
            Assert.StartsWith("~/Tool/Edit.aspx?lang=nb-NO&LearningObjectId=7&", url);
            var query = ReadQuery(url);
            Assert.Equal("Ann Lee", query["username"]);
            Assert.Equal("nb-NO", query["lang"]);
            Assert.NotEqual(requestParams.Note, query["Note"]);
            Assert.False(query.ContainsKey("Signature"));
            Assert.Equal(query.Keys.OrderBy(k => k), query.Keys);
            AssertSameParams(requestParams, RequestParamsHandler.GetParams<EditRequestParams>(url));
        }

        [Fact]
        public void AbsoluteUrlPutsThePageUnderTheAuthority()
        {
            var requestParams = NewParams();

            var url = RequestParamsHandler.GetAbsoluteUrl(requestParams, "http://tool.example:8080");

            Assert.StartsWith("http://tool.example:8080/Tool/Edit.aspx?lang=", url);
            AssertSameParams(requestParams, RequestParamsHandler.GetParams<EditRequestParams>(url));
        }

        [Fact]
        public void ValuesThatDoNotParseAreLeftUnset()
        {
            // The page part before '?' is ignored. The bad ReadOnly value leaves the default
            // false, and %25%25 decodes to %%, which the Note reader rejects.
            var requestParams = RequestParamsHandler.GetParams<EditRequestParams>("x?LearningObjectId=seven&Permissions=Everything&ReadOnly=maybe&Note=%25%25");

            Assert.Null(requestParams.LearningObjectId);
            Assert.Null(requestParams.Permissions);
            Assert.False(requestParams.ReadOnly);
            Assert.Null(requestParams.Note);
        }

        [Fact]
        public void PagesAndHandlersReadTheirRequestParamsFromTheQueryString()
        {
            // Split('?')[1] keeps only the query, which is then put under an absolute URL that
            // ASP.NET can parse.
            var url = "http://tool.example/Tool/Edit.aspx?" + EditPage.GetQueryString(NewParams()).Split('?')[1];
            EditRequestParams fromPage = null;

            // Run returns null when the page processed without throwing, and its Load handler has
            // captured RequestParams.
            Assert.Null(new Browser().Run<EditPage>(url, page => fromPage = page.RequestParams));

            AssertSameParams(NewParams(), fromPage);
            Assert.Equal("~/Tool/Edit.aspx", EditPage.PageUrl);
            var handler = new EditHandler();
            // With no context set, Context returns null and reading RequestParams throws.
            Assert.Throws<ArgumentNullException>(() => handler.RequestParams);
            handler.HttpContext = Browser.Context(url);
            AssertSameParams(NewParams(), handler.RequestParams);
        }

        [Fact]
        public void SignRequestSignsTheQueryStringWithoutPageUrlAndSignatureFollowedByTheSecret()
        {
            var requestParams = NewParams();

            RequestParamsHandler.SignRequest(requestParams, Secret);

            // Whatever SignRequest filled in, apart from Signature itself, is part of the signed
            // text.
            var unsigned = RequestParamsHandler.GetQueryString(requestParams, new List<string> { "Signature" }).Split('?')[1];
            Assert.Equal(Browser.Md5(unsigned + Secret), requestParams.Signature);
            Assert.True(RequestParamsHandler.IsSignatureValid(Secret, requestParams, 5));
        }

        [Fact]
        public void SignedQueryStringIsValidOnlyUnchangedWithTheSameSecretAndInTime()
        {
            var requestParams = NewParams();
            RequestParamsHandler.SignRequest(requestParams, Secret);
            var query = ReadQuery(RequestParamsHandler.GetQueryString(requestParams));

            Assert.True(RequestParamsHandler.IsSignatureValid(Secret, query, 5));
            Assert.False(RequestParamsHandler.IsSignatureValid("other", query, 5));

            // Changing one value, for example lang from nb-NO to en-GB, must make the unchanged
            // signature fail.
            var changed = new Dictionary<string, string>(query) { ["lang"] = "en-GB" };
            Assert.False(RequestParamsHandler.IsSignatureValid(Secret, changed, 5));

            var unsigned = new Dictionary<string, string>(query);
            unsigned.Remove("Signature");
            Assert.False(RequestParamsHandler.IsSignatureValid(Secret, unsigned, 5));

            requestParams.TimeStamp = DateTime.UtcNow.AddMinutes(-6).ToString("s");
            // Clearing Signature keeps it out of the query string, so the next line signs the same
            // text that SignRequest would sign.
            requestParams.Signature = null;
            requestParams.Signature = Browser.Md5(RequestParamsHandler.GetQueryString(requestParams).Split('?')[1] + Secret);
            // A signature made 6 minutes ago is rejected with a limit of 5 and accepted with 7, so
            // the third argument is the allowed age in minutes.
            Assert.False(RequestParamsHandler.IsSignatureValid(Secret, ReadQuery(RequestParamsHandler.GetQueryString(requestParams)), 5));
            Assert.False(RequestParamsHandler.IsSignatureValid(Secret, requestParams, 5));
            Assert.True(RequestParamsHandler.IsSignatureValid(Secret, requestParams, 7));
        }

        [Fact]
        public void FillParametersAndSignRequestTakesValuesByPropertyNameAndSigns()
        {
            var requestParams = new EditRequestParams();
            // The values are keyed by property name, so it is Language here, not lang. The Unknown
            // entry matches no property and is passed over without error.
            var values = new NameValueCollection { { "LearningObjectId", "7" }, { "Language", "nb-NO" }, { "ReadOnly", "true" }, { "Permissions", "Read" }, { "Unknown", "x" } };

            RequestParamsHandler.FillParmetersAndSignRequest(requestParams, values, Secret);

            Assert.Equal(7, requestParams.LearningObjectId);
            Assert.Equal("nb-NO", requestParams.Language);
            Assert.True(requestParams.ReadOnly);
            Assert.Equal(LearningObjectInstancePermissions.Read, requestParams.Permissions);
            Assert.True(RequestParamsHandler.IsSignatureValid(Secret, requestParams, 5));
            // Changing a property after signing must make the stored signature fail.
            requestParams.LearningObjectId = 8;
            Assert.False(RequestParamsHandler.IsSignatureValid(Secret, requestParams, 5));
        }
    }
}
