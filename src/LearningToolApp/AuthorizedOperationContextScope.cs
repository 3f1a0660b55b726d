/*
 * Wraps a WCF OperationContextScope so that calls made on the given channel while this object is
 * alive carry a newly signed Authorization header. Create it in a using block around a service
 * call; disposing it ends the scope and restores the previous operation context.
 */
using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using Alvemex.Platform.RestApi.Sdk.Common;
using Alvemex.Platform.RestApi.Sdk.Common.Entities;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp
{
  internal sealed class AuthorizedOperationContextScope : IDisposable
  {
    private readonly OperationContextScope _contextScope;

   
    public AuthorizedOperationContextScope(IContextChannel channel, ApiSession session, IApplicationSettings settings)
    {
      if (session == null)
      {
        // Throws before any scope is opened, so a null session leaves nothing to dispose.
        throw new System.Security.SecurityException();
      }

      _contextScope = new OperationContextScope(channel);

      var httpRequest = new HttpRequestMessageProperty();
      OperationContext.Current.OutgoingMessageProperties.Add(HttpRequestMessageProperty.Name, httpRequest);

      AddAuthorizationHeader(httpRequest, session, settings.SharedSecret);
    }

    private static void AddAuthorizationHeader(HttpRequestMessageProperty httpRequest, ApiSession session, string sharedSecret)
    {
      // The current time is stamped before hashing, so the hash covers this request's timestamp.
      // The session object itself is changed, so the header built from it carries those same
      // values.
      session.LastRequestDateTimeUtc = DateTime.UtcNow;
      session.Hash = CryptographyHelper.ComputeHash(session, sharedSecret);
      WebOperationContext.Current.OutgoingRequest.Headers.Add(HttpRequestHeader.Authorization, session.ToAuthorizationHeader());
    }

    public void Dispose()
    {
      if (_contextScope != null)
      {
        _contextScope.Dispose();
      }
    }
  }
}
