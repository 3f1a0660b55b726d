/*
 * Tests the SDK's launch handling end to end. Browser signs launch URLs, and they are validated
 * against the shared secret and a five-minute lifetime. InitApiSession and the getters run inside
 * simulated page requests, and the PlatformListener fixture answers the calls they make to the
 * platform. Browser.Run returns the exception a page action threw, or null, so tests can assert on
 * both success and rejection. One Browser keeps state across its Run calls, which is how a later
 * request reads the session that a launch request stored.
 */
namespace Alvemex.Platform.RestApi.Sdk.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security;
    using System.ServiceModel;
    using System.ServiceModel.Security;
    using Alvemex.Platform.RestApi.Sdk.Common;
    using Alvemex.Platform.RestApi.Sdk.Common.Entities;
    using Alvemex.Platform.RestApi.Sdk.Common.Exceptions;
    using Alvemex.Platform.RestApi.Sdk.LearningToolApp;
    using Xunit;

    public class CommunicationHelperTests : IClassFixture<PlatformListener>
    {
        private const string Page = "http://tool.example/Default.aspx";
        private const string Instance = "LearningObjectId=5&LearningObjectInstanceId=9&Version=Published";
        /// <summary>
        /// Permissions=Read%2C+Participate decodes to "Read, Participate", which GetPermissions
        /// turns into the Read | Participate flags asserted below.
        /// </summary>
        private const string Launch = "ApiSessionId=s1&" + Instance + "&Permissions=Read%2C+Participate&CustomerId=3&FirstName=Kari&Language=nb&OpenedFromCourse=false";

        private readonly PlatformListener _platform;

        public CommunicationHelperTests(PlatformListener platform)
        {
            _platform = platform;
        }

        /// <summary>
        /// Copies DefaultSettings except RetrieveSchoolInfo, which it turns on. InitApiSession then
        /// asks the platform for the user's organizations and fills UserInfo.Schools from them.
        /// </summary>
        private class SchoolInfoSettings : IApplicationSettings
        {
            private readonly DefaultSettings _settings = new DefaultSettings();

            public string SharedSecret => _settings.SharedSecret;

            public string ApplicationKey => _settings.ApplicationKey;

            public int RequestLifetimeInMinutes => _settings.RequestLifetimeInMinutes;

            public bool RetrieveSchoolInfo => true;
        }

        /// <summary>
        /// The 5 is the request lifetime, so a timestamp six minutes old is rejected below. The
        /// params are parsed from the same URL that is checked.
        /// </summary>
        private static void Validate(string url)
        {
            CommunicationHelper.ValidateQueryString(url, Browser.SharedSecret, 5, RequestParamsHandler.GetParams<ViewLearningToolRequestParams>(url));
        }

        /// <summary>
        /// Returns the message of the SecurityAccessDeniedException that validation must throw; any
        /// other outcome fails the test.
        /// </summary>
        private static string Rejection(string url)
        {
            return Assert.Throws<SecurityAccessDeniedException>(() => Validate(url)).Message;
        }

        [Fact]
        public void LaunchUrlSignedByThePlatformIsValid()
        {
            Validate(Browser.Launch(Page, Launch));
        }

        [Fact]
        public void LaunchUrlIsRejectedWhenChangedSignedWithAnotherSecretOrOutOfTime()
        {
            var url = Browser.Launch(Page, Launch);

            // Editing a parameter after signing changes the hashed query string, so the stored
            // Signature no longer matches.
            Assert.Equal("Signature is invalid.", Rejection(url.Replace("CustomerId=3", "CustomerId=4")));
            Assert.Equal("Signature is invalid.", Rejection(Browser.Launch(Page, Launch, DateTime.UtcNow, "other")));
            // Cutting the URL at &Signature= leaves it unsigned.
            Assert.Equal("Signature is not specified.", Rejection(url.Substring(0, url.IndexOf("&Signature="))));
            // Timestamp=, now renamed, is also part of the signed text, yet the error names the
            // timestamp, so its presence is checked before the signature.
            Assert.Equal("Timestamp is not specified.", Rejection(url.Replace("&Timestamp=", "&Time=")));
            Assert.StartsWith("Query string has an invalid timestamp", Rejection(Browser.Launch(Page, Launch, DateTime.UtcNow.AddMinutes(-6), Browser.SharedSecret)));
        }

        [Fact]
        public void LaunchUrlIsValidOnAPortThatTheSignerLeftOut()
        {
            // The signer hashed the URL without a port. Adding :8080 still validates, while a
            // changed parameter is still caught.
            var url = Browser.Launch(Page, Launch).Replace("tool.example/", "tool.example:8080/");

            Validate(url);
            Assert.Equal("Signature is invalid.", Rejection(url.Replace("CustomerId=3", "CustomerId=4")));
        }

        [Fact]
        public void InitApiSessionKeepsTheSessionOfTheLaunchedInstance()
        {
            var browser = new Browser();
            // The launch stores session s1 for learning object 5, instance 9.
            Assert.Null(browser.Run(Browser.Launch(Page, Launch), page => CommunicationHelper.InitApiSession(page, new DefaultSettings())));

            ApiSession apiSession = null, otherInstanceSession = null;
            string apiSessionId = null, version = null;
            LearningObjectInstancePermissions? permissions = null;
            ShareableObjectVersionStatus? status = null;
            bool? openedFromCourse = null;
            int? learningObjectId = null, instanceId = null;
            UserInfo userInfo = null;
            // This second request has neither ApiSessionId nor Signature. It names the same
            // instance, so the getters read back the stored session, and Language=en replaces the
            // launch's nb through UpdateUserLanguageInExistingApiSession.
            Assert.Null(browser.Run(Page + "?" + Instance + "&Language=en", page =>
            {
                apiSession = CommunicationHelper.GetApiSession(page);
                apiSessionId = CommunicationHelper.GetApiSessionId(page);
                permissions = CommunicationHelper.GetPermissions(page);
                learningObjectId = CommunicationHelper.GetLearningObjectId(page);
                instanceId = CommunicationHelper.GetLearningObjectInstanceId(page);
                version = CommunicationHelper.GetVersion(page);
                status = CommunicationHelper.GetVersionStatus(page);
                openedFromCourse = CommunicationHelper.GetOpenedFromCourse(page);
                CommunicationHelper.UpdateUserLanguageInExistingApiSession(page);
                userInfo = CommunicationHelper.GetUserInfo(page);
            }));
            // Instance 10 was never launched, so no session is found for it, as asserted at the
            // end.
            Assert.Null(browser.Run(Page + "?LearningObjectId=5&LearningObjectInstanceId=10", page => otherInstanceSession = CommunicationHelper.GetApiSession(page)));

            Assert.Equal("s1", apiSession.SessionId);
            Assert.Equal("s1", apiSessionId);
            Assert.Equal(new DefaultSettings().ApplicationKey, apiSession.ApplicationKey);
            // Hash is the MD5 of application key, shared secret, session id and TimeStamp, the
            // same rule PlatformListener checks.
            Assert.Equal(Browser.Md5(apiSession.ApplicationKey + Browser.SharedSecret + "s1" + apiSession.TimeStamp), apiSession.Hash);
            Assert.Equal(LearningObjectInstancePermissions.Read | LearningObjectInstancePermissions.Participate, permissions);
            Assert.Equal(5, learningObjectId);
            Assert.Equal(9, instanceId);
            Assert.Equal("Published", version);
            Assert.Equal(ShareableObjectVersionStatus.Published, status);
            Assert.False(openedFromCourse);
            Assert.Equal("Kari", userInfo.FirstName);
            Assert.Equal("en", userInfo.Language);
            Assert.Equal(3, userInfo.CustomerId);
            Assert.Equal(UserRole.Learner, userInfo.Role);
            // DefaultSettings leaves Schools unset here, unlike the SchoolInfoSettings test.
            Assert.Null(userInfo.Schools);
            Assert.Null(otherInstanceSession);
        }

        [Fact]
        public void InitApiSessionAndGettersRejectALaunchWithoutRequiredParameters()
        {
            var browser = new Browser();

            // Browser signs whatever parameters it gets, so this launch passes the signature check
            // and fails only for the missing ApiSessionId.
            var error = browser.Run(Browser.Launch(Page, Launch.Replace("ApiSessionId=s1&", string.Empty)), page => CommunicationHelper.InitApiSession(page, new DefaultSettings()));

            Assert.Equal("ApiSessionId is not specified in the querystring.", error.Message);
            // The getters read the current query string: a missing Version gives this message, and
            // a missing LearningObjectId gives an ArgumentException.
            Assert.Equal("Version is not specified.", browser.Run(Page + "?LearningObjectId=5", page => CommunicationHelper.GetVersion(page)).Message);
            Assert.IsType<ArgumentException>(browser.Run(Page + "?Version=1", page => CommunicationHelper.GetLearningObjectId(page)));
        }

        [Fact]
        public void InitApiSessionTakesTheUsersSchoolsFromThePlatform()
        {
            var browser = new Browser();
            UserInfo userInfo = null;

            Assert.Null(browser.Run(Browser.Launch(Page, Launch), page =>
            {
                CommunicationHelper.InitApiSession(page, new SchoolInfoSettings());
                userInfo = CommunicationHelper.GetUserInfo(page);
            }));

            // Of PlatformListener's four organizations, only the two schools come back, with
            // HierarchyId as SchoolId, e.g. "10 NO-10".
            Assert.Equal(new[] { "10 NO-10", "11 NO-11" }, userInfo.Schools.Select(s => s.SchoolId + " " + s.LegalId));
        }

        [Fact]
        public void PlatformRefusalsComeOutAsTheSdksExceptions()
        {
            // PlatformListener answers "unknown" with 401 Unauthorized, "gone" with 401 and
            // another description, and "bad" with 406; the SDK must raise a different exception
            // for each.
            Func<string, Exception> init = sessionId => new Browser().Run(
                Browser.Launch(Page, Launch.Replace("ApiSessionId=s1", "ApiSessionId=" + sessionId)),
                page => CommunicationHelper.InitApiSession(page, new SchoolInfoSettings()));

            Assert.IsType<SecurityException>(init("unknown"));
            var denied = Assert.IsType<ObjectNotExistOrAccessDeniedException>(init("gone"));
            Assert.Equal("Object does not exist or access is denied", denied.Message);
            var notAcceptable = Assert.IsType<ArgumentException>(init("bad"));
            Assert.Equal("Session id is malformed", notAcceptable.Message);
        }

        [Fact]
        public void DeleteUserReportsSendsTheUserIdsToTheReportsRoute()
        {
            // "*" takes the single client endpoint from the config, the address PlatformListener
            // listens on. The channel sends no session header, and the listener records a DELETE
            // without checking it.
            using (var factory = new ChannelFactory<ILearningObjectService>("*"))
            {
                factory.CreateChannel().DeleteLearningObjectInstanceUserReports(new List<int> { 4, 6 }, "5", "9");
            }

            // The route carries learning object 5 and instance 9 before /Reports, and the body
            // lists the user ids as int elements.
            Assert.Matches("^/platform/learningObjects/5/instances/9/Reports .*<int>4</int><int>6</int>", _platform.Deleted);
        }
    }
}
