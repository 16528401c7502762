/*
 * Serves files from a directory through the base file handler, rewriting StreamLoader JavaScript
 * so every reference to StreamLoader.js carries a machine-name query string, and reporting .css
 * files as text/css.
 */
using System.IO;
using System.Text;

namespace Cognex.Designer.VisionPro.Implementation.Web.Server
{
    /// <summary>
    /// Request handler that adds a cachebuster to the StreamLoader.js to prevent browser caching.
    /// </summary>
    internal class CdvpWwwRootFileHttpRequestHandler : FileHttpRequestHandlerBase
    {
        public CdvpWwwRootFileHttpRequestHandler(string directory, string[] extensionBlackList = null)
            : base(directory, null, extensionBlackList, true)
        {
        }

        protected override byte[] AlterResponseBuffer(string url, byte[] buffer)
        {
            var file = new FileInfo(url);
            // Both checks are case-sensitive, so "StreamLoader.min.js" matches but
            // "StreamLoader.JS" goes to the base handling unchanged.
            if (file.Name.StartsWith("StreamLoader") && file.Extension == ".js")
            {
                string reply = Encoding.UTF8.GetString(buffer);
                var cacheBuster = "?cacheBuster=" + System.Environment.MachineName;
                // On a machine named HOST1, each "StreamLoader.js" becomes
                // "StreamLoader.js?cacheBuster=HOST1".
                reply = reply.Replace("StreamLoader.js", "StreamLoader.js" + cacheBuster);
                return Encoding.UTF8.GetBytes(reply);
            }
            return base.AlterResponseBuffer(url, buffer);
        }

        protected override string AlterResponseContentType(string url)
        {
            var file = new FileInfo(url);
            // Only lowercase ".css" is overridden; any other extension gets the base content type.
            if (file.Extension == ".css")
            {
                return "text/css";
            }
            return base.AlterResponseContentType(url);
        }
    }
}
