/*
 * Calls the platform's learning object service through a WCF channel and signs each call with the
 * ApiSession given to the constructor. GetOrganisationsForCurrentUser opens an
 * AuthorizedOperationContextScope on the inner channel, with fresh DefaultSettings, for the length
 * of the call. It passes any failure to ExceptionHandler.Handle.
 */
using System;
using System.ServiceModel;
using Alvemex.Platform.RestApi.Sdk.Common;
using Alvemex.Platform.RestApi.Sdk.Common.Entities;
using Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp
{
    /// <summary>
    /// WCF REST client of the platform's ILearningObjectService; its endpoint comes from the application's config file.
    /// </summary>
    public class LearningObjectServiceClient : ClientBase<ILearningObjectService>
    {
        private readonly ApiSession _session;

        public LearningObjectServiceClient(ApiSession session)
        {
            _session = session;
        }

        public Organizations GetOrganisationsForCurrentUser()
        {
            try
            {
                using (new AuthorizedOperationContextScope(InnerChannel, _session, new DefaultSettings()))
                {
                    return Channel.GetOrganisationsForCurrentUser();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                // This runs only if Handle returns; throw; then rethrows the original exception
                // with its stack trace.
                throw;
            }
        }
    }
}
