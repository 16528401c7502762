/*
 * Answers GET requests under "/Resource" by finding a ResourceComponent among the resource
 * service's children whose name plus resource type matches the rest of the path. It writes that
 * component's raw bytes with a content type derived from its resource type. CanProcess and
 * ProcessAsync run the same lookup, so ProcessAsync relies on CanProcess having returned true for
 * the same request. The class is exported as an IHttpRequestHandler, and its ResourceService is
 * supplied through the importing constructor.
 */
using Cognex.Designer.Core.Framework;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Resources;
using System;
using System.Composition;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Designer.VisionPro.Implementation.Web.Server
{
    [Export(typeof(IHttpRequestHandler))]
    internal class ResourceHttpRequestHandler : IHttpRequestHandler
    {
        private readonly ResourceService resourceService;

        [ImportingConstructor]
        public ResourceHttpRequestHandler(ResourceService resourceService)
        {
            this.resourceService = resourceService;
        }

        public bool CanProcess(HttpListenerContext context)
        {
            // The method name is compared exactly, so only the uppercase "GET" passes.
            if (context.Request.HttpMethod != "GET")
            {
                return false;
            }

            var path = context.Request.Url.AbsolutePath;

            if (!path.StartsWith(@"/Resource", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            // True only when a matching component exists.
            return FindRequestedResourceComponent(path) != null;
        }

        public async Task ProcessAsync(HttpListenerContext context, CancellationToken token)
        {
            var component = FindRequestedResourceComponent(context.Request.Url.AbsolutePath);

            context.Response.ContentType = WebServer.GetContentType(component.ResourceType);

            // Writes the whole RawData buffer in one call, and the token can cancel the write.
            await context.Response.OutputStream.WriteAsync(
                component.DataObject.RawData, 0, component.DataObject.RawData.Length, token);
        }

        private ResourceComponent FindRequestedResourceComponent(string path)
        {
            // This drops the nine characters of "/Resource" and keeps any leading slash, so
            // "/Resourcelogo.png" yields "logo.png".
            var resourceName = path.Substring(@"/Resource".Length);

            // The match ignores case, the first match wins among duplicates, and the result is
            // null when nothing matches.
            var rc = resourceService
                .ChildComponents.OfType<ResourceComponent>()
                .FirstOrDefault(r => (r.Name + r.ResourceType)
                .Equals(resourceName, StringComparison.OrdinalIgnoreCase));
            
            return rc;
        }
    }
}
