/*
 * Answers GET requests whose path starts with /gateway/get-guid with the designer instance GUID as
 * UTF-8 text. UpdateGuid swaps in a newly encoded buffer that later requests write.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Designer.VisionPro.Implementation.Web.Server
{
    internal class GatewayGuidRequestHandler : IHttpRequestHandler
    {
        private byte[] _guidBuffer;

        public GatewayGuidRequestHandler(Guid designerInstanceGuid)
        {
            // The GUID is encoded once here, so each request writes the stored bytes directly.
            this._guidBuffer = Encoding.UTF8.GetBytes(designerInstanceGuid.ToString());
        }

        public bool CanProcess(HttpListenerContext context) => context.Request.HttpMethod == "GET" && context.Request.Url.AbsolutePath.StartsWith("/gateway/get-guid", StringComparison.Ordinal);

        public async Task ProcessAsync(HttpListenerContext context, CancellationToken token)
        {
            await context.Response.OutputStream.WriteAsync(this._guidBuffer, 0, this._guidBuffer.Length, token);
        }

        internal void UpdateGuid(Guid newGuid) 
        {
            this._guidBuffer = Encoding.UTF8.GetBytes(newGuid.ToString());
        }
    }
}
