/*
 * Request that sends an in-memory file and its extension as multipart form data through
 * ToHttpContent.
 */
using obsario.WebServices.Models;
using System.IO;
using System.Net.Http;

namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class C2paRequest : IHttpContentConvertible
    {
        public MemoryStream Stream { get; set; }

        public string Extension { get; set; }

        #region IHttpContentConvertible

        /// <summary>
        /// The file goes in a part named "file", typed octet-stream and using Extension as its file
        /// name; Extension is also repeated in an "extension" text field. A null Extension becomes
        /// empty in both places. The stream is wrapped as it is, so rewind it first.
        /// </summary>
        public HttpContent ToHttpContent()
        {
            var content = new MultipartFormDataContent();

            var fileContent = new StreamContent(Stream);
            fileContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");
            content.Add(fileContent, "file", Extension ?? string.Empty);

            content.Add(new StringContent(Extension ?? string.Empty), "extension");

            return content;
        }

        #endregion
    }
}
