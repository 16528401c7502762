/*
 * Answers GET requests under the resource folder path with the raw bytes of a matching resource
 * component from the resource service. CanProcess and ProcessAsync each look up the resource by
 * name plus type, so ProcessAsync relies on CanProcess having accepted the request first.
 */
using System.Composition;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Designer.Resources;
using Cognex.Designer.VisionPro.Implementation;


namespace Cognex.Designer.VisionPro.Implementation.Web.Server
{
   [Export(typeof(IHttpRequestHandler))]
   internal class ResourceHttpRequestHandler : IHttpRequestHandler
   {
      [ImportingConstructor]
      public ResourceHttpRequestHandler(ResourceService resourceService)
      {
         this._resourceService = resourceService;
      }

      public bool CanProcess(HttpListenerContext context)
      {
         if (context.Request.HttpMethod != "GET")
         {
            return false;
         }

         string path = context.Request.Url.AbsolutePath;
         if (!path.StartsWith(Constants.ResourceFolder, System.StringComparison.OrdinalIgnoreCase))
         {
            return false;
         }

         return this.FindResource(path) != null;
      }

      public async Task ProcessAsync(HttpListenerContext context, CancellationToken token)
      {
         // Precondition: CanProcess returned true for this path, so a resource is expected here.
         var res = this.FindResource(context.Request.Url.AbsolutePath);

         context.Response.ContentType = WebServer.GetContentType(res.ResourceType);
         await context.Response.OutputStream.WriteAsync(res.DataObject.RawData, 0, res.DataObject.RawData.Length, token);
      }

      ResourceComponent FindResource(string relativePath)
      {
         // Drops the folder prefix; if the folder were "/res/", "/res/logo.png" would give
         // "logo.png".
         var linkName = relativePath.Substring(Constants.ResourceFolder.Length);

         // Returns the first component whose Name plus ResourceType equals the link, ignoring
         // case, or null if none does.
         return this._resourceService.ChildComponents
            .OfType<ResourceComponent>()
            .FirstOrDefault(r => (r.Name + r.ResourceType).Equals(linkName, System.StringComparison.OrdinalIgnoreCase));
      }

      private readonly ResourceService _resourceService;
   }
}
