/*
 * Answers GET requests whose path starts with "/Definition" by fetching a view record from the
 * injected view storage server and writing it to the response as JSON through the injected
 * serializer. The handler is exported through MEF as an IHttpRequestHandler. CanProcess acts as
 * the filter and ProcessAsync produces the response.
 */
namespace Cognex.Designer.VisionPro.Implementation.Web.ImageHandlers
{
    #region Using Directives

    using System;
    using System.Composition;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;

    using Cognex.Designer.Core.Internal.Serialization;
    using Cognex.Designer.Remote.View;
    using Cognex.Designer.VisionPro.Common.Web.Internal;
    using Cognex.Designer.VisionPro.Implementation.Web.Server;
    using Cognex.Diagnostics.Logging;

    #endregion

    [Export(typeof(IHttpRequestHandler))]
    internal class ViewHttpRequestHandler : IHttpRequestHandler
    {
        #region Static and Constant Fields

        private static readonly ILogger Logger = LogManager.GetLogger("RemoteViewsServer");

        #endregion

        #region Fields

        private readonly ISerializer serializer;

        private readonly IViewStorageServer storageServer;

        #endregion

        #region Constructors and Destructors

        [ImportingConstructor]
        public ViewHttpRequestHandler(IViewStorageServer storageServer, ISerializer serializer)
        {
            this.storageServer = storageServer;
            this.serializer = serializer;
        }

        #endregion

        #region Public Methods and Operators

        public bool CanProcess(HttpListenerContext context)
        {
            if (context.Request.HttpMethod != "GET") { return false; }

            // This is an ordinal-agnostic, case-sensitive prefix test, so "/DefinitionX" passes
            // while "/definition" does not.
            if (!(context.Request.Url.AbsolutePath
                .StartsWith("/Definition"))) { return false; }

            return true;
        }

        public async Task ProcessAsync(HttpListenerContext context, CancellationToken token)
        {
            // The whole path, prefix included, becomes the view name. Only leading slashes are
            // trimmed below, so "/Definition/A" is looked up as "Definition/A".
            string viewName = context.Request.Url.AbsolutePath;
            Logger.Trace($"RemoteViewsServer access. View: '{viewName}', Remote host: '{(context.Request.RemoteEndPoint)?.ToString()}");
            // The content type is set before the body is written, because headers cannot change
            // once output starts.
            context.Response.ContentType = "application/json";
            // The token only stops the task from starting. Once the lookup and serialization have
            // begun, cancelling does not interrupt them.
            await Task.Factory.StartNew(() =>
            {
                var viewRecord = this.storageServer.GetViewRecord(viewName.TrimStart('/'));
                this.serializer.Serialize(viewRecord, context.Response.OutputStream);
            }, token);
        }

        #endregion
    }
}
