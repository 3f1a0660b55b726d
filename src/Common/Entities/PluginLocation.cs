/*
 * Byte-backed enum of plugin locations whose only member is Editor, at zero.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    public enum PluginLocation : byte
    {
        Editor = 0
    }
}
