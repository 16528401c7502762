/*
 * Serves stored view records over HTTP. CanProcess accepts GET requests whose path starts with
 * /Services/GetView, and ProcessAsync looks up the record for that path and writes it, serialized,
 * as the response body. Storage lookup and serialization run on a separate task.
 */
using System;
using System.Composition;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Remote.View;
using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Designer.VisionPro.Implementation.Web.Server;
using Cognex.Designer.VisionPro.Implementation.Web.Services;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Implementation.Web.ImageHandlers
{
    /// <summary>
    /// Exported through MEF so a composition container can supply it as one of the
    /// IHttpRequestHandler implementations.
    /// </summary>
    [Export(typeof(IHttpRequestHandler))]
    internal class ViewHttpRequestHandler : IHttpRequestHandler
    {
        #region Private Fields

        private static readonly ILogger Log = LogManager.GetLogger(typeof(ViewHttpRequestHandler));

        private readonly ISerializer m_serializer;
        private readonly IViewStorageServer m_storageServer;

        #endregion Private Fields

        #region Public Constructors

        [ImportingConstructor]
        public ViewHttpRequestHandler(IViewStorageServer storageServer, ISerializer serializer)
        {
            m_storageServer = storageServer;
            m_serializer = serializer;
        }

        #endregion Public Constructors

        #region Public Methods

        public bool CanProcess(HttpListenerContext context)
        {
            const string UrlPrefix = "/Services/GetView";

            // Any verb other than GET is declined, even when the path matches.
            if (context.Request.HttpMethod != "GET") return false;
            if (context.Request.Url.AbsolutePath.StartsWith(UrlPrefix)) return true;
            return false;
        }

        public async Task ProcessAsync(HttpListenerContext context, CancellationToken token)
        {
            // The whole absolute path becomes the lookup key, prefix included:
            // "/Services/GetView/a" yields "Services/GetView/a" once the leading slash is trimmed.
            var viewId = context.Request.Url.AbsolutePath;
            Log.Trace($"handling GetView request for viewId: {viewId}, request from: {context.Request.RemoteEndPoint}");

            context.Response.ContentType = "application/octet-stream";

            void GetView()
            {
                var path = viewId.TrimStart('/');
                var viewRecord = m_storageServer.GetViewRecord(path);
                m_serializer.Serialize(viewRecord, context.Response.OutputStream);
            }

            // If the token is already cancelled, GetView never runs and the await throws a
            // cancellation exception.
            await Task.Factory.StartNew(GetView, token);
        }

        #endregion Public Methods
    }
}
