/*
 * Builds Open Graph and Twitter card meta tags from the properties and adds them to the head of an
 * ASP.NET Web Forms page. AddToPage asks GetTagsList for the tags and appends each one to the page
 * header. GetTagsList always emits twitter:card first, then one group of tags per property that
 * holds text. CreateMetaTag picks the attribute each tag is keyed by. Properties that are null or
 * blank produce no tags at all.
 */
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Embed
{
    public class OGPMetaTags
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Url { get; set; }
        public string ImageUrl { get; set; }
        public string SiteName { get; set; }
        public string Type { get; set; }
        public string TwitterAccount { get; set; }

        /// <summary>
        /// Appends to whatever the header already holds, so calling this twice on one page writes
        /// every tag twice. The page needs a server-side head element, because Header is null
        /// without one.
        /// </summary>
        public void AddToPage(Page page, bool isSecureConnection)
        {
            foreach (var htmlMeta in GetTagsList(isSecureConnection))
            {
                page.Header.Controls.Add(htmlMeta);
            }
        }

        /// <summary>
        /// Tag order is fixed: card, site name, Twitter account, type, then title, description, URL
        /// and image groups. With only Title = "Quiz" set, the list holds twitter:card, title,
        /// og:title and twitter:title.
        /// </summary>
        internal List<HtmlMeta> GetTagsList(bool isSecureConnection)
        {
            // https://dev.twitter.com/cards/types/summary

            var result = new List<HtmlMeta>();


            var tagSummary = CreateMetaTag("twitter:card", "summary"); 
            result.Add(tagSummary);

            if (!string.IsNullOrWhiteSpace(SiteName))
            {
                var tagSitename = CreateMetaTag("og:site_name", SiteName);
                result.Add(tagSitename);
            }

            // Unlike the other checks this one uses IsNullOrEmpty, so an account made only of
            // spaces is still written.
            if (!string.IsNullOrEmpty(TwitterAccount))
            {
                var tagTwitterSite = CreateMetaTag("twitter:site", TwitterAccount);
                result.Add(tagTwitterSite);
            }

            if (!string.IsNullOrWhiteSpace(Type))
            {
                var tagOgType = CreateMetaTag("og:type", Type);
                result.Add(tagOgType);
            }

            if (!string.IsNullOrWhiteSpace(Title))
            {
                var tagTitle = CreateMetaTag("title", Title);
                result.Add(tagTitle);

                var tagOgTitle = CreateMetaTag("og:title", Title);
                result.Add(tagOgTitle);

                var tagTwitterTitle = CreateMetaTag("twitter:title", Title);
                result.Add(tagTwitterTitle);
            }

            if (!string.IsNullOrWhiteSpace(Description))
            {
                var tagDescription = CreateMetaTag("description", Description);
                result.Add(tagDescription);

                var tagOgDescription = CreateMetaTag("og:description", Description);
                result.Add(tagOgDescription);

                var tagTwitterDescription = CreateMetaTag("twitter:description", Description);
                result.Add(tagTwitterDescription);
            }

            if (!string.IsNullOrWhiteSpace(Url))
            {
                var tagOgUrl = CreateMetaTag("og:url", Url);
                result.Add(tagOgUrl);

                var tagTwitterUrl = CreateMetaTag("twitter:url", Url);
                result.Add(tagTwitterUrl);
            }

            if (!string.IsNullOrWhiteSpace(ImageUrl))
            {
                var tagOgImage = CreateMetaTag("og:image", ImageUrl);
                result.Add(tagOgImage);

                var tagTwitterImage = CreateMetaTag("twitter:image", ImageUrl);
                result.Add(tagTwitterImage);

                // The secure_url tag reuses ImageUrl unchanged. Nothing rewrites the URL to https,
                // so the flag only decides whether the extra tag appears.
                if (isSecureConnection)
                {
                    var tagOgImageSecure = CreateMetaTag("og:image:secure_url", ImageUrl);
                    result.Add(tagOgImageSecure);
                }
            }

            return result;
        }

        /// <summary>
        /// Names starting with "og:" go into a property attribute, for example property="og:title".
        /// Every other name, such as "twitter:title" or "description", goes into the name
        /// attribute. The match is case-sensitive.
        /// </summary>
        private static HtmlMeta CreateMetaTag(string name, string value)
        {
            var tag = new HtmlMeta();
            if (name.StartsWith("og:"))
                tag.Attributes["property"] = name;
            else
                tag.Name = name;
            tag.Content = value;
            return tag;
        }
    }    
}
