/*
 * Holds the parameters of a request to embed a learning tool: oEmbed size and format values, the
 * page and learning object ids, and timestamp and signature strings. Properties start null unless
 * a caller or the copy constructor sets them.
 */
using Alvemex.Platform.RestApi.Sdk.Common;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Embed
{
    public class EmbedLearningToolRequestParams : ILearningToolRequestParams,IOembedParams
    {
        public string Lang { get; set; }

        public string EmbedPageUrl { get; set; }
        public int? MaxWidth { get; set; }
        public int? MaxHeight { get; set; }
        public string Format { get; set; }

        public string PageUrl { get; set; }
        public int? LearningObjectId { get; set; }
        public int? LearningObjectInstanceId { get; set; }

        public string Timestamp { get; set; }
        public string Signature { get; set; }

        public string Encoding { get; set; }
       

        /// <summary>
        /// Copies only the four IOembedParams values. Lang, ids, timestamp, signature and encoding
        /// stay null until set. A null source throws NullReferenceException on the first read.
        /// </summary>
        public EmbedLearningToolRequestParams(IOembedParams source)
        {
            this.MaxHeight = source.MaxHeight;
            this.MaxWidth = source.MaxWidth;
            this.EmbedPageUrl = source.EmbedPageUrl; 
            this.Format = source.Format;
        }

        public EmbedLearningToolRequestParams()
        {
            
        }
    }
}
