/*
 * Moves data over HTTP between local files and URLs: one method posts a file's bytes and the other
 * saves a URL's bytes to a file. Both build their HttpClient on the static shared handler, so a
 * handler assigned through the property applies only to requests started after the assignment.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Cognex.Designer.Utils.IO;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Remote
{
    public abstract class HttpHelper
    {
        private static HttpClientHandler _httpClientHandler = new HttpClientHandler();

        public static HttpClientHandler HttpClientHandler
        {
            get { return _httpClientHandler; }
            set { _httpClientHandler = value; }
        }

        public static async Task<HttpResponseMessage> PostDataByHTTPAsync(string url, string dataPath, string contentType = null)
        {
            // Using this HttpClient ensures that we also use our shared HttpClientHandler.
            var client = new HttpClient(HttpClientHandler);

            var dataBytes = await FileHelper.ReadAllBytesAsync(dataPath).ConfigureAwait(false);
            var content = new ByteArrayContent(dataBytes);
            // A null contentType leaves the body without a Content-Type header, and a string that
            // cannot be parsed makes Parse throw before anything is sent.
            content.Headers.ContentType = contentType != null ? MediaTypeHeaderValue.Parse(contentType) : null;

            return await client.PostAsync(url, content).ConfigureAwait(false);
        }

        public static async Task<string> DownloadDataAsync(string url, string fileName)
        {
            // Using this HttpClient ensures that we also use our shared HttpClientHandler.
            var client = new HttpClient(HttpClientHandler);

            // Fetch the bytes of data from the url provided
            var fileBytes = await client.GetByteArrayAsync(url).ConfigureAwait(false);
            await FileHelper.WriteDataAsync(fileName, fileBytes, FileMode.OpenOrCreate).ConfigureAwait(false);

            // Returns the caller's own path unchanged, so callers can chain on the written file.
            return fileName;
        }
    }
}
