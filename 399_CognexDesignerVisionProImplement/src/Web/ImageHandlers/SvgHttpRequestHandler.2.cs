/*
 * Serves SVG for GET requests whose path starts with "/recoclick" and is exported as an
 * IHttpRequestHandler through System.Composition. CanProcess decides whether a request is claimed.
 * ProcessAsync turns the path into a storage key and reads value-less flags, timeout and frameId
 * from the query string. It then sets the content type and lets the storage server write the SVG
 * directly into the response stream.
 */
namespace Cognex.Designer.VisionPro.Implementation.Web.ImageHandlers
{
    using System;
    using System.Composition;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;

    using Cognex.Designer.Core.Internal.Serialization;
    using Cognex.Designer.VisionPro.Common.Web.Internal;
    using Cognex.Designer.VisionPro.Implementation.Web.Server;

    [Export(typeof(IHttpRequestHandler))]
    internal class SvgHttpRequestHandler : IHttpRequestHandler
    {
        #region Fields

        /// <summary>
        /// Produces the SVG; ProcessAsync hands it the parsed key, options and the response stream.
        /// </summary>
        private readonly IViewStorageServer storageServer;

        private readonly ISerializer serializer;
        
        #endregion

        #region Constructors and Destructors

        [ImportingConstructor]
        public SvgHttpRequestHandler(IViewStorageServer storageServer, ISerializer serializer)
        {
            this.storageServer = storageServer;
            this.serializer = serializer;
        }

        #endregion

        #region Public Methods and Operators

         

        public async Task ProcessAsync(HttpListenerContext context, CancellationToken token)
        {
            // The leading slash is removed, so "/recoclick/abc" becomes the key "recoclick/abc".
            var url = context.Request.Url.AbsolutePath.TrimStart('/');
            var queryString = context.Request.QueryString;
            var forceCapture = false;
            var captureIfFrameMissing = false;
            // These defaults apply when the query string omits a value: timeout 1, frameId 0, and
            // both flags false.
            double timeout = 1;
            var frameId = 0;

            if (queryString.AllKeys.Any(k => k == null))
            {
                // HttpUtility.ParseQueryString can return strings with a null key if a variable is declared without 
                // accompanying value, e.g. "?forceCapture", but not a value like "?forceCapture=". Do not remove
                // the previous if.
                forceCapture = queryString[null].Split(',').Any(v => v == "forceCapture");
                // Several value-less entries share the null key and come back comma-joined. For
                // example, "?forceCapture&captureIfFrameMissing" yields
                // "forceCapture,captureIfFrameMissing", so both flags become true.
                captureIfFrameMissing = queryString[null].Split(',').Any(v => v == "captureIfFrameMissing");
            }

            if (queryString.AllKeys.Any(k => k == "timeout"))
            {
                // Invariant culture makes "2.5" parse the same on any machine locale. A malformed
                // value throws a FormatException out of ProcessAsync.
                timeout = double.Parse(queryString["timeout"], CultureInfo.InvariantCulture);
            }

            if (queryString.AllKeys.Any(k => k == "frameId"))
            {
                frameId = int.Parse(queryString["frameId"], CultureInfo.InvariantCulture);
            }

            // The content type must be set before anything is written, because response headers go
            // out once the output stream is written to.
            context.Response.ContentType = "image/svg+xml";

            await this.storageServer.WriteSvgToStreamAsync(
                url,
                context.Response.OutputStream,
                token,
                timeout,
                frameId,
                forceCapture,
                captureIfFrameMissing);
        }
        
        public bool CanProcess(HttpListenerContext context)
        {
            // Only GET requests whose path starts with "/recoclick" are claimed; anything else
            // is left to other handlers.
            if (context.Request.HttpMethod != "GET")
            {
                return false;
            }

            // A null path makes the comparison null, which is not true, so that request is
            // rejected too.
            if (context.Request.Url.AbsolutePath?.StartsWith("/recoclick") != true)
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
