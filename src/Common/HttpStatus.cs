namespace Alvemex.Platform.RestApi.Sdk.Common
{
    using System.Net;

    /// <summary>
    /// Http failed response status
    /// </summary>
    public class HttpStatus
    {
        /// <summary>
        /// Gets or sets the status code.
        /// </summary>
        /// <value>
        /// The status code.
        /// </value>
        public HttpStatusCode StatusCode { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpStatus"/> class.
        /// </summary>
        /// <param name="statusCode">The status code.</param>
        /// <param name="description">The description.</param>
        public HttpStatus(HttpStatusCode statusCode, string description)
        {
            // Both values are stored exactly as passed; no check is made on either.
            this.StatusCode = statusCode;
            this.Description = description;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpStatus"/> class.
        /// </summary>
        /// <param name="statusCode">The status code.</param>
        public HttpStatus(HttpStatusCode statusCode)
        {
            // With this overload Description stays null, so callers reading it must allow for a
            // missing description.
            this.StatusCode = statusCode;
        }
    }
}
