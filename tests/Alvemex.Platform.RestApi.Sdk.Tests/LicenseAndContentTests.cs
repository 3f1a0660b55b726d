/*
 * Checks that license id lists survive escaping into comma-separated strings, that pages read them
 * back paired from the query string, and that learning tool content serializes to XML and back.
 */
namespace Alvemex.Platform.RestApi.Sdk.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Web;
    using Alvemex.Platform.RestApi.Sdk.Common;
    using Alvemex.Platform.RestApi.Sdk.Common.Entities.LearningToolContent;
    using Alvemex.Platform.RestApi.Sdk.Common.Services.FileMetadata;
    using Xunit;
    using ToolLicenseHelper = Alvemex.Platform.RestApi.Sdk.LearningToolApp.LicenseHelper;

    public class LicenseAndContentTests
    {
        /// <summary>
        /// External ids mix commas and backslashes, including a trailing backslash and a run of
        /// both, which the escaping must keep apart.
        /// </summary>
        private static readonly List<string> ExternalIds = new List<string> { "plain", "a,b", @"c\", @"d\,e", @"\\,," };

        [Fact]
        public void EscapedExternalLicenseIdsReadBackWithCommasAndBackslashes()
        {
            string licenseIds, externalLicenseIds;

            // Numeric ids are simply comma-joined, while the external ids round-trip exactly
            // through ConvertExternalLicenseCsv.
            LicenseHelper.GetEscapedLicenseStrings(out licenseIds, out externalLicenseIds, new List<int> { 1, 2, 3, 4, 5 }, ExternalIds);

            Assert.Equal("1,2,3,4,5", licenseIds);
            Assert.Equal(ExternalIds, LicenseHelper.ConvertExternalLicenseCsv(externalLicenseIds));
        }

        [Fact]
        public void EachLicenseListIsKeptWhenTheOtherIsMissing()
        {
            string licenseIds, externalLicenseIds, noLicenseIds, onlyExternalIds;

            // A null list affects only its own output, which becomes null.
            // ConvertExternalLicenseCsv of null gives an empty list.
            LicenseHelper.GetEscapedLicenseStrings(out licenseIds, out externalLicenseIds, new List<int> { 1 }, null);
            LicenseHelper.GetEscapedLicenseStrings(out noLicenseIds, out onlyExternalIds, null, ExternalIds);

            Assert.Equal("1", licenseIds);
            Assert.Null(externalLicenseIds);
            Assert.Empty(LicenseHelper.ConvertExternalLicenseCsv(externalLicenseIds));
            Assert.Null(noLicenseIds);
            Assert.Equal(ExternalIds, LicenseHelper.ConvertExternalLicenseCsv(onlyExternalIds));
        }

        [Fact]
        public void PageLicenseIdsPairEachLicenseWithItsExternalId()
        {
            string licenseIds, externalLicenseIds;
            LicenseHelper.GetEscapedLicenseStrings(out licenseIds, out externalLicenseIds, new List<int> { 11, 12, 13, 14, 15 }, ExternalIds);
            var browser = new Browser();
            Dictionary<int, string> pairs = null, none = null;

            // Ids 11 to 15 pair with the five external ids by position, e.g. 13 with c\, in order.
            // The escaped string is URL-encoded to survive the query.
            Assert.Null(browser.Run(
                "http://tool.example/Default.aspx?LicenseIds=" + licenseIds + "&ExternalLicenseIds=" + HttpUtility.UrlEncode(externalLicenseIds),
                page => pairs = ToolLicenseHelper.GetLicenseIds(page)));
            // Without ExternalLicenseIds, the result is an empty dictionary.
            Assert.Null(browser.Run("http://tool.example/Default.aspx?LicenseIds=1", page => none = ToolLicenseHelper.GetLicenseIds(page)));
            // "1,x" and "a,b" both have two entries, so the ArgumentException comes from x not
            // being a number.
            var error = browser.Run("http://tool.example/Default.aspx?LicenseIds=1,x&ExternalLicenseIds=a,b", page => ToolLicenseHelper.GetLicenseIds(page));

            Assert.Equal(@"c\", pairs[13]);
            Assert.Equal(ExternalIds, new List<string>(pairs.Values));
            Assert.Empty(none);
            Assert.IsType<ArgumentException>(error);
        }

        [Fact]
        public void LearningToolContentSerializesToXmlAndBack()
        {
#pragma warning disable CS0618
            // The markup and the & and å characters must come back as the same text after a round
            // trip.
            var text = new RichTextContent { Text = "<p>Hei & hå</p>" }.Serialize().Deserialize<RichTextContent>();
#pragma warning restore CS0618
            // One empty FileUploadMetadata and two removed ids must round-trip. The XML root is
            // named after the type.
            var content = new RichTextContentWithAttachments
            {
                Text = "<p>See attached</p>",
                ExistingFilesUploadMetadata = new List<FileUploadMetadata> { new FileUploadMetadata() },
                RemovedFileIds = new List<string> { "f1", "f2" }
            };

            var xml = content.Serialize();
            var back = xml.Deserialize<RichTextContentWithAttachments>();

            Assert.Equal("<p>Hei & hå</p>", text.Text);
            Assert.Contains("<RichTextContentWithAttachments", xml);
            Assert.Equal(content.Text, back.Text);
            Assert.Single(back.ExistingFilesUploadMetadata);
            Assert.Equal(content.RemovedFileIds, back.RemovedFileIds);
        }
    }
}
