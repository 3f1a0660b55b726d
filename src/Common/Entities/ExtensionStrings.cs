/*
 * Declares an empty public class with no members.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    public class ExtensionStrings
    {
    }
}
