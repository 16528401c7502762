// A handler of the web server's HTTP requests (part 399's handlers implement it; no part holds it).
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Designer.VisionPro.Implementation.Web.Server
{
    internal interface IHttpRequestHandler
    {
        bool CanProcess(HttpListenerContext context);

        Task ProcessAsync(HttpListenerContext context, CancellationToken token);
    }
}
