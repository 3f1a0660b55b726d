/*
 * Pairs an extension id with an authorization string, plus a list type that holds several of these
 * pairs.
 */
using System.Collections.Generic;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{

    public class PluginAuthorization
    {
        public int ExtensionId { get; set; }

        public string Authorization { get; set; }
    }

    public class PluginAuthorizationCollection : List<PluginAuthorization>
    {
    }
}
