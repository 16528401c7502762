/*
 * Moves a stream's bytes over HTTP and reports progress as an integer percentage from 0 to 100.
 * Uploads wrap the source stream in a private HttpContent, whose serialization copies it in chunks
 * to the request stream. Downloads read the response body in chunks into a file stream. Both
 * public methods turn a failed status into an SdkException that carries the numeric code, and both
 * stop when the caller's token is cancelled.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Launcher.Sdk.Properties;

namespace Cognex.Launcher.Sdk.Internal
{
    /// <summary>
    /// Http download and upload stream with report progress 
    /// </summary>
    public static class HttpClientExtension
    {
        /// <summary>
        /// Request body that copies the wrapped stream in fixed-size chunks, reports the upload
        /// percentage and stops between chunks on cancellation; disposing it also disposes the
        /// wrapped stream.
        /// </summary>
        private class ProgressableStreamContent : HttpContent
        {
            /// <summary>
            /// Chunk size
            /// </summary>
            private const int DefaultBufferSize = 4096;
            private readonly Stream _content;
            private readonly int _bufferSize;
            private readonly IProgress<int> _progress;
            private readonly CancellationToken _cancel;

            /// <summary>
            /// Number of bytes that must pass since the last report before the next one; e.g. a
            /// 1,200,000-byte upload in 4096-byte chunks reports 41 at 503808 bytes, then 83 at
            /// 1007616 bytes, then 100 at the end.
            /// </summary>
            public double NumberOfByteProgressInterval { get; set; } = 500000;

            public ProgressableStreamContent(Stream content, IProgress<int> progress, CancellationToken cts)
                : this(content, DefaultBufferSize, progress, cts)
            {
            }

            public ProgressableStreamContent(Stream content, int bufferSize, IProgress<int> progress,
                CancellationToken cts)
            {
                _cancel = cts;
                _progress = progress;

                if (content == null)
                {
                    throw new ArgumentNullException("content");
                }

                if (bufferSize <= 0)
                {
                    throw new ArgumentOutOfRangeException("bufferSize");
                }

                _content = content;
                _bufferSize = bufferSize;
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    _content.Dispose();
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// Rewinds to the start so each serialization sends the whole stream; a stream that
            /// cannot seek is refused, because the percentage and TryComputeLength both rely on its
            /// Length.
            /// </summary>
            protected override async Task SerializeToStreamAsync(Stream stream, TransportContext context)
            {
                if (_content.CanSeek)
                {
                    _content.Position = 0;
                }
                else
                {
                    throw new InvalidOperationException("Stream not supported");
                }
                var buffer = new byte[_bufferSize];
                var totalsize = _content.Length;
                double lastNotification = 0;
                double uploaded = 0;
                while (true)
                {
                    // Cancellation is checked before each read and again before each write, and it
                    // surfaces as TaskCanceledException.
                    if (_cancel.IsCancellationRequested)
                        throw new TaskCanceledException();
                    int length = await _content.ReadAsync(buffer, 0, buffer.Length);
                    if (length <= 0) break;
                    if (_cancel.IsCancellationRequested)
                        throw new TaskCanceledException();
                    await stream.WriteAsync(buffer, 0, length);
                    uploaded += length;
                    // Reports only after more than NumberOfByteProgressInterval bytes since the
                    // last report; the percentage is clamped to 0..100 and truncated to an int.
                    if (uploaded - lastNotification > NumberOfByteProgressInterval)
                    {
                        lastNotification = uploaded;
                        _progress.Report((int) Math.Max(0d, Math.Min(100d, uploaded*1.0/(totalsize*1.0)*100)));
                    }
                }
                // A final 100 is always sent after the last chunk, since the interval rule usually
                // skips the end.
                _progress.Report(100);
            }

            /// <summary>
            /// Gives the full stream length up front, so the request carries a Content-Length
            /// instead of using chunked transfer.
            /// </summary>
            protected override bool TryComputeLength(out long length)
            {
                length = _content.Length;
                return true;
            }
        }

        /// <summary>
        /// Progressable stream content penerator
        /// </summary>
        public static async Task UploadStreamAsync(this HttpClient client, Uri url,
            IProgress<int> progress, Stream reader, CancellationToken cts, bool usePost = false)
        {
            // PUT is sent unless usePost is true, and the caller's token also cancels the HTTP
            // call itself.
            var content = new ProgressableStreamContent(reader, progress, cts);
            content.Headers.Add("Content-Type", "application/octet-stream");

            var response = usePost ? await client.PostAsync(url, content, cts) : await client.PutAsync(url, content, cts);
            if (!response.IsSuccessStatusCode)
            {
                // 502, 504 and 404 all get the timeout message, and any other failure code gets
                // the upload-failure message.
                if (response.StatusCode == HttpStatusCode.GatewayTimeout ||
                    response.StatusCode == HttpStatusCode.BadGateway ||
                    response.StatusCode == HttpStatusCode.NotFound)
                {
                    throw new SdkException((int)response.StatusCode, Resources.Timeout);
                }
                else
                {
                    throw new SdkException((int)response.StatusCode, Resources.FailureToUploadTheFile);
                }
            }
        }

        /// <summary>
        /// Stream downloader
        /// </summary>
        public static async Task DownloadStreamAsync(this HttpClient client, Uri url, IProgress<int> progress,
            FileStream writer, CancellationToken cts)
        {
            // ResponseHeadersRead returns as soon as the headers arrive, so the body is streamed
            // chunk by chunk instead of being buffered first.
            var response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, cts);
            if (!response.IsSuccessStatusCode)
            {
                response.Dispose();
                if (response.StatusCode == HttpStatusCode.GatewayTimeout ||
                    response.StatusCode == HttpStatusCode.BadGateway ||
                    response.StatusCode == HttpStatusCode.NotFound)
                {
                    throw new SdkException((int)response.StatusCode, Resources.Timeout);
                }
                else
                {
                    throw new SdkException((int)response.StatusCode, Resources.FailureToDownloadTheFile);
                }
            }

            // Without a Content-Length header total is -1, and then no progress is reported; the
            // same holds when progress is null. Otherwise a report follows every chunk, e.g. 8192
            // of 20480 bytes gives 40.
            var total = response.Content.Headers.ContentLength.HasValue ? response.Content.Headers.ContentLength.Value : -1;
            var canReportProgress = total != -1 && progress != null;

            using (var stream = await response.Content.ReadAsStreamAsync())
            {
                long totalRead = 0;
                var buffer = new byte[4096];
                var isMoreToRead = true;

                do
                {
                    cts.ThrowIfCancellationRequested();

                    var read = await stream.ReadAsync(buffer, 0, buffer.Length, cts);

                    if (read == 0)
                    {
                        isMoreToRead = false;
                    }
                    else
                    {
                        // Bytes are written at the writer's current position, and the writer is
                        // neither rewound nor closed here.
                        await writer.WriteAsync(buffer, 0, read, cts);
                        totalRead += read;

                        if (canReportProgress)
                        {
                            progress.Report((int)Math.Max(0d,Math.Min(100d, (totalRead*1d)/(total*1d)*100)));
                        }
                    }
                } while (isMoreToRead);
            }
        }
    }
}
