/*
 * Order of a person's name parts. LastFirst is 0, the default value.
 */
namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public enum NameFormat
    {
        LastFirst,
        FirstLast,
    }
}
