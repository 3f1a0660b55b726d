/*
 * Declares the four oEmbed request values that EmbedLearningToolRequestParams copies in its
 * constructor.
 */
namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Embed
{
    public interface IOembedParams
    {
        string EmbedPageUrl { get; set; }
        int? MaxWidth { get; set; }
        int? MaxHeight { get; set; }
        string Format { get; set; }
    }
}
