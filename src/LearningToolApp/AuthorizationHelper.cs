/*
 * Converts an ApiSession to and from the Authorization header form, which is four fields joined by
 * '#': application key, session id, timestamp and hash.
 */
using Alvemex.Platform.RestApi.Sdk.Common.Entities;
using System;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp
{
  internal static class AuthorizationHelper
  {
    public static string ToAuthorizationHeader(this ApiSession session)
    {
      if (session == null)
      {
        throw new ArgumentNullException("session");
      }

      return string.Format("{0}#{1}#{2}#{3}", session.ApplicationKey, session.SessionId, session.TimeStamp, session.Hash);
    }

    /// <summary>
    /// Expects the parts already split, in the same order that ToAuthorizationHeader writes them;
    /// an array with fewer than four elements throws IndexOutOfRangeException.
    /// </summary>
    public static ApiSession GetApiSession(string[] authHeaderData)
    {
      var session = ApiSession.CreateApiSession(authHeaderData[1]);
      session.ApplicationKey = authHeaderData[0];
      session.LastRequestDateTimeUtc = ApiSession.ParseTimeStamp(authHeaderData[2]);
      session.Hash = authHeaderData[3];

      return session;
    }
  }
}
