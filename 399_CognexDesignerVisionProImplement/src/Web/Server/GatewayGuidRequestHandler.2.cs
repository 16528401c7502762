/*
 * Answers GET requests under "/_DesignerInstanceGuid/" with a designer instance GUID as UTF-8
 * text. The text is encoded once in the constructor and again whenever UpdateGuid is called.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Diagnostics;

namespace Cognex.Designer.VisionPro.Implementation.Web.Server
{
  internal class GatewayGuidRequestHandler : IHttpRequestHandler
  {
    byte[] _gatewayGuid;

    public GatewayGuidRequestHandler(Guid designerInstanceGuid)
    {
      _gatewayGuid = System.Text.Encoding.UTF8.GetBytes(designerInstanceGuid.ToString());
    }

    public bool CanProcess(HttpListenerContext context)
    {
      if (context.Request.HttpMethod != "GET")
        return false;

      // The match is ordinal, so the case must be exact, and the trailing slash is required.
      return context.Request.Url.AbsolutePath.StartsWith("/_DesignerInstanceGuid/", StringComparison.Ordinal);
    }

    public async Task ProcessAsync(HttpListenerContext context, CancellationToken token)
    {
      await context.Response.OutputStream.WriteAsync(_gatewayGuid, 0, _gatewayGuid.Length, token);
    }

    internal void UpdateGuid(Guid newGuid)
    {
      // Assigns a new array instead of changing the existing one, so later responses send the new
      // GUID.
      _gatewayGuid = System.Text.Encoding.UTF8.GetBytes(newGuid.ToString());
    }

  }
}
