/*
 * Handles the signed query string that a learning tool page receives. It checks the timestamp and
 * signature, then stores the API session, permissions and user details in ASP.NET session state.
 * Per-instance values are keyed by learning object id and instance id, so different
 * object/instance pairs do not overwrite each other. Later requests read those values back through
 * getters that rebuild the same key from the current request's query parameters. InitApiSession
 * must run first, because the getters that cast directly throw when nothing was stored. UserInfo
 * is the only value kept under a single unscoped key, so the most recent initialisation replaces
 * it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Alvemex.Platform.RestApi.Sdk.Common;
using Alvemex.Platform.RestApi.Sdk.Common.Entities;
using Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities;
using OrganizationType = Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities.OrganizationType;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp
{
  public static class CommunicationHelper
  {
    /// <summary>
    /// The full absolute URI is validated, because the signature check hashes the whole URL and not
    /// just the query part. Nothing is stored unless validation returns without throwing.
    /// </summary>
    public static void InitApiSession(Page page, IApplicationSettings settings)
    {
      var parameters = GetParams(page);
      ValidateQueryString(page.Request.Url.AbsoluteUri, settings.SharedSecret, settings.RequestLifetimeInMinutes, parameters);
      StoreParametersToSession(parameters, page.Session, settings.ApplicationKey, settings.SharedSecret, settings.RetrieveSchoolInfo);
    }

    /// <summary>
    /// Changes only the language of the UserInfo already stored. A missing or empty Language
    /// parameter leaves it untouched, and nothing happens when no UserInfo exists.
    /// </summary>
    public static void UpdateUserLanguageInExistingApiSession(Page page)
    {
      var parameters = GetParams(page);
      if (!string.IsNullOrEmpty(parameters.Language))
      {
        UpdateUserInfoLanguageInExistingSession(parameters.Language, page.Session);
      }
    }

    public static int GetLearningObjectId(Page page)
    {
      return GetLearningObjectId(page.Request);
    }

    /// <summary>
    /// Throws ArgumentException when the query string lacks the id. This also makes every
    /// session-key getter below throw for such requests.
    /// </summary>
    public static int GetLearningObjectId(HttpRequest request)
    {
      var id = GetParams(request).LearningObjectId;

      if (!id.HasValue)
      {
        throw new ArgumentException(ErrorMessages.LearningObjectIdNotSpecified);
      }

      return id.Value;
    }

    /// <summary>
    /// A missing parameter counts as false here, and likewise in UsingReadOnlyMode.
    /// </summary>
    public static bool GetIsCommonAddPageUsed(Page page)
    {
      var isCommonAddPageUsed = GetParams(page.Request).IsCommonAddPageUsed;
      return isCommonAddPageUsed.HasValue && isCommonAddPageUsed.Value;
    }

    public static int GetLearningObjectInstanceId(Page page)
    {
      return GetLearningObjectInstanceId(page.Request);
    }

    public static int GetLearningObjectInstanceId(HttpRequest request)
    {      
      var instanceId = GetParams(request).LearningObjectInstanceId;

      if (!instanceId.HasValue)
      {
        throw new ArgumentException(ErrorMessages.LearningObjectInstanceIdNotSpecified);
      }

      return instanceId.Value;
    }

    public static bool UsingReadOnlyMode(Page page)
    {
      var readOnly = GetParams(page.Request).ReadOnly;
      return readOnly.HasValue && readOnly.Value;
    }

    public static string GetVersion(Page page)
    {
      var version = GetParams(page).Version;

      if (string.IsNullOrEmpty(version))
      {
        throw new ArgumentException(ErrorMessages.VersionNotSpecified);
      }

      return version;
    }
    
    /// <summary>
    /// Unlike the other session reads, a missing entry or a non-bool entry defaults to true.
    /// </summary>
    public static bool GetOpenedFromCourse(Page page)
    {
      return (page.Session[GetSessionKey(page, SessionKeys.OpenedFromCourse)] as bool?) ?? true;
    }

    /// <summary>
    /// Parses the same Version query value as an enum, ignoring case, so numeric strings parse too.
    /// A missing or unparsable value falls back to Draft.
    /// </summary>
    public static ShareableObjectVersionStatus GetVersionStatus(Page page)
    {
      ShareableObjectVersionStatus status;
      if (!Enum.TryParse(GetParams(page.Request).Version, true, out status))
      {
        return ShareableObjectVersionStatus.Draft;
      }

      return status;
    }

    /// <summary>
    /// Direct unboxing cast: this throws when nothing was stored under the key for this
    /// object/instance, as does GetOpenedForPreviewFromLibrary.
    /// </summary>
    public static bool GetSupportsVersioning(Page page)
    {
      return (bool)page.Session[GetSessionKey(page, SessionKeys.SupportVersioning)];
    }

    public static bool GetOpenedForPreviewFromLibrary(Page page)
    {
      return (bool)page.Session[GetSessionKey(page, SessionKeys.OpenedForPreview)];
    }

    public static string ExtraQueryParams(Page page)
    {
      return GetParams(page).ExtraQueryParams;
    }

    public static ApiSession GetApiSession(Page page)
    {
      return GetApiSession(page.Request, page.Session);
    }

    /// <summary>
    /// Returns null when no ApiSession was stored for this request's object/instance pair.
    /// </summary>
    public static ApiSession GetApiSession(HttpRequest request, HttpSessionState session)
    {
      return session[GetSessionKey(request, SessionKeys.ApiSession)] as ApiSession;
    }

    public static string GetApiSessionId(Page page)
    {
      return page.Session[GetSessionKey(page, SessionKeys.ApiSessionId)] as string;
    }

    public static LearningObjectInstancePermissions GetPermissions(Page page)
    {
      return (LearningObjectInstancePermissions)page.Session[GetSessionKey(page, SessionKeys.Permissions)];
    }

    public static LearningObjectInstancePermissions GetPermissions(HttpRequest request, HttpSessionState session)
    {
      return (LearningObjectInstancePermissions)session[GetSessionKey(request, SessionKeys.Permissions)];
    }

    /// <summary>
    /// This overload takes explicit ids for callers that have no HttpRequest, and builds the same
    /// key format.
    /// </summary>
    public static LearningObjectInstancePermissions GetPermissions(int learningObjectId, int learningObjectInstanceId, HttpSessionState session)
    {
      return (LearningObjectInstancePermissions)session[GetSessionKey(learningObjectId, learningObjectInstanceId, SessionKeys.Permissions)];
    }

    public static UserInfo GetUserInfo(Page page)
    {
      return GetUserInfo(page.Session);
    }

    public static UserInfo GetUserInfo(HttpSessionState session)
    {
      return session[SessionKeys.UserInfo] as UserInfo;
    }

    public static void ValidateQueryString(string queryString, string sharedSecret, int requestLifetimeInMinutes, ILearningToolRequestParams parameters)
    {
      if (string.IsNullOrEmpty(queryString))
      {
        throw new ArgumentNullException("queryString");
      }

      if (string.IsNullOrEmpty(sharedSecret))
      {
        throw new ArgumentNullException("sharedSecret");
      }

      if (parameters == null)
      {
        throw new ArgumentNullException("parameters");
      }

      if (string.IsNullOrEmpty(parameters.Timestamp))
      {
        throw new System.ServiceModel.Security.SecurityAccessDeniedException("Timestamp is not specified.");
      }

      DateTime timestamp;
      // AssumeUniversal treats a timestamp without a zone as UTC. The value is then normalised to
      // UTC before the window check.
      if (!DateTime.TryParse(parameters.Timestamp, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out timestamp))
      {
        throw new System.ServiceModel.Security.SecurityAccessDeniedException(
          "Query string has an invalid timestamp (check that UTC time is passed and that server time is correct)");
      }

      timestamp = timestamp.ToUniversalTime();
      // The window reaches both ways from now. For example, with a 10-minute lifetime at 12:00
      // UTC, timestamps from 11:50 through 12:10 pass.
      if (timestamp < DateTime.UtcNow.AddMinutes(-requestLifetimeInMinutes) ||
          timestamp > DateTime.UtcNow.AddMinutes(requestLifetimeInMinutes))
      {
        throw new System.ServiceModel.Security.SecurityAccessDeniedException(
          "Query string has an invalid timestamp (check that UTC time is passed and that server time is correct)");
      }

      if (string.IsNullOrEmpty(parameters.Signature))
      {
        throw new System.ServiceModel.Security.SecurityAccessDeniedException("Signature is not specified.");
      }

      // The signature is checked against URL-decoded text. Every exact '&Signature=value'
      // occurrence is cut out, and the shared secret is appended before hashing.
      queryString = HttpUtility.UrlDecode(queryString, Encoding.UTF8);
      var stringToHash = queryString.Replace(string.Format("&Signature={0}", parameters.Signature), string.Empty) + sharedSecret;

      string hash;
      // The hash encoding follows the request's Encoding parameter: UTF-8 when it equals
      // Constants.EncodingUtf8, otherwise Encoding.Default.
      if (Constants.EncodingUtf8.Equals(parameters.Encoding))
      {
        hash = CryptographyHelper.ComputeHash(stringToHash);
      }
      else
      {
        hash = CryptographyHelper.ComputeHash(stringToHash, Encoding.Default);
      }
              
      if (!HashEquals(hash, parameters.Signature))
      {
        //Check for a portNumber
        Regex r = new Regex(@"://.*?:(\d{1,5})/", RegexOptions.Singleline);
        Match m = r.Match(queryString);
        int portNumber;
        if (m.Groups.Count == 2 && int.TryParse(m.Groups[1].ToString(), out portNumber))
        {
          ValidateQueryString(queryString.Replace(String.Format(":{0}", portNumber), ""), sharedSecret, requestLifetimeInMinutes,parameters);
        }
        else
        {
          throw new System.ServiceModel.Security.SecurityAccessDeniedException("Signature is invalid.");
        }
      }
    }
    /// <summary>
    /// Length difference and each per-character XOR are ORed into diff, so the loop does not stop
    /// at the first differing character. The comparison is case-sensitive. Two nulls are equal; a
    /// single null is not.
    /// </summary>
    private static bool HashEquals(string expected, string actual)
    {
      if (expected == null || actual == null)
      {
        return expected == actual;
      }

      var diff = expected.Length ^ actual.Length;
      for (var i = 0; i < expected.Length && i < actual.Length; i++)
      {
        diff |= expected[i] ^ actual[i];
      }

      return diff == 0;
    }

    private static void UpdateUserInfoLanguageInExistingSession(string language, HttpSessionState session)
    {
      if (session[SessionKeys.UserInfo] is UserInfo)
      {
        var userInfo = (UserInfo)session[SessionKeys.UserInfo];
        userInfo.Language = language;
        session[SessionKeys.UserInfo] = userInfo;
      }
    }

    /// <summary>
    /// Every required parameter is checked, and the session and school lookup are built, before
    /// anything is written. A request that throws therefore leaves session state unchanged.
    /// </summary>
    private static void StoreParametersToSession(ViewLearningToolRequestParams parameters, HttpSessionState session, string applicationKey, string sharedSecret, bool retrieveSchoolInfo)
    {
      if (parameters.ApiSessionId == null)
      {
        throw new Exception("ApiSessionId is not specified in the querystring.");
      }

      if (!parameters.LearningObjectId.HasValue)
      {
        throw new Exception("LearningObjectId is not specified in the querystring.");
      }

      if (!parameters.LearningObjectInstanceId.HasValue)
      {
        throw new Exception("LearningObjectInstanceId is not specified in the querystring.");
      }

      if (parameters.Version == null)
      {
        throw new Exception("Version is not specified in the querystring.");
      }

      if (!parameters.Permissions.HasValue)
      {
        throw new Exception("Permissions is not specified in the querystring.");
      }

      if(!parameters.CustomerId.HasValue)
      {
        throw new Exception("CustomerId is not specified in the querystring.");
      }

      var apiSession = ConstructApiSession(parameters.ApiSessionId, applicationKey, sharedSecret);
      List<SchoolInfo> schools = null;
      // Uses the new ApiSession to ask the service for the user's organizations and keeps only
      // those of type School, mapping HierarchyId to SchoolId. When lookup is disabled, Schools
      // stays null rather than an empty list.
      if (retrieveSchoolInfo)
      {
        using (var client = new LearningObjectServiceClient(apiSession))
        {
          schools = new List<SchoolInfo>();
          var organizations = client.GetOrganisationsForCurrentUser();
          foreach (Organization organizationInfo in organizations)
          {
            if (organizationInfo.Type == OrganizationType.School)
            {
              schools.Add(new SchoolInfo {LegalId = organizationInfo.LegalId, SchoolId = organizationInfo.HierarchyId});
            }
          }
        }
      }

      // Absent optional values get defaults: Accessibility and Use12HTimeFormat become false,
      // UserId and PersonId become 0, and Role becomes Learner. CustomerId was required above, so
      // .Value cannot throw here.
      var userInfo = new UserInfo
      {
        Accessibility = parameters.Accessibility ?? false,
        FirstName =  parameters.FirstName,
        Language = parameters.Language,
        LastName = parameters.LastName,
        UserName = parameters.UserName,
        Email = parameters.Email,
        SyncKey = parameters.SyncKey,
        Mobile = parameters.Mobile,
        Locale = parameters.Locale,
        WindowsTimeZoneId = parameters.WindowsTimeZoneId,
        OlsonTimeZoneId = parameters.OlsonTimeZoneId,
        UserId = parameters.UserId ?? 0,
        PersonId = parameters.PersonId ?? 0,
        Use12HTimeFormat = parameters.Use12HTimeFormat ?? false,
        Encoding = parameters.Encoding,
        Custom1Id = parameters.Custom1Id,
        Custom2Id = parameters.Custom2Id,
        Custom3Id = parameters.Custom3Id,
        Custom4Id = parameters.Custom4Id,
        Custom5Id = parameters.Custom5Id,
        Custom1 = parameters.Custom1,
        Custom2 = parameters.Custom2,
        Custom3 = parameters.Custom3,
        Custom4 = parameters.Custom4,
        Custom5 = parameters.Custom5,
        XitiProfileId = parameters.XitiProfileId,
        XitiCollectiviteId = parameters.XitiCollectiviteId,
        XitiEstablishmentId = parameters.XitiEstablishmentId,
        CustomerId = parameters.CustomerId.Value,
        Schools = schools,
        Role = parameters.Role ?? UserRole.Learner,
        ContextRole = parameters.ContextRole,
        AllowedHtmlCodeLevel = parameters.AllowedHtmlCodeLevel,
        CountryCode = parameters.CountryCode,
        IsExtensionManager = parameters.IsExtensionManager,
        EducationSegment = parameters.EducationSegment
      };

      session[GetSessionKey(parameters, SessionKeys.ApiSessionId)] = parameters.ApiSessionId;
      session[GetSessionKey(parameters, SessionKeys.ApiSession)] = apiSession;
      session[GetSessionKey(parameters, SessionKeys.Permissions)] = parameters.Permissions;
      // SupportVersioning is stored as a plain bool defaulting to false, which is what the
      // unboxing cast in GetSupportsVersioning expects.
      session[GetSessionKey(parameters, SessionKeys.SupportVersioning)] = parameters.SupportsVersioning ?? false;
      session[GetSessionKey(parameters, SessionKeys.OpenedForPreview)] = parameters.OpenedForPreview;
      session[SessionKeys.UserInfo] = userInfo;
      session[GetSessionKey(parameters, SessionKeys.OpenedFromCourse)] = parameters.OpenedFromCourse;
    }

    private static string GetSessionKey(Page page, string key)
    {
      return GetSessionKey(page.Request, key);
    }

    /// <summary>
    /// Reads both ids from the request query string, so this throws ArgumentException when either
    /// id is missing.
    /// </summary>
    private static string GetSessionKey(HttpRequest request, string key)
    {
      return GetSessionKey(GetLearningObjectId(request), GetLearningObjectInstanceId(request), key);
    }

    private static string GetSessionKey(ViewLearningToolRequestParams parameters, string key)
    {
      // .Value relies on StoreParametersToSession having already rejected missing ids.
      return GetSessionKey(parameters.LearningObjectId.Value, parameters.LearningObjectInstanceId.Value, key);
    }

    /// <summary>
    /// For object 12, instance 34 and key name K, the key is '12;34;K'.
    /// </summary>
    private static string GetSessionKey(int learningObjectId, int learningObjectInstanceId, string key)
    {
      return string.Format("{0};{1};{2}", learningObjectId, learningObjectInstanceId, key);
    }

    /// <summary>
    /// The hash computed here uses no request time. AuthorizedOperationContextScope recomputes it
    /// after stamping the current time.
    /// </summary>
    private static ApiSession ConstructApiSession(string apiSessionId, string applicationKey, string sharedSecret)
    {
      if (string.IsNullOrEmpty(apiSessionId))
      {
        throw new ArgumentNullException("apiSessionId");
      }

      if (string.IsNullOrEmpty(applicationKey))
      {
        throw new ArgumentNullException("applicationKey");
      }

      if (string.IsNullOrEmpty(sharedSecret))
      {
        throw new ArgumentNullException("sharedSecret");
      }

      var apiSession = ApiSession.CreateApiSession(apiSessionId);
      apiSession.ApplicationKey = applicationKey;
      apiSession.Hash = CryptographyHelper.ComputeHash(apiSession, sharedSecret);

      return apiSession;
    }

    private static ViewLearningToolRequestParams GetParams(Page page)
    {
      return GetParams(page.Request);
    }

    /// <summary>
    /// Binds the query string into the typed parameter object. Every getter above calls this again
    /// on each use.
    /// </summary>
    public static ViewLearningToolRequestParams GetParams(HttpRequest request)
    {
      return RequestParamsHandler.GetParams<ViewLearningToolRequestParams>(request.QueryString);
    }
  }
}
