/*
 * Uploads a local file to a controller over FTP and reports the outcome as a bool rather than
 * throwing. It checks that the source exists, asks CanWriteAsync about the destination, and
 * rejects an existing destination unless overwrite is set. The file is streamed in 8 KB chunks
 * into the FTP request body, and the server's status code then decides the result. Any exception,
 * including the ones thrown here on purpose, is logged with GetLogSummary and turned into false.
 */
using Cognex.Designer.Remote.Interfaces.FileSystem;
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace Cognex.Designer.Remote.FileSystem
{
    public partial class ControllerFileSystem : IControllerFileSystem
    {
        public async Task<bool> CopyAsync(string src, ControllerFile dst, bool overwrite)
        {
            bool success = false;
            FileStream openFile = null;
            Stream requestStream = null;
            try
            {
                if (!File.Exists(src))
                {
                    throw new FileNotFoundException();
                }
                // The length is read once, sent as ContentLength and used to stop the copy loop,
                // so bytes added to the file later are not uploaded.
                long lengthRemaining = new FileInfo(src).Length;
                if (!await CanWriteAsync(dst).ConfigureAwait(false))
                {
                    return false;
                }
                if (dst.Exists)
                {
                    if (!overwrite)
                    {
                        throw new Exception("File already exists.");
                    }
                }

                byte[] buffer = new byte[8192];

                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(dst.FullPath);

                request.Method = WebRequestMethods.Ftp.UploadFile;
                ConfigureRequest(request, null);
                request.UseBinary = true;
                request.ContentLength = lengthRemaining;
                // FileShare.ReadWrite lets the file be opened while another process still has it
                // open for writing.
                openFile = new FileStream(src, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                try
                {
                    // The request stream for sending the request body data.
                    requestStream = await request.GetRequestStreamAsync().ConfigureAwait(false);
                    try
                    {
                        if (requestStream != null)
                        {
                            while (lengthRemaining > 0)
                            {
                                int num = await openFile.ReadAsync(buffer, 0, buffer.Length).ConfigureAwait(false);
                                // Without this check, a file shorter than the recorded length
                                // would make the loop spin forever on zero-byte reads.
                                if (num == 0)
                                    throw new EndOfStreamException("Source file ended before the expected length.");
                                await requestStream.WriteAsync(buffer, 0, num).ConfigureAwait(false);
                                // For a 20,000-byte file the chunks are 8192, 8192 and 3616 bytes,
                                // leaving 0.
                                lengthRemaining -= num;
                            }
                        }
                    }
                    finally
                    {
                        // The request stream is closed before the response is requested, which
                        // ends the upload body.
                        requestStream?.Close();
                    }
                    openFile.Close();
                }
                finally
                {
                    openFile.Dispose();
                }
                buffer = null;
                FtpStatusCode statusCode;
                // Again, using/Dispose pattern to dispose the resource properly.
                using (FtpWebResponse response1 = (FtpWebResponse)(await request.GetResponseAsync().ConfigureAwait(false)))
                {
                    statusCode = response1.StatusCode;
                }
                if (statusCode == FtpStatusCode.FileActionAborted)
                    throw new Exception(ActionAbortedMessage);
                // Only CommandOK or ClosingData count as success; any other code returns false
                // without logging.
                success = statusCode == FtpStatusCode.CommandOK || statusCode == FtpStatusCode.ClosingData;
            }
            catch (Exception ex)
            {
                log(GetLogSummary(src, dst), ex);
                success = false;
            }
            return success;
        }
    }
}
